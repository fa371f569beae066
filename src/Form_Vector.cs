/*
 * Shows the numbered JPEGs of dir_Vector as a clickable four-column gallery, and runs a timer
 * preview of the chosen picture moved through an effect of Form_Cadr_Proc_Effect. OK hands a fresh
 * frame sequence to Form1.QPFilm_Write. The caller must set dir_Vector, Prj_Width, Prj_Height and
 * Select_combo before Load, because Load reads all of them. Every control change sets preview to
 * null, and the next timer tick then rebuilds the film from the current control values. Frames are
 * made lazily, so no effect work runs until a tick or the writer asks for a frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The vector-clip editor: a picture of the VECTOR folder (dir_Vector: 0.jpg, 1.jpg, ...) put
    /// in the area CadrDisp and moved by an effect D of Form_Cadr_Proc_Effect (comboBox1). OK
    /// writes a Prj_Width x Prj_Height film of numericUpDown1 frames at dir with the picture
    /// inside CadrDisp.
    /// </summary>
    public class Form_Vector : Form
    {
        public string dir_Vector = "";
        /// <summary>
        /// Film path passed unchanged to Form1.QPFilm_Write.
        /// </summary>
        public string dir = "";
        /// <summary>
        /// Size of every written frame and of pictureBox2; new Bitmap needs both above zero before
        /// the first tick.
        /// </summary>
        public int Prj_Width;
        public int Prj_Height;
        /// <summary>
        /// Rebuilt from numericX, numericY, numericWidth and numericHeight on each Frames call, so
        /// after OK it holds the area that was written.
        /// </summary>
        public Rectangle CadrDisp;
        public Rectangle FilmText_CadrDisp;
        // The gallery cell of the picked picture, in the gallery's own pixels.
        public Point Loc_Rectangel;
        // Set by the caller; Load puts it in comboBox1, which the caller reads back.
        public int Select_combo;
        /// <summary>
        /// Index into pictures; a gallery click changes it only to an index inside the list.
        /// </summary>
        public int Select_Indexُ;
        public int V_FilmText;
        public int V_FilmText_Mono;

        // The gallery shows 4 pictures a row, each in an 80 x 60 cell; vScrollBar1 is the first row.
        const int Columns = 4;
        /// <summary>
        /// 80 x 60 cells in the 320 x 180 pictureBox1 give 320/80 = 4 columns and 180/60 = 3
        /// visible rows.
        /// </summary>
        static readonly Size Cell = new Size(80, 60);
        // Speed of the effect, in pixels a frame.
        const int Gam = 2;
        /// <summary>
        /// Loaded once at Load and kept for the dialog's life.
        /// </summary>
        List<Bitmap> pictures;
        /// <summary>
        /// The running film; null means the next tick starts it again from frame 0.
        /// </summary>
        IEnumerator<Bitmap> preview;

        public Form_Vector()
        {
            InitializeComponent();
            // Filled here so the items exist before Load sets SelectedIndex.
            Effects(comboBox1);
        }

        /// <summary>
        /// Lists the effects D of Form_Cadr_Proc_Effect from code 1 on, so that item i is code i + 1.
        /// </summary>
        internal static void Effects(ComboBox box)
        {
            // 74 items, so item index 0..73 maps to code 1..74 in Frames.
            for (int code = 1; code <= 74; code++)
            {
                box.Items.Add(code);
            }
        }

        /// <summary>
        /// The pictures 0.jpg, 1.jpg, ... of folder dir, up to the first number missing.
        /// </summary>
        internal static List<Bitmap> Load_Pictures(string dir)
        {
            List<Bitmap> list = new List<Bitmap>();
            // The next path uses list.Count, so after 0.jpg is added it asks for 1.jpg; with 0, 1
            // and 3 present the loop stops at 2 and loads two pictures, and with no 0.jpg it loads
            // none.
            for (string path = dir + "\\0.jpg"; File.Exists(path); path = dir + "\\" + list.Count + ".jpg")
            {
                using (FileStream fs = File.OpenRead(path))
                {
                    list.Add(new Bitmap(fs));
                }
            }
            return list;
        }

        /// <summary>
        /// Draws the pictures from row firstRow on, each stretched into its cell, and frames the
        /// selected one in red.
        /// </summary>
        internal static Bitmap Draw_Gallery(List<Bitmap> list, Size size, int firstRow, int selected)
        {
            Bitmap bm = new Bitmap(size.Width, size.Height);
            Graphics gr = Graphics.FromImage(bm);
            gr.Clear(Color.Black);
            // Drawing starts at the first row's picture, e.g. firstRow 2 puts picture 8 top-left;
            // rows below the bitmap fall outside and are clipped.
            for (int i = firstRow * Columns; i < list.Count; i++)
            {
                // For i = 9 and firstRow 1: x = 1 * 80 = 80, y = (2 - 1) * 60 = 60.
                Rectangle cell = new Rectangle((i % Columns) * Cell.Width, (i / Columns - firstRow) * Cell.Height, Cell.Width, Cell.Height);
                // The 4-pixel inset leaves a black gap that the red frame, inset 2 with width 3,
                // draws over.
                gr.DrawImage(list[i], Rectangle.Inflate(cell, -4, -4));
                if (i == selected)
                {
                    gr.DrawRectangle(new Pen(Color.Red, 3), Rectangle.Inflate(cell, -2, -2));
                }
            }
            gr.Dispose();
            return bm;
        }

        /// <summary>
        /// The picture index a click on the gallery points at.
        /// </summary>
        internal static int Gallery_Index(Point click, int firstRow)
        {
            // A click at (170, 130) with firstRow 1 gives row 1 + 2 = 3 and column 2, so index 14;
            // it can pass the last picture, and the caller checks that.
            return (firstRow + click.Y / Cell.Height) * Columns + Math.Min(click.X / Cell.Width, Columns - 1);
        }

        /// <summary>
        /// count panel-sized frames: content, the size of area, moved by effect D code at speed
        /// gam through Form_Cadr_Proc_Effect and put at area. The effect's own frames repeat to
        /// make up the count; an effect without frames gives none.
        /// </summary>
        internal static IEnumerable<Bitmap> Effect_Frames(Bitmap content, Rectangle area, Size panel, int code, int gam, int count)
        {
            // Being an iterator, none of this runs until the first MoveNext, and proc lives until
            // the enumeration ends or is disposed.
            using (Form_Cadr_Proc_Effect proc = new Form_Cadr_Proc_Effect())
            {
                proc.bm_TXT = content;
                proc.CadrDisp = new Rectangle(0, 0, area.Width, area.Height);
                proc.Code_EffD = code;
                proc.Gam_D = gam;
                int num = proc.Get_NumD();
                for (int i = 0; num > 0 && i < count; i++)
                {
                    Bitmap frame = new Bitmap(panel.Width, panel.Height);
                    using (Graphics gr = Graphics.FromImage(frame))
                    using (Bitmap effect = proc.Get_BitmapD(i % num))
                    {
                        gr.DrawImage(effect, area, new Rectangle(0, 0, area.Width, area.Height), GraphicsUnit.Pixel);
                    }
                    yield return frame;
                }
            }
        }

        private void Form_Vector_Load(object sender, EventArgs e)
        {
            pictures = Load_Pictures(dir_Vector);
            // Last row index: 9 pictures give (9 - 1) / 4 = 2; LargeChange 1 lets Value reach it,
            // and an empty list gives 0.
            vScrollBar1.Maximum = Math.Max(0, (pictures.Count - 1) / Columns);
            // Fires Setting_Changed; Select_combo must lie in 0..73.
            comboBox1.SelectedIndex = Select_combo;
            pictureBox2.Size = new Size(Prj_Width, Prj_Height);
            Update_Gallery();
            // Started last, once pictures, the combo and the panel size are in place.
            timer1.Start();
        }

        /// <summary>
        /// The picked picture stretched over the area.
        /// </summary>
        private Bitmap Content()
        {
            // Content is the area's size, so the effect receives the picture already scaled to the
            // area.
            Bitmap bm = new Bitmap(Math.Max(1, (int)numericWidth.Value), Math.Max(1, (int)numericHeight.Value));
            using (Graphics gr = Graphics.FromImage(bm))
            {
                gr.DrawImage(pictures[Select_Indexُ], 0, 0, bm.Width, bm.Height);
            }
            return bm;
        }

        private IEnumerable<Bitmap> Frames()
        {
            CadrDisp = new Rectangle((int)numericX.Value, (int)numericY.Value, (int)numericWidth.Value, (int)numericHeight.Value);
            // Content is built once per film, not per frame; e.g. X 10, Y 20, W 100, H 50 put each
            // effect frame at (10, 20) in the panel.
            return Effect_Frames(Content(), CadrDisp, new Size(Prj_Width, Prj_Height), comboBox1.SelectedIndex + 1, Gam, (int)numericUpDown1.Value);
        }

        private void Update_Gallery()
        {
            pictureBox1.Image = Draw_Gallery(pictures, pictureBox1.Size, vScrollBar1.Value, Select_Indexُ);
            // The picked picture may have changed, so the preview restarts.
            preview = null;
        }

        private void Setting_Changed(object sender, EventArgs e)
        {
            // Shared by the combo, the frame count and the four area numerics.
            preview = null;
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            Update_Gallery();
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            int index = Gallery_Index(e.Location, vScrollBar1.Value);
            if (index < pictures.Count)
            {
                Select_Indexُ = index;
                // Snaps to the cell's top-left without the scroll offset: a click at (170, 130)
                // gives (160, 120).
                Loc_Rectangel = new Point(e.X / Cell.Width * Cell.Width, e.Y / Cell.Height * Cell.Height);
                Update_Gallery();
            }
        }

        /// <summary>
        /// Shows the next frame of the film a dialog would write: from its first frame again after
        /// the last one, or after a change has set preview to null.
        /// </summary>
        internal static void Next_Frame(ref IEnumerator<Bitmap> preview, Func<IEnumerable<Bitmap>> frames, PictureBox box)
        {
            if (preview == null || !preview.MoveNext())
            {
                // frames() runs again here, so each new cycle reads the controls as they are now.
                preview = frames().GetEnumerator();
                if (!preview.MoveNext())
                {
                    // An empty film leaves the last image shown; preview is then spent, so the
                    // next tick rebuilds again.
                    return;
                }
            }
            box.Image = preview.Current;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Frames is passed as a method, so it is called only when the film restarts.
            Next_Frame(ref preview, Frames, pictureBox2);
        }

        /// <summary>
        /// Writes the frames as the film at dir and closes the dialog with OK; a film without
        /// frames is refused and the preview goes on.
        /// </summary>
        internal static void Write_Film(Form dialog, Timer timer, string dir, IEnumerable<Bitmap> frames)
        {
            // Stopped so no tick runs while the writer pulls frames.
            timer.Stop();
            // The writer enumerates the lazy sequence itself; a count above 0 sets DialogResult,
            // which closes the modal dialog.
            if (Form1.QPFilm_Write(dir, frames, ImageFormat.Png) > 0)
            {
                dialog.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("فیلم بدون فریم است");
                // The preview resumes from where it stood.
                timer.Start();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A new enumeration from the current controls, apart from the preview's.
            Write_Film(this, timer1, dir, Frames());
        }

        private void Form_Vector_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopped so no tick fires while the form closes.
            timer1.Stop();
        }

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Timer timer1;
        public PictureBox pictureBox1;
        public VScrollBar vScrollBar1;
        public PictureBox pictureBox2;
        private Label label1;
        public ComboBox comboBox1;
        private Label label2;
        public NumericUpDown numericUpDown1;
        private Label label3;
        public NumericUpDown numericX;
        public NumericUpDown numericY;
        public NumericUpDown numericWidth;
        public NumericUpDown numericHeight;
        public Button buttonOK;
        private Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // timer1 was created on components, so it is disposed here too.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The five numerics and the combo all feed Setting_Changed; vScrollBar1.Maximum and
        /// pictureBox2's size are set again at Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericX = new System.Windows.Forms.NumericUpDown();
            this.numericY = new System.Windows.Forms.NumericUpDown();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pictureBox1, vScrollBar1: the gallery, three rows of four
            // 
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(320, 180);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.vScrollBar1.LargeChange = 1;
            this.vScrollBar1.Location = new System.Drawing.Point(325, 5);
            this.vScrollBar1.Maximum = 1000;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 180);
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // effect, frames and area
            // 
            this.label1.Location = new System.Drawing.Point(355, 8);
            this.label1.Size = new System.Drawing.Size(60, 20);
            this.label1.Text = "Effect";
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(420, 5);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(70, 24);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.Setting_Changed);
            this.label2.Location = new System.Drawing.Point(355, 38);
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.Text = "Frames";
            this.numericUpDown1.Location = new System.Drawing.Point(420, 35);
            this.numericUpDown1.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(70, 22);
            this.numericUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.Setting_Changed);
            this.label3.Location = new System.Drawing.Point(355, 68);
            this.label3.Size = new System.Drawing.Size(130, 20);
            this.label3.Text = "X, Y, Width, Height";
            this.numericX.Location = new System.Drawing.Point(355, 90);
            this.numericX.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericX.Name = "numericX";
            this.numericX.Size = new System.Drawing.Size(65, 22);
            this.numericX.ValueChanged += new System.EventHandler(this.Setting_Changed);
            this.numericY.Location = new System.Drawing.Point(425, 90);
            this.numericY.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericY.Name = "numericY";
            this.numericY.Size = new System.Drawing.Size(65, 22);
            this.numericY.ValueChanged += new System.EventHandler(this.Setting_Changed);
            this.numericWidth.Location = new System.Drawing.Point(355, 118);
            this.numericWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.Size = new System.Drawing.Size(65, 22);
            this.numericWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericWidth.ValueChanged += new System.EventHandler(this.Setting_Changed);
            this.numericHeight.Location = new System.Drawing.Point(425, 118);
            this.numericHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.Size = new System.Drawing.Size(65, 22);
            this.numericHeight.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericHeight.ValueChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // pictureBox2: the panel, sized at Load
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Black;
            this.pictureBox2.Location = new System.Drawing.Point(5, 195);
            this.pictureBox2.Name = "pictureBox2";
            // 
            // buttonOK, buttonCancel
            // 
            this.buttonOK.Location = new System.Drawing.Point(355, 155);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(65, 27);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(425, 155);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 27);
            this.buttonCancel.Text = "Cancel";
            // 
            // Form_Vector
            // 
            this.AutoScroll = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(500, 270);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pictureBox1, this.vScrollBar1, this.label1, this.comboBox1, this.label2, this.numericUpDown1,
            this.label3, this.numericX, this.numericY, this.numericWidth, this.numericHeight,
            this.buttonOK, this.buttonCancel, this.pictureBox2});
            this.Name = "Form_Vector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vector";
            this.Load += new System.EventHandler(this.Form_Vector_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Vector_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
