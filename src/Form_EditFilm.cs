using System;
using System.Drawing;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// Edits a film clip: its crop (MOV.CadrSource), its place on the panel (MOV.CadrDisp), its
    /// length and its slow speed. width and height are the panel size.
    /// </summary>
    public class Form_EditFilm : Form
    {
        public int width;
        public int height;
        public Form1.Mo MOV;

        public Form_EditFilm()
        {
            InitializeComponent();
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
            this.SuspendLayout();
            this.numericX.Maximum = 10000;
            this.numericY.Maximum = 10000;
            this.numericWidth.Maximum = 10000;
            this.numericHeight.Maximum = 10000;
            this.numericUpDown1.Maximum = 10000;
            this.numericUpDown2.Maximum = 10000;
            this.numericUpDown3.Maximum = 10000;
            this.numericUpDown4.Maximum = 10000;
            this.numericFilmLent.Maximum = 100000;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.numericX);
            this.Controls.Add(this.numericY);
            this.Controls.Add(this.numericWidth);
            this.Controls.Add(this.numericHeight);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.numericUpDown2);
            this.Controls.Add(this.numericUpDown3);
            this.Controls.Add(this.numericUpDown4);
            this.Controls.Add(this.numericFilmLent);
            this.Name = "Form_EditFilm";
            this.Text = "Edit film";
            this.ResumeLayout(false);
        }
    }
}
