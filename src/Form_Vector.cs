using System;
using System.Drawing;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The vector-clip editor: a picture of the VECTOR folder (dir_Vector) with an effect, drawn
    /// inside CadrDisp of a Prj_Width x Prj_Height film written at dir.
    /// </summary>
    public class Form_Vector : Form
    {
        public string dir_Vector = "";
        public string dir = "";
        public int Prj_Width;
        public int Prj_Height;
        public Rectangle CadrDisp;
        public Rectangle FilmText_CadrDisp;
        public Point Loc_Rectangel;
        public int Select_combo;
        public int Select_Indexُ;
        public int V_FilmText;
        public int V_FilmText_Mono;

        public Form_Vector()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Timer timer1;
        public NumericUpDown numericX;
        public NumericUpDown numericY;
        public NumericUpDown numericWidth;
        public NumericUpDown numericHeight;
        public NumericUpDown numericUpDown1;
        public VScrollBar vScrollBar1;
        public ComboBox comboBox1;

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
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.numericX = new System.Windows.Forms.NumericUpDown();
            this.numericY = new System.Windows.Forms.NumericUpDown();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            this.numericX.Maximum = 10000;
            this.numericY.Maximum = 10000;
            this.numericWidth.Maximum = 10000;
            this.numericHeight.Maximum = 10000;
            this.numericUpDown1.Maximum = 100000;
            this.vScrollBar1.Maximum = 1000;
            this.Controls.Add(this.numericX);
            this.Controls.Add(this.numericY);
            this.Controls.Add(this.numericWidth);
            this.Controls.Add(this.numericHeight);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.comboBox1);
            this.Name = "Form_Vector";
            this.Text = "Vector";
            this.ResumeLayout(false);
        }
    }
}
