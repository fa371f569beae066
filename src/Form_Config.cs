using System;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The panel settings: size, DATA, OE, main board, module, fade and contrast.
    /// </summary>
    public class Form_Config : Form
    {
        public int Proj_Width;
        public int Proj_Height;
        public int Proj_ِDATA;
        public int Proj_OE;
        public int Proj_MainBord;
        public int Proj_Majol;
        public int Proj_ّFead;
        // The project's frame count, for the size shown in the dialog.
        public int Proj_AllMaxFrame;

        public Form_Config()
        {
            InitializeComponent();
        }

        public NumericUpDown numericContrast;

        private void InitializeComponent()
        {
            this.numericContrast = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericContrast)).BeginInit();
            this.SuspendLayout();
            this.numericContrast.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericContrast.Name = "numericContrast";
            this.Controls.Add(this.numericContrast);
            this.Name = "Form_Config";
            this.Text = "Config";
            ((System.ComponentModel.ISupportInitialize)(this.numericContrast)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
