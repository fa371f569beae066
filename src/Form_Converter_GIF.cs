using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// Writes every frame of the GIF at dir_Base, in order and at the GIF's size, as a film at
    /// dir_Out.
    /// </summary>
    public class Form_Converter_GIF : Form_Converter
    {
        public string Code = "";
        // The last frame read; the caller takes the film size from it after the dialog closes.
        public Image image = new Bitmap(100, 100);
        private Image gif;
        private FrameDimension dimension;

        public Form_Converter_GIF()
        {
            InitializeComponent();
        }

        protected override void Open()
        {
            // Read from memory, so the file is not kept open.
            gif = Image.FromStream(new MemoryStream(File.ReadAllBytes(dir_Base)));
            // An animated GIF lists its frames in time, a one-frame GIF as a page.
            dimension = new FrameDimension(gif.FrameDimensionsList[0]);
            Text = Code + " " + dir_Base;
        }

        protected override IEnumerable<Bitmap> Frames()
        {
            int count = gif.GetFrameCount(dimension);
            for (int i = 0; i < count; i++)
            {
                gif.SelectActiveFrame(dimension, i);
                Bitmap frame = new Bitmap(gif);
                image = frame;
                yield return frame;
            }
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
