using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace QP_V4
{
    public class Form_Export_QPFilm : Form
    {
        public Bitmap bmScreen = new Bitmap(100, 100);
        public Form_Export_QPD.project Prj;
        public int[] Prog_FramMax = new int[100];
        public Form_Export_QPD.Mo[,] MOV = new Form_Export_QPD.Mo[100, 100];
        public ImageFormat Format = ImageFormat.Jpeg;

        public Form_Export_QPFilm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Form_Export_QPFilm";
            this.Text = "Form_Export_QPFilm";
            this.ResumeLayout(false);
        }
    }
}
