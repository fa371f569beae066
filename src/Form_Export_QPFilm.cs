using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// Renders the project as Form_Export_QPD does and writes it as one film in the .qpf layout at
    /// Prj.ExportDIR: four zero Int32, Prj.speed, width, height and frame count, one Int64
    /// cumulative end offset per frame, then the frames encoded with Format.
    /// </summary>
    public class Form_Export_QPFilm : Form_Export_QPD
    {
        public ImageFormat Format = ImageFormat.Jpeg;
        private MemoryStream images = new MemoryStream();
        private List<long> hed = new List<long>();

        public Form_Export_QPFilm()
        {
            InitializeComponent();
        }

        /// <summary>Writes nothing yet: the header needs the frame count and offsets.</summary>
        protected override void Write_Header()
        {
        }

        /// <summary>Encodes the rendered bmScreen with Format and keeps its end offset.</summary>
        protected override void Write_Frame(byte[] rgb)
        {
            bmScreen.Save(images, Format);
            hed.Add(images.Length);
        }

        /// <summary>Writes the header, the offsets and the encoded frames, then closes the file.</summary>
        protected override void Write_End()
        {
            Form1.QPFilm_Write(FileSaveProj, Prj.speed, bmScreen.Size, hed, images);
            base.Write_End();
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
