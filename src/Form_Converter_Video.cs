using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace QP_V4
{
    public class Form_Converter_Video : Form
    {
        public string dir_Base = "";
        public string dir_Out = "";
        public ImageFormat FormatSave = ImageFormat.Jpeg;
        public int MaxFrame = 0;
        public int P_Width;
        public int P_Height;
        public bool Grayscale;
        // Lets the user change the output size from P_Width x P_Height.
        public bool SizeChanged_Enable;

        public Form_Converter_Video()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Form_Converter_Video";
            this.Text = "Form_Converter_Video";
            this.ResumeLayout(false);
        }
    }
}
