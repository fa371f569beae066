/*
 * Lets the user set a film clip's crop, panel place, length and slow speed while a timer plays the
 * result live. Load reads the film's real frame count, fills the length and speed fields and
 * starts the timer. Each tick draws the next clip frame twice: once with the crop outlined, and
 * once as it lands on a width-by-height panel. Changing the slow speed stops the timer, saves the
 * untouched film to a temporary copy the first time, re-times from that copy into MOV.dir and
 * rescales the clip length. FormClosed decides from DialogResult whether the copy is written back,
 * then deletes it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// Edits a film clip: its crop (MOV.CadrSource), its place on the panel (MOV.CadrDisp), its
    /// length and its slow speed. width and height are the panel size. A new slow speed re-times
    /// the film file at once; closing without OK puts the film back as it was.
    /// </summary>
    public class Form_EditFilm : Form
    {
        public int width;
        public int height;
        public Form1.Mo MOV;
        // The film as it was before the first re-timing; null until then.
        private string copy;
        // The preview's frame within the clip length.
        private int frame;

        public Form_EditFilm()
        {
            InitializeComponent();
        }

        private void Form_EditFilm_Load(object sender, EventArgs e)
        {
            // Element 2 of QPFilm_Info is taken as the film's frame count; the tick wraps film
            // frames by it, and the slow-speed handler rescales against it.
            MOV.lenth_real = Form1.QPFilm_Info(MOV.dir)[2];
            numericFilmLent.Value = MOV.lenth;
            // Setting this fires numericSlowSpeed_ValueChanged, which returns at once because the
            // value equals MOV.SlowSpeed, so opening never re-times the film.
            numericSlowSpeed.Value = MOV.SlowSpeed;
            pictureBox2.Top = pictureBox1.Bottom + 10;
            // Grows the window to hold the wider picture box and the lower of the OK button and
            // second box, with a 10-pixel margin.
            ClientSize = new Size(Math.Max(pictureBox1.Right, pictureBox2.Right) + 10, Math.Max(buttonOK.Bottom, pictureBox2.Bottom) + 10);
            timer1.Start();
        }

        /// <summary>
        /// Keeps MOV.CadrSource equal to the crop fields and MOV.CadrDisp to the place fields.
        /// </summary>
        private void numericCadr_ValueChanged(object sender, EventArgs e)
        {
            MOV.CadrSource = new Rectangle((int)numericX.Value, (int)numericY.Value, (int)numericWidth.Value, (int)numericHeight.Value);
            // The place fields run numericUpDown4, 3, 2, 1 for X, Y, width and height, the reverse
            // of their numbers, matching the rows laid out in InitializeComponent.
            MOV.CadrDisp = new Rectangle((int)numericUpDown4.Value, (int)numericUpDown3.Value, (int)numericUpDown2.Value, (int)numericUpDown1.Value);
        }

        /// <summary>
        /// Re-times the film to the new slow speed with Form_SlowSpeed, always from the copy of
        /// the film as it was on opening; MOV.lenth_real and the clip length follow. For example,
        /// 4 frames at speed 0 become 8 at speed 1.
        /// </summary>
        private void numericSlowSpeed_ValueChanged(object sender, EventArgs e)
        {
            if ((int)numericSlowSpeed.Value == MOV.SlowSpeed)
            {
                return;
            }
            // ShowDialog below runs its own message loop, so without this the timer would keep
            // reading MOV.dir while it is being rewritten.
            timer1.Stop();
            if (copy == null)
            {
                // GetTempFileName creates an empty file, so the copy has to overwrite it.
                copy = Path.GetTempFileName();
                File.Copy(MOV.dir, copy, true);
            }
            Form_SlowSpeed slow = new Form_SlowSpeed();
            slow.dir_Read = copy;
            slow.dir_Save = MOV.dir;
            // Frame count of the untouched film; re-timing from the copy each time keeps
            // successive speed changes from compounding.
            slow.MaxFrame = Form1.QPFilm_Info(copy)[2];
            slow.SlowSpeed_New = (int)numericSlowSpeed.Value;
            slow.Format = ImageFormat.Png;
            slow.ShowDialog(this);
            // Scales the clip length by the change in real frames: a 10-frame clip on a 4-frame
            // film that becomes 8 frames turns into 20. It uses the old lenth_real, so it must run
            // before the next line.
            numericFilmLent.Value = (int)numericFilmLent.Value * slow.hed.Length / MOV.lenth_real;
            MOV.lenth_real = slow.hed.Length;
            MOV.SlowSpeed = slow.SlowSpeed_New;
            slow.Dispose();
            timer1.Start();
        }

        /// <summary>
        /// Shows the next frame of the clip: the film frame with the crop outlined, and the panel
        /// with the cropped part drawn at its place, as the main preview plays it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Clip frames loop over the clip length and film frames over the real length: with a
            // clip of 10 and a film of 4, clip frame 6 shows film frame 2.
            frame = (frame + 1) % (int)numericFilmLent.Value;
            using (Image img = Form_Export_QPD.QPFilm_Read(MOV.dir, frame % MOV.lenth_real))
            {
                // A new bitmap, so the picture box still has an image after img is disposed at the
                // end of the using block.
                Bitmap film = new Bitmap(img);
                using (Graphics g = Graphics.FromImage(film))
                {
                    // One less than the size because DrawRectangle's outline spans width + 1
                    // pixels; this keeps the outline on the crop's own pixels.
                    g.DrawRectangle(Pens.Yellow, MOV.CadrSource.X, MOV.CadrSource.Y, MOV.CadrSource.Width - 1, MOV.CadrSource.Height - 1);
                }
                Bitmap panel = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(panel))
                {
                    g.Clear(Color.Black);
                    // Scales the crop of the raw frame into the place rectangle; the rest of the
                    // panel stays black.
                    g.DrawImage(img, MOV.CadrDisp, MOV.CadrSource, GraphicsUnit.Pixel);
                }
                SetImage(pictureBox1, film);
                SetImage(pictureBox2, panel);
            }
        }

        /// <summary>Puts image in box and frees the one it replaces.</summary>
        internal static void SetImage(PictureBox box, Image image)
        {
            Image old = box.Image;
            // The new image goes in before the old one is disposed, so the box never holds a
            // disposed image.
            box.Image = image;
            if (old != null)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// Stops the preview. Unless OK was chosen, the re-timed film is put back from the copy;
        /// the copy is then removed.
        /// </summary>
        private void Form_EditFilm_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Stop();
            if (copy != null)
            {
                // Any result but OK, including closing by the window's own button, puts the
                // untouched film back over the re-timed one.
                if (DialogResult != DialogResult.OK)
                {
                    File.Copy(copy, MOV.dir, true);
                }
                File.Delete(copy);
            }
        }

        private System.ComponentModel.IContainer components = null;
        public PictureBox pictureBox1;
        public PictureBox pictureBox2;
        public System.Windows.Forms.Timer timer1;
        public NumericUpDown numericX;
        public NumericUpDown numericY;
        public NumericUpDown numericWidth;
        public NumericUpDown numericHeight;
        public NumericUpDown numericUpDown1;
        public NumericUpDown numericUpDown2;
        public NumericUpDown numericUpDown3;
        public NumericUpDown numericUpDown4;
        public NumericUpDown numericFilmLent;
        public NumericUpDown numericSlowSpeed;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        public Button buttonOK;
        public Button buttonCancel;

        /// <summary>
        /// components owns timer1, so disposing the form also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.numericX = new System.Windows.Forms.NumericUpDown();
            this.numericY = new System.Windows.Forms.NumericUpDown();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.numericFilmLent = new System.Windows.Forms.NumericUpDown();
            this.numericSlowSpeed = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // column heads, then one row each for X, Y, width and height: crop, then place
            // 
            this.label1.Location = new System.Drawing.Point(60, 10);
            this.label1.Size = new System.Drawing.Size(64, 18);
            this.label1.Text = "Crop";
            this.label2.Location = new System.Drawing.Point(130, 10);
            this.label2.Size = new System.Drawing.Size(64, 18);
            this.label2.Text = "Place";
            this.label3.Location = new System.Drawing.Point(10, 32);
            this.label3.Size = new System.Drawing.Size(50, 18);
            this.label3.Text = "X";
            this.label4.Location = new System.Drawing.Point(10, 60);
            this.label4.Size = new System.Drawing.Size(50, 18);
            this.label4.Text = "Y";
            this.label5.Location = new System.Drawing.Point(10, 88);
            this.label5.Size = new System.Drawing.Size(50, 18);
            this.label5.Text = "Width";
            this.label6.Location = new System.Drawing.Point(10, 116);
            this.label6.Size = new System.Drawing.Size(50, 18);
            this.label6.Text = "Height";
            this.numericX.Location = new System.Drawing.Point(60, 30);
            this.numericY.Location = new System.Drawing.Point(60, 58);
            this.numericWidth.Location = new System.Drawing.Point(60, 86);
            this.numericHeight.Location = new System.Drawing.Point(60, 114);
            this.numericUpDown4.Location = new System.Drawing.Point(130, 30);
            this.numericUpDown3.Location = new System.Drawing.Point(130, 58);
            this.numericUpDown2.Location = new System.Drawing.Point(130, 86);
            this.numericUpDown1.Location = new System.Drawing.Point(130, 114);
            this.numericX.Maximum = 10000;
            this.numericY.Maximum = 10000;
            this.numericWidth.Maximum = 10000;
            this.numericHeight.Maximum = 10000;
            this.numericUpDown1.Maximum = 10000;
            this.numericUpDown2.Maximum = 10000;
            this.numericUpDown3.Maximum = 10000;
            this.numericUpDown4.Maximum = 10000;
            this.numericX.Size = new System.Drawing.Size(64, 22);
            this.numericX.ValueChanged += new System.EventHandler(this.numericCadr_ValueChanged);
            this.numericY.Size = new System.Drawing.Size(64, 22);
            this.numericY.ValueChanged += new System.EventHandler(this.numericCadr_ValueChanged);
            this.numericWidth.Size = new System.Drawing.Size(64, 22);
            this.numericWidth.ValueChanged += new System.EventHandler(this.numericCadr_ValueChanged);
            this.numericHeight.Size = new System.Drawing.Size(64, 22);
            this.numericHeight.ValueChanged += new System.EventHandler(this.numericCadr_ValueChanged);
            this.numericUpDown4.Size = new System.Drawing.Size(64, 22);
            this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericCadr_ValueChanged);
            this.numericUpDown3.Size = new System.Drawing.Size(64, 22);
            this.numericUpDown3.ValueChanged += new System.EventHandler(this.numericCadr_ValueChanged);
            this.numericUpDown2.Size = new System.Drawing.Size(64, 22);
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericCadr_ValueChanged);
            this.numericUpDown1.Size = new System.Drawing.Size(64, 22);
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericCadr_ValueChanged);
            // 
            // length and slow speed
            // 
            this.label7.Location = new System.Drawing.Point(10, 152);
            this.label7.Size = new System.Drawing.Size(110, 18);
            this.label7.Text = "Length (frames)";
            this.numericFilmLent.Location = new System.Drawing.Point(130, 150);
            this.numericFilmLent.Maximum = 100000;
            this.numericFilmLent.Minimum = 1;
            this.numericFilmLent.Name = "numericFilmLent";
            this.numericFilmLent.Size = new System.Drawing.Size(64, 22);
            this.label8.Location = new System.Drawing.Point(10, 180);
            this.label8.Size = new System.Drawing.Size(110, 18);
            this.label8.Text = "Slow speed";
            this.numericSlowSpeed.Location = new System.Drawing.Point(130, 178);
            this.numericSlowSpeed.Maximum = 100;
            this.numericSlowSpeed.Name = "numericSlowSpeed";
            this.numericSlowSpeed.Size = new System.Drawing.Size(64, 22);
            this.numericSlowSpeed.ValueChanged += new System.EventHandler(this.numericSlowSpeed_ValueChanged);
            // 
            // pictureBox1 (the film frame), pictureBox2 (the panel, placed under it on Load)
            // 
            this.pictureBox1.Location = new System.Drawing.Point(210, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox2.Location = new System.Drawing.Point(210, 10);
            this.pictureBox2.Name = "pictureBox2";
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonOK, buttonCancel
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(10, 215);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.Text = "OK";
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(110, 215);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.Text = "Cancel";
            // 
            // Form_EditFilm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(360, 255);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1, this.label2, this.label3, this.label4, this.label5, this.label6,
            this.numericX, this.numericY, this.numericWidth, this.numericHeight,
            this.numericUpDown4, this.numericUpDown3, this.numericUpDown2, this.numericUpDown1,
            this.label7, this.numericFilmLent, this.label8, this.numericSlowSpeed,
            this.pictureBox1, this.pictureBox2, this.buttonOK, this.buttonCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_EditFilm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit film";
            this.Load += new System.EventHandler(this.Form_EditFilm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_EditFilm_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
