/*
 * Builds a border clip: the picture chosen from dir_image is tiled along the checked sides of an
 * area, and the area is animated with the chosen effect into a film. Load reads the pictures and
 * then starts timer1, and each tick hands Frames to Form_Vector.Next_Frame for the preview in
 * pictureBox1. Frames rebuilds the area from the current controls on every call. Each setting
 * change and each gallery pick nulls the preview enumerator that Next_Frame receives by ref. OK
 * writes a freshly built Frames sequence to dir.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The border-clip editor: a border picture of the BORD folder (dir_image: 0.jpg, 1.jpg, ...),
    /// repeated along the checked sides of the area CadrDisp and moved by an effect D of
    /// Form_Cadr_Proc_Effect (toolStripComboBox1) at speed numericGam. OK writes a
    /// Prj_Width x Prj_Height film of numericUpDown1 frames at dir.
    /// </summary>
    public class Form_Border : Form
    {
        /// <summary>
        /// Set by the caller before the form loads: dir_image is read once in Load, and dir is read
        /// only when OK is clicked.
        /// </summary>
        public string dir_image = "";
        public string dir = "";
        /// <summary>
        /// Film frame size, passed with CadrDisp to Effect_Frames.
        /// </summary>
        public int Prj_Width;
        public int Prj_Height;
        /// <summary>
        /// Overwritten from the X, Y, Width and Height controls on each Frames call, so a value the
        /// caller sets here does not reach the effect.
        /// </summary>
        public Rectangle CadrDisp;
        /// <summary>
        /// Index into pictures: the caller's value is the first selection, and gallery clicks
        /// change it only to an existing index.
        /// </summary>
        public int CadrSelect;

        List<Bitmap> pictures;
        /// <summary>
        /// Preview sequence shared with Next_Frame, set to null after every setting change or
        /// gallery pick.
        /// </summary>
        IEnumerator<Bitmap> preview;

        public Form_Border()
        {
            InitializeComponent();
            Form_Vector.Effects(toolStripComboBox1.ComboBox);
        }

        private void Form_Border_Load(object sender, EventArgs e)
        {
            // Loaded here and not in the constructor because dir_image is assigned only after
            // construction; the timer starts last because each tick reaches pictures through
            // Content.
            pictures = Form_Vector.Load_Pictures(dir_image);
            Update_Gallery();
            timer1.Start();
        }

        /// <summary>
        /// The area with the picture repeated along its checked sides: top, bottom, left, right.
        /// </summary>
        private Bitmap Content()
        {
            // Math.Max keeps both sides at least 1, so a zero value cannot make the Bitmap
            // constructor throw.
            Bitmap bm = new Bitmap(Math.Max(1, (int)numericWidth.Value), Math.Max(1, (int)numericHeight.Value));
            Bitmap tile = pictures[CadrSelect];
            using (Graphics gr = Graphics.FromImage(bm))
            {
                // Rows step by the tile width: a width of 100 with a 30-wide tile draws at x 0,
                // 30, 60 and 90, and the last tile is cut at the edge. The bottom row sits flush
                // with the lower edge even when the height is not a multiple of the tile.
                for (int x = 0; x < bm.Width; x += tile.Width)
                {
                    if (checkBox1.Checked)
                    {
                        gr.DrawImage(tile, x, 0, tile.Width, tile.Height);
                    }
                    if (checkBox2.Checked)
                    {
                        gr.DrawImage(tile, x, bm.Height - tile.Height, tile.Width, tile.Height);
                    }
                }
                // Columns are drawn after the rows, so the corners show column tiles; the right
                // column sits flush at bm.Width - tile.Width.
                for (int y = 0; y < bm.Height; y += tile.Height)
                {
                    if (checkBox3.Checked)
                    {
                        gr.DrawImage(tile, 0, y, tile.Width, tile.Height);
                    }
                    if (checkBox4.Checked)
                    {
                        gr.DrawImage(tile, bm.Width - tile.Width, y, tile.Width, tile.Height);
                    }
                }
            }
            return bm;
        }

        private IEnumerable<Bitmap> Frames()
        {
            // Refreshed from the controls so the preview and the written film use the same area.
            CadrDisp = new Rectangle((int)numericX.Value, (int)numericY.Value, (int)numericWidth.Value, (int)numericHeight.Value);
            // The combo index is shifted by one, so the first effect is code 1.
            return Form_Vector.Effect_Frames(Content(), CadrDisp, new Size(Prj_Width, Prj_Height), toolStripComboBox1.SelectedIndex + 1, (int)numericGam.Value, (int)numericUpDown1.Value);
        }

        private void Update_Gallery()
        {
            pictureBox2.Image = Form_Vector.Draw_Gallery(pictures, pictureBox2.Size, 0, CadrSelect);
            preview = null;
        }

        private void Setting_Changed(object sender, EventArgs e)
        {
            preview = null;
        }

        private void pictureBox2_MouseDown(object sender, MouseEventArgs e)
        {
            int index = Form_Vector.Gallery_Index(e.Location, 0);
            // Clicks past the last picture are ignored, which keeps CadrSelect a valid index.
            if (index < pictures.Count)
            {
                CadrSelect = index;
                Update_Gallery();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // preview goes by ref so Next_Frame can replace it; Frames is passed as a method, not
            // called here.
            Form_Vector.Next_Frame(ref preview, Frames, pictureBox1);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Frames is called anew, so the film uses the settings at the moment of the click.
            Form_Vector.Write_Film(this, timer1, dir, Frames());
        }

        private void Form_Border_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopped so no further ticks run Frames while the form closes.
            timer1.Stop();
        }

        private System.ComponentModel.IContainer components = null;
        public ToolStrip toolStrip1;
        public ToolStripComboBox toolStripComboBox1;
        public PictureBox pictureBox2;
        public PictureBox pictureBox1;
        public System.Windows.Forms.Timer timer1;
        private Label label1;
        public NumericUpDown numericGam;
        private Label label2;
        public NumericUpDown numericUpDown1;
        private Label label3;
        public NumericUpDown numericX;
        public NumericUpDown numericY;
        public NumericUpDown numericWidth;
        public NumericUpDown numericHeight;
        public CheckBox checkBox1;
        public CheckBox checkBox2;
        public CheckBox checkBox3;
        public CheckBox checkBox4;
        public Button buttonOK;
        private Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            // components owns timer1, which was created with it, so disposing it also disposes the
            // timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.numericGam = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericX = new System.Windows.Forms.NumericUpDown();
            this.numericY = new System.Windows.Forms.NumericUpDown();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1: the effect
            // 
            this.toolStrip1.Items.Add(this.toolStripComboBox1);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // pictureBox2: the border pictures, one row of four
            // 
            this.pictureBox2.Location = new System.Drawing.Point(5, 30);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(320, 60);
            this.pictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseDown);
            // 
            // speed, frames, area and sides
            // 
            this.label1.Location = new System.Drawing.Point(335, 33);
            this.label1.Size = new System.Drawing.Size(60, 20);
            this.label1.Text = "Speed";
            this.numericGam.Location = new System.Drawing.Point(400, 30);
            this.numericGam.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericGam.Name = "numericGam";
            this.numericGam.Size = new System.Drawing.Size(70, 22);
            this.numericGam.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericGam.ValueChanged += new System.EventHandler(this.Setting_Changed);
            this.label2.Location = new System.Drawing.Point(335, 63);
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.Text = "Frames";
            this.numericUpDown1.Location = new System.Drawing.Point(400, 60);
            this.numericUpDown1.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(70, 22);
            this.numericUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.Setting_Changed);
            this.label3.Location = new System.Drawing.Point(5, 98);
            this.label3.Size = new System.Drawing.Size(130, 20);
            this.label3.Text = "X, Y, Width, Height";
            this.numericX.Location = new System.Drawing.Point(140, 95);
            this.numericX.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericX.Name = "numericX";
            this.numericX.Size = new System.Drawing.Size(65, 22);
            this.numericX.ValueChanged += new System.EventHandler(this.Setting_Changed);
            this.numericY.Location = new System.Drawing.Point(210, 95);
            this.numericY.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericY.Name = "numericY";
            this.numericY.Size = new System.Drawing.Size(65, 22);
            this.numericY.ValueChanged += new System.EventHandler(this.Setting_Changed);
            this.numericWidth.Location = new System.Drawing.Point(280, 95);
            this.numericWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.Size = new System.Drawing.Size(65, 22);
            this.numericWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericWidth.ValueChanged += new System.EventHandler(this.Setting_Changed);
            this.numericHeight.Location = new System.Drawing.Point(350, 95);
            this.numericHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.Size = new System.Drawing.Size(65, 22);
            this.numericHeight.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericHeight.ValueChanged += new System.EventHandler(this.Setting_Changed);
            this.checkBox1.Checked = true;
            this.checkBox1.Location = new System.Drawing.Point(5, 125);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(70, 22);
            this.checkBox1.Text = "Top";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            this.checkBox2.Checked = true;
            this.checkBox2.Location = new System.Drawing.Point(80, 125);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(70, 22);
            this.checkBox2.Text = "Bottom";
            this.checkBox2.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            this.checkBox3.Checked = true;
            this.checkBox3.Location = new System.Drawing.Point(155, 125);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(70, 22);
            this.checkBox3.Text = "Left";
            this.checkBox3.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            this.checkBox4.Checked = true;
            this.checkBox4.Location = new System.Drawing.Point(230, 125);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(70, 22);
            this.checkBox4.Text = "Right";
            this.checkBox4.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // pictureBox1: the panel, sized by the caller
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Location = new System.Drawing.Point(5, 155);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 64);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonOK, buttonCancel
            // 
            this.buttonOK.Location = new System.Drawing.Point(335, 120);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(65, 27);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(405, 120);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 27);
            this.buttonCancel.Text = "Cancel";
            // 
            // Form_Border
            // 
            this.AutoScroll = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(480, 230);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pictureBox2, this.label1, this.numericGam, this.label2, this.numericUpDown1,
            this.label3, this.numericX, this.numericY, this.numericWidth, this.numericHeight,
            this.checkBox1, this.checkBox2, this.checkBox3, this.checkBox4,
            this.buttonOK, this.buttonCancel, this.pictureBox1, this.toolStrip1});
            this.Name = "Form_Border";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Border";
            this.Load += new System.EventHandler(this.Form_Border_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Border_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
