/*
 * Converts a Shockwave Flash movie into a single frame file. The movie is played in an ActiveX
 * player, each frame is grabbed from the screen, cropped to a rectangle the user draws, optionally
 * grayed and thresholded, encoded into a memory stream, and finally written with an offset table
 * to dir_Out. Load sizes the controls from P_width and P_height and starts timer1 in preview mode.
 * Each preview tick shows the full frame with a yellow crop outline in pictureBox1 and the
 * processed result in pictureBox2, and wraps to frame 0 after the last frame. The mouse handlers
 * on pictureBox1 edit CadrSource, which the next tick uses. Start rewinds and sets Record; later
 * ticks encode frames until Frame reaches MaxFrame, then write the file and close with
 * DialogResult OK.
 */
namespace QP_V4
{
    using AxShockwaveFlashObjects;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;

    public class Form_Converter_SWF : Form
    {
        /// <summary>
        /// Drag state for the crop rectangle, filled on mouse down and read on every mouse move
        /// until mouse up.
        /// </summary>
        private struct Mouse_change
        {
            /// <summary>
            /// True from mouse down to mouse up; mouse moves only change the rectangle while it is
            /// set.
            /// </summary>
            public bool start;
            /// <summary>
            /// Which part is being dragged: "X" left edge, "Y" top edge, "W" right edge, "H" bottom
            /// edge, "C" whole rectangle. If no hit test matches on a press, it keeps its earlier
            /// value.
            /// </summary>
            public string Code;
            /// <summary>
            /// Copy of CadrSource taken at mouse down. Every move measures its delta against this
            /// copy, so a drag never adds up rounding from earlier moves.
            /// </summary>
            public Rectangle CadrDisp;
            /// <summary>
            /// Mouse position at mouse down, the origin of every drag delta.
            /// </summary>
            public Point loc;
        }

        private AxShockwaveFlash axShockwaveFlash1;
        /// <summary>
        /// Crop rectangle in the player's pixel coordinates. Both the outline drawn in preview and
        /// the source area scaled into the output use it.
        /// </summary>
        public Rectangle CadrSource;
        /// <summary>
        /// Working copy that mouse moves write field by field before it is copied back into
        /// CadrSource. A field whose limit check fails keeps its last accepted value.
        /// </summary>
        public Rectangle CadrSource_Save;
        private Mouse_change Mouse;
        private Container components;
        /// <summary>
        /// Set on the first recorded tick (Frame 0). While it is false, a recording tick only
        /// resets Frame to 0.
        /// </summary>
        private bool Frame_OK = false;
        /// <summary>
        /// Path of the movie loaded into the player in Load, also shown in error messages.
        /// </summary>
        public string dir_Base = "";
        /// <summary>
        /// Path of the output file, created when Start is pressed.
        /// </summary>
        public string dir_Out = "";
        /// <summary>
        /// Index of the next frame to show or record; timer ticks advance it.
        /// </summary>
        public int Frame = 0;
        /// <summary>
        /// Exclusive upper bound for Frame. Load replaces it with the movie's TotalFrames, and Stop
        /// can lower it during recording.
        /// </summary>
        public int MaxFrame = 50;
        public Form_Converter_SWF()
        {
            this.components = null;
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Lowering the bound to one past the current index lets the tick in progress finish
            // its frame; the next tick takes the end-of-recording branch. Example: at Frame 12,
            // MaxFrame becomes 13 and frames 0 to 12 are written.
            if (this.Record)
            {
                this.MaxFrame = this.Frame + 1;
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // A movie that could not be read leaves no frame to record, so Start does nothing.
            if (!this.Record && this.hed != null && this.hed.Length > 0)
            {
                // The timer is stopped while the recording state is set up so that no tick runs
                // with half-initialised fields.
                this.timer1.Stop();
                // Hiding the control box removes the close button while recording, because
                // FormClosing cleans up only when Record is false.
                this.ControlBox = false;
                this.pictureBox1.Visible = false;
                this.axShockwaveFlash1.GotoFrame(0);
                this.Frame = 0;
                // Recording uses a 5 ms interval instead of the 20 ms preview interval. Each tick
                // still finishes its frame before the next one can start.
                this.timer1.Interval = 5;
                // FileMode.Create replaces any existing file at dir_Out. The writer stays open
                // until the last tick or an error closes it.
                this.FileSave = new BinaryWriter(File.Open(this.dir_Out, FileMode.Create));
                this.Record = true;
                this.timer1.Start();
            }
        }

        /// <summary>
        /// Draws the crop rectangle in yellow, with a 6-pixel square handle at the midpoint of each
        /// edge. Example: for rec (10,20,100,50), the top handle is drawn at (60,20) and the right
        /// handle at (104,45).
        /// </summary>
        private void CadrView(Graphics gcv, Rectangle rec)
        {
            if (gcv != null)
            {
                Pen pen = new Pen(Brushes.Yellow, 2f);
                gcv.DrawRectangle(pen, rec);
                gcv.DrawRectangle(pen, new Rectangle((rec.X + (rec.Width / 2)), rec.Y, 6, 6));
                gcv.DrawRectangle(pen, new Rectangle((rec.X + (rec.Width / 2)), (rec.Y + rec.Height) - 6, 6, 6));
                gcv.DrawRectangle(pen, new Rectangle(rec.X, (rec.Y + (rec.Height / 2)), 6, 6));
                gcv.DrawRectangle(pen, new Rectangle((rec.X + rec.Width) - 6, (rec.Y + (rec.Height / 2)), 6, 6));
                pen.Dispose();
            }
        }

        /// <summary>
        /// Runs only outside recording, because a recording closes itself from the timer after
        /// stopping and disposing timer1.
        /// </summary>
        private void Form_Converter_SWF_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.Record)
            {
                this.timer1.Stop();
                this.timer1.Dispose();
                this.image.Dispose();
            }
        }

        /// <summary>
        /// P_width and P_height must already be set, because the player, both picture boxes and the
        /// full-frame crop rectangle are sized from them. Any failure, such as an unreadable movie,
        /// is reported with dir_Base and leaves the form without a running timer.
        /// </summary>
        private void Form_Converter_SWF_Load(object sender, EventArgs e)
        {
            try
            {
                this.timer1.Interval = 20;
                this.axShockwaveFlash1.Movie = this.dir_Base;
                // The movie is stopped so that only the timer's GotoFrame calls choose the frame
                // shown.
                this.axShockwaveFlash1.Stop();
                this.axShockwaveFlash1.Width = this.P_width;
                this.axShockwaveFlash1.Height = this.P_height;
                this.MaxFrame = this.axShockwaveFlash1.TotalFrames;
                // One slot per frame for the end offsets recorded in timer1_Tick.
                this.hed = new long[this.MaxFrame];
                this.pictureBox1.Width = this.P_width;
                this.pictureBox1.Height = this.P_height;
                this.pictureBox2.Width = this.P_width;
                this.pictureBox2.Height = this.P_height;
                // The crop rectangle starts as the whole frame, so the first output is the
                // unscaled frame.
                this.CadrSource = new Rectangle(0, 0, this.P_width, this.P_height);
                this.CadrSource_Save = new Rectangle(0, 0, this.P_width, this.P_height);
                this.Update_Screen();
                // Frame runs from 0 to MaxFrame - 1, so this maximum keeps every progress value in
                // range.
                this.progressBar1.Maximum = this.MaxFrame + 1;
                this.timer1.Start();
            }
            catch (Exception ex)
            {
                Form_Converter.Show_Error(this, this.dir_Base, ex.Message);
            }
        }

        private void Form_Converter_SWF_SizeChanged(object sender, EventArgs e)
        {
            this.Update_Screen();
        }

        /// <summary>
        /// Maps a code from 1 to 8 to black, white, red, green, blue, yellow, cyan or magenta; any
        /// other code gives black.
        /// </summary>
        private Color Get_BackColor(int code)
        {
            Color color = Color.FromArgb(0, 0, 0);
            if (code == 1)
            {
                return Color.FromArgb(0, 0, 0);
            }
            if (code == 2)
            {
                return Color.FromArgb(0xff, 0xff, 0xff);
            }
            if (code == 3)
            {
                return Color.FromArgb(0xff, 0, 0);
            }
            if (code == 4)
            {
                return Color.FromArgb(0, 0xff, 0);
            }
            if (code == 5)
            {
                return Color.FromArgb(0, 0, 0xff);
            }
            if (code == 6)
            {
                return Color.FromArgb(0xff, 0xff, 0);
            }
            if (code == 7)
            {
                return Color.FromArgb(0, 0xff, 0xff);
            }
            if (code == 8)
            {
                return Color.FromArgb(0xff, 0, 0xff);
            }
            return color;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Form_Converter_SWF));
            this.axShockwaveFlash1 = new AxShockwaveFlash();
            this.progressBar1 = new ProgressBar();
            this.timer1 = new Timer(this.components);
            this.button5 = new Button();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.groupBox4 = new GroupBox();
            this.checkBox1 = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.trackBar1 = new TrackBar();
            this.label13 = new Label();
            this.groupBox1 = new GroupBox();
            this.label2 = new Label();
            this.button1 = new Button();
            this.panel2 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.pictureBox2 = new PictureBox();
            ((ISupportInitialize)this.axShockwaveFlash1).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            ((ISupportInitialize)this.trackBar1).BeginInit();
            base.SuspendLayout();
            this.axShockwaveFlash1.Enabled = true;
            this.axShockwaveFlash1.Location = new Point(0x11f, 11);
            this.axShockwaveFlash1.Margin = new Padding(3, 2, 3, 2);
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.OcxState = (AxHost.State) manager.GetObject("axShockwaveFlash1.OcxState");
            this.axShockwaveFlash1.Size = new Size(240, 240);
            this.axShockwaveFlash1.TabIndex = 3;
            this.progressBar1.Dock = DockStyle.Bottom;
            this.progressBar1.Location = new Point(0, 0x22b);
            this.progressBar1.Margin = new Padding(3, 2, 3, 2);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(0x3c7, 14);
            this.progressBar1.TabIndex = 4;
            this.timer1.Interval = 20;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.button5.Image = (Image) manager.GetObject("button5.Image");
            this.button5.Location = new Point(12, 0x12);
            this.button5.Margin = new Padding(3, 2, 3, 2);
            this.button5.Name = "button5";
            this.button5.Size = new Size(0x70, 0x29);
            this.button5.TabIndex = 12;
            this.button5.Text = "Start";
            this.button5.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x29, 0x3e);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x2a, 0x11);
            this.label1.TabIndex = 13;
            this.label1.Text = "label1";
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Font = new Font("Tahoma", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.panel1.Location = new Point(0, 0x239);
            this.panel1.Margin = new Padding(3, 2, 3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x3c7, 0x52);
            this.panel1.TabIndex = 14;
            this.groupBox4.Controls.Add(this.checkBox1);
            this.groupBox4.Dock = DockStyle.Left;
            this.groupBox4.Location = new Point(0x256, 0);
            this.groupBox4.Margin = new Padding(3, 2, 3, 2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new Padding(3, 2, 3, 2);
            this.groupBox4.Size = new Size(0x95, 0x52);
            this.groupBox4.TabIndex = 0x1b;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "منو کالر";
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new Font("Tahoma", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.checkBox1.Location = new Point(40, 0x25);
            this.checkBox1.Margin = new Padding(3, 2, 3, 2);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(0x49, 0x15);
            this.checkBox1.TabIndex = 0x12;
            this.checkBox1.Text = "منو کالر";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.groupBox2.Controls.Add(this.trackBar1);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Dock = DockStyle.Left;
            this.groupBox2.Location = new Point(0x129, 0);
            this.groupBox2.Margin = new Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(3, 2, 3, 2);
            this.groupBox2.Size = new Size(0x12d, 0x52);
            this.groupBox2.TabIndex = 0x19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "حذف زمینه فیلم";
            this.trackBar1.Location = new Point(0x23, 0x1a);
            this.trackBar1.Maximum = 0xff;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new Size(0xd1, 0x38);
            this.trackBar1.TabIndex = 0x16;
            this.label13.AutoSize = true;
            this.label13.Location = new Point(250, 0x29);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x10, 0x11);
            this.label13.TabIndex = 0x15;
            this.label13.Text = "0";
            this.groupBox1.Controls.Add(this.button5);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = DockStyle.Left;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Margin = new Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(3, 2, 3, 2);
            this.groupBox1.Size = new Size(0x129, 0x52);
            this.groupBox1.TabIndex = 0x18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ذخیره سازی";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0xc0, 0x3b);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x1b, 0x11);
            this.label2.TabIndex = 0x17;
            this.label2.Text = "NO";
            this.button1.Image = (Image) manager.GetObject("button1.Image");
            this.button1.Location = new Point(0x90, 0x12);
            this.button1.Margin = new Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new Size(120, 0x26);
            this.button1.TabIndex = 0x10;
            this.button1.Text = "Stop";
            this.button1.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.panel2.Controls.Add(this.axShockwaveFlash1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Font = new Font("Tahoma", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.panel2.Location = new Point(0, 0);
            this.panel2.Margin = new Padding(3, 2, 3, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x3c7, 0xb9);
            this.panel2.TabIndex = 15;
            this.pictureBox1.BackColor = SystemColors.ActiveCaptionText;
            this.pictureBox1.Location = new Point(5, 0x12);
            this.pictureBox1.Margin = new Padding(3, 2, 3, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x394, 128);
            this.pictureBox1.TabIndex = 0x10;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            this.panel3.BackColor = Color.Gainsboro;
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 0xb9);
            this.panel3.Margin = new Padding(3, 2, 3, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(0x3c7, 0xb9);
            this.panel3.TabIndex = 0x10;
            this.panel4.BackColor = Color.LightGray;
            this.panel4.Controls.Add(this.pictureBox2);
            this.panel4.Dock = DockStyle.Bottom;
            this.panel4.Location = new Point(0, 370);
            this.panel4.Margin = new Padding(3, 2, 3, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(0x3c7, 0xb9);
            this.panel4.TabIndex = 4;
            this.pictureBox2.BackColor = Color.GreenYellow;
            this.pictureBox2.Location = new Point(5, 12);
            this.pictureBox2.Margin = new Padding(3, 2, 3, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(0x394, 0x80);
            this.pictureBox2.TabIndex = 0x11;
            this.pictureBox2.TabStop = false;
            base.AutoScaleDimensions = new SizeF(8f, 16f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(0x3c7, 0x28b);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel3);
            base.Controls.Add(this.panel4);
            base.Controls.Add(this.progressBar1);
            base.Controls.Add(this.panel1);
            this.Margin = new Padding(3, 2, 3, 2);
            base.Name = "Form_Converter_SWF";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Form_Converter_SWF";
            base.Load += new EventHandler(this.Form_Converter_SWF_Load);
            base.SizeChanged += new EventHandler(this.Form_Converter_SWF_SizeChanged);
            base.FormClosing += new FormClosingEventHandler(this.Form_Converter_SWF_FormClosing);
            ((ISupportInitialize)this.axShockwaveFlash1).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox2).EndInit();
            ((ISupportInitialize)this.trackBar1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Returns a new bitmap of the same size with each pixel replaced by its luminance. The
        /// caller owns both bitmaps and must dispose the original if it is no longer needed.
        /// </summary>
        public static Bitmap MakeGrayscale3(Bitmap original)
        {
            Bitmap image = new Bitmap(original.Width, original.Height);
            Graphics graphics = Graphics.FromImage(image);
            // Each output channel becomes 0.3·R + 0.59·G + 0.11·B, and alpha is kept. Example:
            // pure red (255,0,0) becomes about (76,76,76).
            ColorMatrix newColorMatrix = new ColorMatrix(new float[][] { new float[] { 0.3f, 0.3f, 0.3f, 0f, 0f }, new float[] { 0.59f, 0.59f, 0.59f, 0f, 0f }, new float[] { 0.11f, 0.11f, 0.11f, 0f, 0f }, new float[] { 0f, 0f, 0f, 1f, 0f }, new float[] { 0f, 0f, 0f, 0f, 1f } });
            ImageAttributes imageAttr = new ImageAttributes();
            imageAttr.SetColorMatrix(newColorMatrix);
            graphics.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, imageAttr);
            graphics.Dispose();
            return image;
        }

        /// <summary>
        /// Chooses the drag mode by hit testing the press point against CadrSource with a 5-pixel
        /// tolerance. The tests run in order and a later match overwrites an earlier one, so near
        /// the bottom-right corner "H" wins over "W". Any exception is swallowed.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.Mouse.start = true;
                this.Mouse.CadrDisp = this.CadrSource;
                this.Mouse.loc = new Point(e.X, e.Y);
                if ((e.X < (this.CadrSource.X + 5)) & (e.X > (this.CadrSource.X - 5)))
                {
                    this.Mouse.Code = "X";
                }
                if ((e.Y < (this.CadrSource.Y + 5)) & (e.Y > (this.CadrSource.Y - 5)))
                {
                    this.Mouse.Code = "Y";
                }
                if ((e.X < ((this.CadrSource.X + this.CadrSource.Width) + 5)) & (e.X > ((this.CadrSource.X + this.CadrSource.Width) - 5)))
                {
                    this.Mouse.Code = "W";
                }
                if ((e.Y < ((this.CadrSource.Y + this.CadrSource.Height) + 5)) & (e.Y > ((this.CadrSource.Y + this.CadrSource.Height) - 5)))
                {
                    this.Mouse.Code = "H";
                }
                // Only a point more than 5 pixels inside all four edges starts a move of the whole
                // rectangle.
                if ((((e.X > (this.CadrSource.X + 5)) && (e.X < ((this.CadrSource.X + this.CadrSource.Width) - 5))) && (e.Y > (this.CadrSource.Y + 5))) && (e.Y < ((this.CadrSource.Y + this.CadrSource.Height) - 5)))
                {
                    this.Mouse.Code = "C";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the resize or move cursor with the same hit tests and precedence as mouse down.
        /// While a drag is active, it recomputes the rectangle from the press snapshot and the
        /// current pointer.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.X < (this.CadrSource.X + 5)) & (e.X > (this.CadrSource.X - 5)))
            {
                Cursor.Current = Cursors.SizeWE;
            }
            if ((e.Y < (this.CadrSource.Y + 5)) & (e.Y > (this.CadrSource.Y - 5)))
            {
                Cursor.Current = Cursors.SizeNS;
            }
            if ((e.X < ((this.CadrSource.X + this.CadrSource.Width) + 5)) & (e.X > ((this.CadrSource.X + this.CadrSource.Width) - 5)))
            {
                Cursor.Current = Cursors.SizeWE;
            }
            if ((e.Y < ((this.CadrSource.Y + this.CadrSource.Height) + 5)) & (e.Y > ((this.CadrSource.Y + this.CadrSource.Height) - 5)))
            {
                Cursor.Current = Cursors.SizeNS;
            }
            if ((((e.X > (this.CadrSource.X + 5)) && (e.X < ((this.CadrSource.X + this.CadrSource.Width) - 5))) && (e.Y > (this.CadrSource.Y + 5))) && (e.Y < ((this.CadrSource.Y + this.CadrSource.Height) - 5)))
            {
                Cursor.Current = Cursors.SizeAll;
            }
            if (this.Mouse.start)
            {
                int num = 0;
                if (this.Mouse.Code == "X")
                {
                    num = e.X - this.Mouse.loc.X;
                    // The left edge may not go below 0 and must stay more than 16 pixels left of
                    // the fixed right edge. Example: snapshot X=10, Width=200 and a drag of +30
                    // give X=40, Width=170, so the right edge stays at 210.
                    if (((this.Mouse.CadrDisp.X + num) >= 0) && ((this.Mouse.CadrDisp.X + num) < ((this.Mouse.CadrDisp.X + this.Mouse.CadrDisp.Width) - 0x10)))
                    {
                        this.CadrSource_Save.X = this.Mouse.CadrDisp.X + num;
                        this.CadrSource_Save.Width = this.Mouse.CadrDisp.Width - num;
                    }
                }
                if (this.Mouse.Code == "Y")
                {
                    num = e.Y - this.Mouse.loc.Y;
                    // Same rule as the left edge, applied to the top edge with the bottom edge
                    // fixed.
                    if (((this.Mouse.CadrDisp.Y + num) >= 0) && ((this.Mouse.CadrDisp.Y + num) < ((this.Mouse.CadrDisp.Y + this.Mouse.CadrDisp.Height) - 0x10)))
                    {
                        this.CadrSource_Save.Y = this.Mouse.CadrDisp.Y + num;
                        this.CadrSource_Save.Height = this.Mouse.CadrDisp.Height - num;
                    }
                }
                if (this.Mouse.Code == "W")
                {
                    num = e.X - this.Mouse.loc.X;
                    // Width must exceed 16 and the right edge may not pass the preview box.
                    // Example: pictureBox1 240 wide and X=40 allow widths from 17 to 200.
                    if (((this.Mouse.CadrDisp.Width + num) > 0x10) && ((this.Mouse.CadrDisp.Width + num) <= (this.pictureBox1.Width - this.Mouse.CadrDisp.X)))
                    {
                        this.CadrSource_Save.Width = this.Mouse.CadrDisp.Width + num;
                    }
                }
                if (this.Mouse.Code == "H")
                {
                    num = e.Y - this.Mouse.loc.Y;
                    if (((this.Mouse.CadrDisp.Height + num) > 0x10) && ((this.Mouse.CadrDisp.Height + num) <= (this.pictureBox1.Height - this.Mouse.CadrDisp.Y)))
                    {
                        this.CadrSource_Save.Height = this.Mouse.CadrDisp.Height + num;
                    }
                }
                // Moving keeps the size. Each axis is checked on its own, so a drag that runs into
                // one border can still move along the other axis.
                if (this.Mouse.Code == "C")
                {
                    int num2 = e.X - this.Mouse.loc.X;
                    int num3 = e.Y - this.Mouse.loc.Y;
                    if ((((this.Mouse.CadrDisp.X + this.Mouse.CadrDisp.Width) + num2) <= this.pictureBox1.Width) && ((this.Mouse.CadrDisp.X + num2) >= 0))
                    {
                        this.CadrSource_Save.X = this.Mouse.CadrDisp.X + num2;
                    }
                    if ((((this.Mouse.CadrDisp.Y + this.Mouse.CadrDisp.Height) + num3) <= this.pictureBox1.Height) && ((this.Mouse.CadrDisp.Y + num3) >= 0))
                    {
                        this.CadrSource_Save.Y = this.Mouse.CadrDisp.Y + num3;
                    }
                }
                // Publishes the edited rectangle. The next timer tick draws it in preview and
                // crops with it.
                this.CadrSource = new Rectangle(this.CadrSource_Save.X, this.CadrSource_Save.Y, this.CadrSource_Save.Width, this.CadrSource_Save.Height);
            }
        }

        /// <summary>
        /// Ends the drag. Code is left as it is and is chosen again on the next press.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            this.Mouse.start = false;
            this.Mouse.loc = new Point(0, 0);
        }

        private Bitmap bm_1 = new Bitmap(100, 100);
        private Bitmap bm_Out = new Bitmap(100, 100);
        private Bitmap bmbBack = new Bitmap(100, 100);
        private Bitmap Bmp = new Bitmap(100, 100);
        private Button button1;
        private Button button5;
        private CheckBox checkBox1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private Graphics g_1;
        private Graphics g_bmbBack;
        private Graphics g_Out;
        private Graphics grt;
        private Image image = new Bitmap(100, 100);
        private Label label1;
        private Label label13;
        private Label label2;
        /// <summary>
        /// End offset in the memory stream after each recorded frame, written as the file's frame
        /// table. Example: encoded frames of 1200 and 1100 bytes give 1200 and 2300.
        /// </summary>
        private long[] hed;
        private BinaryWriter FileSave;
        public ImageFormat FormatSave;
        /// <summary>
        /// All encoded frames, stored back to back in frame order, are kept here until the end of
        /// recording.
        /// </summary>
        private MemoryStream ms = new MemoryStream();
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private ProgressBar progressBar1;
        private bool Record = false;
        private Timer timer1;
        private TrackBar trackBar1;

        /// <summary>
        /// Output frame size and player size in pixels, read by Load and by every tick; they must
        /// be set before the form loads.
        /// </summary>
        public int P_width = 0;
        public int P_height = 0;

        /// <summary>
        /// Renders one frame per tick. Preview ticks loop through the movie. Recording ticks encode
        /// frames into ms until Frame reaches MaxFrame, then write the file. In preview, exceptions
        /// are swallowed and the next tick tries again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this.Frame < this.MaxFrame)
                {
                    int num;
                    int num2;
                    if (this.Record)
                    {
                        if (this.Frame == 0)
                        {
                            this.Frame_OK = true;
                            this.label2.Text = "OK";
                        }
                        // Frames are only recorded once frame 0 has been seen in Record mode.
                        // Otherwise Frame is reset to 0 so that the file always starts at the
                        // first frame.
                        if (this.Frame_OK)
                        {
                            this.axShockwaveFlash1.GotoFrame(this.Frame);
                            // Paints the new frame before the screen is captured. Unlike
                            // Application.DoEvents it runs no other message, so no tick can start
                            // inside this one.
                            this.axShockwaveFlash1.Refresh();
                            this.Bmp.Dispose();
                            this.Bmp = new Bitmap(this.axShockwaveFlash1.Width, this.axShockwaveFlash1.Height);
                            this.grt = Graphics.FromImage(this.Bmp);
                            // Screen pixels at the player's position are copied. Whatever is drawn
                            // over the player, such as another window, ends up in the frame.
                            this.grt.CopyFromScreen(base.PointToScreen(new Point(this.axShockwaveFlash1.Location.X, this.axShockwaveFlash1.Location.Y)), new Point(0, 0), new Size(this.axShockwaveFlash1.Width, this.axShockwaveFlash1.Height));
                            this.grt.Dispose();
                            this.bm_Out = new Bitmap(P_width, P_height);
                            this.g_Out = Graphics.FromImage(this.bm_Out);
                            // Scales the CadrSource area of the capture up to the full output
                            // size. Example: a crop of (50,50,100,100) with a 200×200 output is
                            // enlarged twice.
                            this.g_Out.DrawImage(this.Bmp, new Rectangle(0, 0, P_width, P_height), this.CadrSource, GraphicsUnit.Pixel);
                            this.g_Out.Dispose();
                            if (this.checkBox1.Checked)
                            {
                                Bitmap color = this.bm_Out;
                                this.bm_Out = MakeGrayscale3(color);
                                color.Dispose();
                            }
                            this.label13.Text = this.trackBar1.Value.ToString();
                            if (this.trackBar1.Value > 0)
                            {
                                this.bmbBack = new Bitmap(P_width, P_height);
                                for (num = 0; num < P_width; num++)
                                {
                                    for (num2 = 0; num2 < P_height; num2++)
                                    {
                                        // A pixel is kept only if its red value reaches the slider
                                        // value. Every other pixel stays zero, which is
                                        // transparent black in a new bitmap. Example: with the
                                        // slider at 128, (200,10,10) is kept and (100,255,255) is
                                        // dropped.
                                        if (this.bm_Out.GetPixel(num, num2).R >= this.trackBar1.Value)
                                        {
                                            this.bmbBack.SetPixel(num, num2, this.bm_Out.GetPixel(num, num2));
                                        }
                                    }
                                }
                                this.bm_Out.Dispose();
                                this.bm_Out = this.bmbBack;
                            }
                            Form_EditFilm.SetImage(this.pictureBox2, this.bm_Out);
                            // The last encoded frame stays in image, and its size becomes the
                            // width and height in the file header.
                            this.image = this.bm_Out;
                            // Encodes the frame with FormatSave and appends it after the frames
                            // already in ms.
                            this.image.Save(this.ms, this.FormatSave);
                            // Records the stream length after this frame, which is the frame's end
                            // offset; its start is the previous entry, or 0 for frame 0.
                            this.hed[this.Frame] = this.ms.Length;
                            this.progressBar1.Value = this.Frame;
                            this.Frame++;
                        }
                        else
                        {
                            this.Frame = 0;
                        }
                        this.label1.Text = this.Frame.ToString();
                    }
                    else
                    {
                        this.axShockwaveFlash1.GotoFrame(this.Frame);
                        // Preview pumps messages so that the player paints the new frame before it
                        // is captured from the screen.
                        Application.DoEvents();
                        this.Bmp.Dispose();
                        this.Bmp = new Bitmap(this.axShockwaveFlash1.Width, this.axShockwaveFlash1.Height);
                        this.grt = Graphics.FromImage(this.Bmp);
                        this.grt.CopyFromScreen(base.PointToScreen(new Point(this.axShockwaveFlash1.Location.X, this.axShockwaveFlash1.Location.Y)), new Point(0, 0), new Size(this.axShockwaveFlash1.Width, this.axShockwaveFlash1.Height));
                        this.grt.Dispose();
                        this.bm_1 = new Bitmap(P_width, P_height);
                        this.g_1 = Graphics.FromImage(this.bm_1);
                        this.g_1.DrawImage(this.Bmp, new Rectangle(0, 0, P_width, P_height), new Rectangle(0, 0, P_width, P_height), GraphicsUnit.Pixel);
                        // The outline is drawn only on the preview copy, never on the output crop
                        // taken from Bmp below.
                        this.CadrView(this.g_1, this.CadrSource);
                        this.g_1.Dispose();
                        Form_EditFilm.SetImage(this.pictureBox1, this.bm_1);
                        this.bm_Out = new Bitmap(P_width, P_height);
                        this.g_Out = Graphics.FromImage(this.bm_Out);
                        this.g_Out.DrawImage(this.Bmp, new Rectangle(0, 0, P_width, P_height), this.CadrSource, GraphicsUnit.Pixel);
                        this.g_Out.Dispose();
                        if (this.checkBox1.Checked)
                        {
                            Bitmap color = this.bm_Out;
                            this.bm_Out = MakeGrayscale3(color);
                            color.Dispose();
                        }
                        this.label13.Text = this.trackBar1.Value.ToString();
                        if (this.trackBar1.Value > 0)
                        {
                            this.bmbBack = new Bitmap(P_width, P_height);
                            for (num = 0; num < P_width; num++)
                            {
                                for (num2 = 0; num2 < P_height; num2++)
                                {
                                    if (this.bm_Out.GetPixel(num, num2).R >= this.trackBar1.Value)
                                    {
                                        this.bmbBack.SetPixel(num, num2, this.bm_Out.GetPixel(num, num2));
                                    }
                                }
                            }
                            this.bm_Out.Dispose();
                            this.bm_Out = this.bmbBack;
                        }
                        Form_EditFilm.SetImage(this.pictureBox2, this.bm_Out);
                        this.label1.Text = this.Frame.ToString();
                        this.Frame++;
                    }
                }
                else if (this.Record)
                {
                    // End of recording. The timer is stopped first so that no tick runs while the
                    // file is being written.
                    this.timer1.Stop();
                    // Header layout: five zero Int32 values, then the width, height and frame
                    // count as Int32, then one Int64 end offset per frame, followed by the
                    // concatenated encoded frames.
                    int value = 0;
                    this.FileSave.Write(value);
                    this.FileSave.Write(value);
                    this.FileSave.Write(value);
                    this.FileSave.Write(value);
                    this.FileSave.Write(value);
                    this.FileSave.Write(this.image.Width);
                    this.FileSave.Write(this.image.Height);
                    this.FileSave.Write(this.MaxFrame);
                    // Writes only MaxFrame entries, which after a Stop may be fewer than the slots
                    // in hed.
                    for (int num = 0; num < this.MaxFrame; num++)
                    {
                        this.FileSave.Write(this.hed[num]);
                    }
                    byte[] buffer = this.ms.ToArray();
                    this.FileSave.Write(buffer);
                    this.FileSave.Close();
                    // Returning OK tells the caller that dir_Out now holds a complete file.
                    base.DialogResult = DialogResult.OK;
                    this.grt.Dispose();
                    this.timer1.Dispose();
                    base.Close();
                }
                else
                {
                    // Preview wraps to the first frame after the last one and keeps looping.
                    this.Frame = 0;
                    this.axShockwaveFlash1.GotoFrame(0);
                }
            }
            catch (Exception ex)
            {
                // While recording the window cannot be closed and the same frame would fail on
                // every tick, so the recording ends with the message and Cancel.
                if (this.Record)
                {
                    this.timer1.Stop();
                    this.FileSave.Close();
                    this.Record = false;
                    Form_Converter.Show_Error(this, this.dir_Base, ex.Message);
                }
            }
        }

        /// <summary>
        /// Centers the output box, the preview box and the player in their panels. Load and every
        /// resize call it. Example: a 967-wide panel and a 240-wide control give X = 483 - 120 =
        /// 363.
        /// </summary>
        private void Update_Screen()
        {
            this.pictureBox2.Location = new Point((this.panel4.Width / 2) - (this.pictureBox2.Width / 2), (this.panel4.Height / 2) - (this.pictureBox2.Height / 2));
            this.pictureBox1.Location = new Point((this.panel3.Width / 2) - (this.pictureBox1.Width / 2), (this.panel3.Height / 2) - (this.pictureBox1.Height / 2));
            this.axShockwaveFlash1.Location = new Point((this.panel2.Width / 2) - (this.axShockwaveFlash1.Width / 2), (this.panel2.Height / 2) - (this.axShockwaveFlash1.Height / 2));
        }
    }
}
