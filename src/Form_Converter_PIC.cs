/*
 * A still-picture converter: Open loads the picture once, scaled to P_Width x P_Height, which the
 * caller must set first, and Frames repeats that bitmap numericFrames times, from 1 to 10000.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// Writes the picture at dir_Base, scaled to P_Width x P_Height, as a film of the number of
    /// frames the user sets.
    /// </summary>
    public class Form_Converter_PIC : Form_Converter
    {
        public int P_Width;
        public int P_Height;
        private Bitmap picture;

        public Form_Converter_PIC()
        {
            InitializeComponent();
        }

        protected override void Open()
        {
            using (Image source = Image.FromFile(dir_Base))
            {
                // The scaled copy does not depend on the source, so the file image is disposed at
                // once.
                picture = new Bitmap(source, P_Width, P_Height);
            }
            Text = dir_Base;
        }

        protected override IEnumerable<Bitmap> Frames()
        {
            return Enumerable.Repeat(picture, (int)numericFrames.Value);
        }

        private Label label2;
        public NumericUpDown numericFrames;

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.numericFrames = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericFrames)).BeginInit();
            this.SuspendLayout();
            // 
            // label2, numericFrames: the film's length
            // 
            this.label2.Location = new System.Drawing.Point(10, 227);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.Text = "Frames";
            this.numericFrames.Location = new System.Drawing.Point(75, 225);
            this.numericFrames.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericFrames.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericFrames.Name = "numericFrames";
            this.numericFrames.Size = new System.Drawing.Size(80, 22);
            this.numericFrames.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // Form_Converter_PIC
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericFrames);
            this.Name = "Form_Converter_PIC";
            this.Text = "Form_Converter_PIC";
            ((System.ComponentModel.ISupportInitialize)(this.numericFrames)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
