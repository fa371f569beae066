/*
 * Fills a list with one line for each image encoder System.Drawing reports on this machine, giving
 * its description, MIME type, file extensions and codec name; the dialog only shows them.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// Lists the image encoders System.Drawing has here, the ones films are encoded with.
    /// </summary>
    public class Form_Codec : Form
    {
        public Form_Codec()
        {
            InitializeComponent();
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                listBox1.Items.Add(codec.FormatDescription + "   " + codec.MimeType + "   " + codec.FilenameExtension + "   " + codec.CodecName);
            }
        }

        public ListBox listBox1;

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.Name = "listBox1";
            this.ClientSize = new System.Drawing.Size(480, 160);
            this.Controls.Add(this.listBox1);
            this.Name = "Form_Codec";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Codec";
            this.ResumeLayout(false);
        }
    }
}
