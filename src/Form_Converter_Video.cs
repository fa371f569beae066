/*
 * A video converter: Open points the media player at dir_Base, refuses it when the player reports
 * no video width, and copies P_Width, P_Height and Grayscale into the controls. A control change
 * writes all three back and restarts the preview, so Frames always uses the current size and
 * passes each frame through Form_Converter_SWF.MakeGrayscale3 when Grayscale is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using AxWMPLib;

namespace QP_V4
{
    /// <summary>
    /// Writes the frames of the video at dir_Base, scaled to P_Width x P_Height and in gray when
    /// Grayscale is set, as a film at dir_Out. The player shows the video's first frame.
    /// </summary>
    public class Form_Converter_Video : Form_Converter
    {
        public int P_Width;
        public int P_Height;
        public bool Grayscale;
        // Lets the user change the output size from P_Width x P_Height.
        public bool SizeChanged_Enable;

        public Form_Converter_Video()
        {
            InitializeComponent();
        }

        protected override void Open()
        {
            axWindowsMediaPlayer1.URL = dir_Base;
            // The throw reaches the base Load, which shows the message and closes with Cancel.
            if (axWindowsMediaPlayer1.VideoWidth == 0)
            {
                throw new InvalidDataException("No video stream");
            }
            Text = dir_Base;
            // Each control sets all three fields as it changes, so they are read first.
            int width = P_Width, height = P_Height;
            bool gray = Grayscale;
            // A width or height outside 1..4096 makes these setters throw, with the same result.
            numericWidth.Value = width;
            numericHeight.Value = height;
            checkBox1.Checked = gray;
            numericWidth.Enabled = numericHeight.Enabled = SizeChanged_Enable;
        }

        protected override IEnumerable<Bitmap> Frames()
        {
            foreach (Bitmap frame in axWindowsMediaPlayer1.Frames(P_Width, P_Height))
            {
                yield return Grayscale ? Form_Converter_SWF.MakeGrayscale3(frame) : frame;
            }
        }

        private void Settings_Changed(object sender, EventArgs e)
        {
            // All three controls are read, not just the sender, so the fields always match what is
            // shown.
            P_Width = (int)numericWidth.Value;
            P_Height = (int)numericHeight.Value;
            Grayscale = checkBox1.Checked;
            // The next timer tick then builds a new frame sequence from the first frame.
            Preview_Restart();
        }

        private AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private Label label2;
        private Label label3;
        public NumericUpDown numericWidth;
        public NumericUpDown numericHeight;
        public CheckBox checkBox1;

        private void InitializeComponent()
        {
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // axWindowsMediaPlayer1 beside the preview of the film
            // 
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(10, 10);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(195, 200);
            this.pictureBox1.Location = new System.Drawing.Point(215, 10);
            this.pictureBox1.Size = new System.Drawing.Size(195, 200);
            // 
            // the film's size and color
            // 
            this.label2.Location = new System.Drawing.Point(10, 227);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 20);
            this.label2.Text = "Width";
            this.numericWidth.Location = new System.Drawing.Point(60, 225);
            this.numericWidth.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.numericWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.Size = new System.Drawing.Size(70, 22);
            this.numericWidth.Value = new decimal(new int[] { 128, 0, 0, 0 });
            this.numericWidth.ValueChanged += new System.EventHandler(this.Settings_Changed);
            this.label3.Location = new System.Drawing.Point(140, 227);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 20);
            this.label3.Text = "Height";
            this.numericHeight.Location = new System.Drawing.Point(190, 225);
            this.numericHeight.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.numericHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.Size = new System.Drawing.Size(70, 22);
            this.numericHeight.Value = new decimal(new int[] { 64, 0, 0, 0 });
            this.numericHeight.ValueChanged += new System.EventHandler(this.Settings_Changed);
            this.checkBox1.Location = new System.Drawing.Point(280, 225);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(130, 22);
            this.checkBox1.Text = "منو کالر";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.Settings_Changed);
            // 
            // Form_Converter_Video
            // 
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericWidth);
            this.Controls.Add(this.numericHeight);
            this.Controls.Add(this.checkBox1);
            this.Name = "Form_Converter_Video";
            this.Text = "Form_Converter_Video";
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
