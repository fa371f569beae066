using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// What the GIF, picture and video converters share: the preview plays Frames() in a loop,
    /// Start writes them as a film at dir_Out and closes with OK, and a file that cannot be read
    /// ends with a message and Cancel. A converter reads dir_Base in Open and yields the film's
    /// frames from Frames.
    /// </summary>
    public class Form_Converter : Form
    {
        public string dir_Base = "";
        public string dir_Out = "";
        public ImageFormat FormatSave = ImageFormat.Jpeg;
        public int MaxFrame = 0;
        private IEnumerator<Bitmap> preview;

        public Form_Converter()
        {
            InitializeComponent();
        }

        /// <summary>Reads dir_Base; throws when it is not a file of the converter's kind.</summary>
        protected virtual void Open()
        {
        }

        /// <summary>The frames of the film, in order.</summary>
        protected virtual IEnumerable<Bitmap> Frames()
        {
            yield break;
        }

        /// <summary>Starts the preview again from the first frame, after a setting changed.</summary>
        protected void Preview_Restart()
        {
            if (preview != null)
            {
                preview.Dispose();
                preview = null;
            }
        }

        /// <summary>Shows the error with the file's name and closes the converter with Cancel.</summary>
        internal static void Show_Error(Form converter, string dir_Base, string text)
        {
            MessageBox.Show("خطا" + Environment.NewLine + Path.GetFileName(dir_Base) + Environment.NewLine + text);
            converter.DialogResult = DialogResult.Cancel;
        }

        private void Form_Converter_Load(object sender, EventArgs e)
        {
            try
            {
                Open();
                timer1.Start();
            }
            catch (Exception ex)
            {
                Show_Error(this, dir_Base, ex.Message);
            }
        }

        private void Form_Converter_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Stop();
            Preview_Restart();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (preview == null || !preview.MoveNext())
            {
                Preview_Restart();
                preview = Frames().GetEnumerator();
                if (!preview.MoveNext())
                {
                    return;
                }
            }
            pictureBox1.Image = preview.Current;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            Preview_Restart();
            // Nothing can be changed or closed while the film is written.
            foreach (Control control in Controls)
            {
                control.Enabled = false;
            }
            ControlBox = false;
            MaxFrame = Form1.QPFilm_Write(dir_Out, Shown(Frames()), FormatSave);
            if (MaxFrame > 0)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                Show_Error(this, dir_Base, "0 frames");
            }
        }

        /// <summary>
        /// Shows each frame and the count while the film is written.
        /// </summary>
        private IEnumerable<Bitmap> Shown(IEnumerable<Bitmap> frames)
        {
            int count = 0;
            foreach (Bitmap frame in frames)
            {
                pictureBox1.Image = frame;
                label1.Text = (++count).ToString();
                // Repaints the preview and the count while the film is written.
                Application.DoEvents();
                yield return frame;
            }
        }

        private System.ComponentModel.IContainer components = null;
        protected PictureBox pictureBox1;
        private Label label1;
        public Button buttonOK;
        private Button buttonCancel;
        private Timer timer1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1: the preview
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Location = new System.Drawing.Point(10, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(400, 200);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // label1: the frames written
            // 
            this.label1.Location = new System.Drawing.Point(10, 265);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(250, 260);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 28);
            this.buttonOK.Text = "Start";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(335, 260);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 28);
            this.buttonCancel.Text = "Cancel";
            // 
            // timer1: steps the preview
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form_Converter
            // 
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(420, 300);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Converter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.Form_Converter_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Converter_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
