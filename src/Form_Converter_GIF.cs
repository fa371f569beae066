using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace QP_V4
{
    public class Form_Converter_GIF : Form
    {
        public string dir_Base = "";
        public string dir_Out = "";
        public ImageFormat FormatSave = ImageFormat.Jpeg;
        public int MaxFrame = 0;
        public string Code = "";
        // The last frame read; the caller takes the film size from it after the dialog closes.
        public Image image = new Bitmap(100, 100);

        public Form_Converter_GIF()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Form_Converter_GIF";
            this.Text = "Form_Converter_GIF";
            this.ResumeLayout(false);
        }
    }
}
