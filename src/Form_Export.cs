using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// Renders the project as Form_Export_QPD does and writes it as a .qpe for the controller at
    /// Prj.ExportDIR: a header of twelve Int32 (width, height, frame total, speed, DATA, OE, Fead,
    /// HUB, MainBord, Time, Remote, RemoteReg; 48 bytes), then each frame as width x height x 3
    /// bytes, rows top to bottom and R, G, B per pixel, every byte through the gamma table
    /// Prj.Gama where one is given. Form1 shows the "file saved" box after it closes.
    /// </summary>
    public class Form_Export : Form_Export_QPD
    {
        public Form_Export()
        {
            InitializeComponent();
            Report = false;
        }

        /// <summary>Writes the 48-byte .qpe header.</summary>
        protected override void Write_Header()
        {
            foreach (int value in new int[] { Prj.width, Prj.height, progressBar1.Maximum, Prj.speed, Prj.DATA, Prj.OE, Prj.Fead, Prj.HUB, Prj.MainBord, Prj.Time, Prj.Remote, Prj.RemoteReg })
            {
                FileSaveProj.Write(value);
            }
        }

        /// <summary>Writes the frame's bytes, through the gamma table when there is one.</summary>
        protected override void Write_Frame(byte[] rgb)
        {
            if (Prj.Gama != null)
            {
                for (int i = 0; i < rgb.Length; i++)
                {
                    rgb[i] = Prj.Gama[rgb[i]];
                }
            }
            base.Write_Frame(rgb);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Form_Export";
            this.Text = "Form_Export";
            this.ResumeLayout(false);
        }
    }
}
