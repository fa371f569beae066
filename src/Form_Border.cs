using System;
using System.Drawing;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The border-clip editor: a border picture of the BORD folder (dir_image) drawn around
    /// CadrDisp in a Prj_Width x Prj_Height film written at dir.
    /// </summary>
    public class Form_Border : Form
    {
        public string dir_image = "";
        public string dir = "";
        public int Prj_Width;
        public int Prj_Height;
        public Rectangle CadrDisp;
        public int CadrSelect;

        public Form_Border()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;
        public PictureBox pictureBox1;
        public System.Windows.Forms.Timer timer1;
        public NumericUpDown numericX;
        public NumericUpDown numericY;
        public NumericUpDown numericWidth;
        public NumericUpDown numericHeight;
        public NumericUpDown numericGam;
        public NumericUpDown numericUpDown1;
        public ToolStrip toolStrip1;
        public ToolStripComboBox toolStripComboBox1;
        public CheckBox checkBox1;
        public CheckBox checkBox2;
        public CheckBox checkBox3;
        public CheckBox checkBox4;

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
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.numericX = new System.Windows.Forms.NumericUpDown();
            this.numericY = new System.Windows.Forms.NumericUpDown();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.numericGam = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.numericX.Maximum = 10000;
            this.numericY.Maximum = 10000;
            this.numericWidth.Maximum = 10000;
            this.numericHeight.Maximum = 10000;
            this.numericGam.Maximum = 100;
            this.numericUpDown1.Maximum = 100000;
            this.toolStrip1.Items.Add(this.toolStripComboBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.numericX);
            this.Controls.Add(this.numericY);
            this.Controls.Add(this.numericWidth);
            this.Controls.Add(this.numericHeight);
            this.Controls.Add(this.numericGam);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBox4);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Form_Border";
            this.Text = "Border";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
