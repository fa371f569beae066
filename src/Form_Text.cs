using System;
using System.Drawing;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The text-clip editor. Prj carries the panel size, the clip's areas and the film path.
    /// </summary>
    public class Form_Text : Form
    {
        public struct project
        {
            public int width;
            public int height;
            public Rectangle CadrDisp;
            public Rectangle CadrSource;
            public Rectangle FilmText_CadrDisp;
            public string dir;
        }
        public project Prj;
        public Bitmap bmScreen = new Bitmap(128, 64);
        public int Font_Index;
        public int Font_Style;
        public int font_Size;
        public int Static_3D_index;
        public int Text_Color;
        public int Skirt_Color;
        public int Mode_3D;
        public int Code_EffA;
        public int Code_EffB;
        public int Code_EffC;
        public int Code_EffD;
        public int T_LeftRight;
        public int T_FilmText;
        public int T_FilmText_Mono;

        public Form_Text()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;
        public PictureBox pictureBox1;
        public System.Windows.Forms.Timer timer1;
        public TabControl tabControl1;
        public TabPage tabPage1;
        public TabPage tabPage2;
        public RichTextBox richTextBox1;
        public ToolStrip toolStrip1;
        public ToolStripComboBox toolStripComboBox1;
        public ComboBox comboBox1;
        public ComboBox comboBox2;
        public ComboBox comboBox4;
        public NumericUpDown numericUpDown2;
        public NumericUpDown numericUpDown3;
        public NumericUpDown numericUpDown4;
        public NumericUpDown numericUpDown5;
        public NumericUpDown numericUpDown6;
        public NumericUpDown Text_H;
        public NumericUpDown Text_Skirt;
        public NumericUpDown Text_W;
        public NumericUpDown Stop_AB;
        public NumericUpDown Stop_BC;
        public NumericUpDown numericAngel;
        public NumericUpDown numericAngelOfset;
        public TrackBar trackBar1;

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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
            this.Text_H = new System.Windows.Forms.NumericUpDown();
            this.Text_Skirt = new System.Windows.Forms.NumericUpDown();
            this.Text_W = new System.Windows.Forms.NumericUpDown();
            this.Stop_AB = new System.Windows.Forms.NumericUpDown();
            this.Stop_BC = new System.Windows.Forms.NumericUpDown();
            this.numericAngel = new System.Windows.Forms.NumericUpDown();
            this.numericAngelOfset = new System.Windows.Forms.NumericUpDown();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.SuspendLayout();
            this.toolStrip1.Items.Add(this.toolStripComboBox1);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 120);
            this.tabControl1.Size = new System.Drawing.Size(600, 120);
            this.richTextBox1.Location = new System.Drawing.Point(0, 30);
            this.richTextBox1.Size = new System.Drawing.Size(600, 90);
            this.pictureBox1.Location = new System.Drawing.Point(0, 250);
            foreach (NumericUpDown n in new NumericUpDown[] { this.numericUpDown2, this.numericUpDown3, this.numericUpDown4, this.numericUpDown5, this.numericUpDown6, this.Text_H, this.Text_Skirt, this.Text_W, this.Stop_AB, this.Stop_BC })
            {
                n.Maximum = 10000;
            }
            this.numericAngel.Minimum = -360;
            this.numericAngel.Maximum = 360;
            this.numericAngelOfset.Minimum = -360;
            this.numericAngelOfset.Maximum = 360;
            this.trackBar1.Maximum = 100;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.toolStrip1);
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Name = "Form_Text";
            this.Text = "Text";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
