/*
 * Exports a sequence of rendered frames to a binary file while showing a progress bar with a Stop
 * button. Loading the form starts a timer, and its second tick runs one of two export routines
 * chosen by Mode_Effect, then closes the form with an OK result. In the single-step routine each
 * frame from Get_BitmapD is encoded in Format into one shared memory stream, and its cumulative
 * byte length is recorded. The file is then written as a header (five zero ints, width, height,
 * frame count, one long end offset per frame) followed by all the encoded frame bytes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.CodeDom.Compiler;

namespace QP_V4
{
    public partial class Form_Text_Proc_Effect : Form
    {
        private ProgressBar progressBar1;
        private Timer timer1;
        private Button button1;
        public string dir_Save = "";
        public Bitmap bm_TXT;
        public Rectangle CadrDisp;
        private Graphics g_tmp_A;
        private Graphics g_tmp_C;
        private Graphics g_tmp;
        private Graphics g_tmp1;
        private IContainer components = null;
        private int[] Line_Fead = new int[16] { 12, 24, 36, 48, 60, 72, 84, 96, 108, 120, 132, 144, 156, 168, 180, 255 };

        QP_3D.Rotate QP_Rotat = new QP_3D.Rotate();
        private bool Break_Process = false;
        public bool Fead_Lock = false;
        private Bitmap b_tmp_A = new Bitmap(100, 100);
        private Bitmap b_tmp_C = new Bitmap(100, 100);
        private Bitmap b_tmp = new Bitmap(100, 100);
        private Bitmap b_tmp1 = new Bitmap(100, 100);
        public int FrameMax = 0;
        private int FrameCount = 0;
        public int Mode_3D = 0;
        public int Mode_Effect = 0;
        public int Code_EffA = 0;
        public int Code_EffB = 0;
        public int Code_EffC = 0;
        public int Code_EffD = 0;
        public int Stop_A = 0;
        public int Stop_B = 0;
        public int Gam_A = 0;
        public int Gam_B = 0;
        public int Gam_C = 0;
        public int Gam_D = 0;

        public int Repeat_B = 0;
        private Point OffsetLoc = new Point(0, 0);

        public Form_Text_Proc_Effect()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.progressBar1 = new ProgressBar();
            this.timer1 = new Timer(this.components);
            this.button1 = new Button();
            this.SuspendLayout();

            this.progressBar1.Dock = DockStyle.Fill;
            this.progressBar1.Location = new Point(75, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(472, 30);
            this.progressBar1.TabIndex = 0;

            this.timer1.Interval = 1;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);

            this.button1.Dock = DockStyle.Left;
            this.button1.Location = new Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 30);
            this.button1.TabIndex = 1;
            this.button1.Text = " Stop";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);

            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(547, 30);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button1);
            this.Font = new Font("Tahoma", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Text_Proc_Effect";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "لطفا تا پایان پردازش صبر کنید";
            this.Load += new EventHandler(this.Form_Text_Proc_Effect_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The 1 ms interval lets the form finish showing before the export begins on a later tick.
        /// </summary>
        private void Form_Text_Proc_Effect_Load(object sender, EventArgs e)
        {
            timer1.Start();
        }

        public System.Drawing.Imaging.ImageFormat Format;
        private System.Drawing.Point[] LPA;
        private System.Drawing.Point[] LPB;
        private System.Drawing.Point[] LPC;
        private System.Drawing.Point[] LPD;
        private System.Drawing.Point[,] LPD_2D;


        private System.IO.BinaryWriter FileSave;
        private System.IO.MemoryStream ms;
        private Image image;
        private long[] hed;

        /// <summary>
        /// The first tick only moves FrameCount from 0 to 1, and the export runs on the second.
        /// Stopping the timer first matters because DoEvents inside the export would otherwise
        /// deliver new ticks while FrameCount is still 1 and start the export again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (FrameCount == 1)
            {
                timer1.Interval = 5000;
                timer1.Stop();
                if (Mode_Effect == 0) Effect_3Step();
                if (Mode_Effect == 1) Effect_1Step();


                timer1.Stop();
                timer1.Dispose();
                DialogResult = DialogResult.OK;
                this.Close();
            }
            FrameCount++;
        }

        public void Effect_1Step()
        {
            if (IsFileLocked(dir_Save))
            {
                timer1.Stop();
                MessageBox.Show("Error = used another process 1Step");
            }
            else
            {
                // Removing the old file first means a failed export leaves no stale output behind.
                File.Delete(dir_Save);
                FileSave = new BinaryWriter(File.Open(dir_Save, FileMode.Create));
                ms = new MemoryStream();

                FrameMax = 0;
                int NumD = Get_NumD();
                FrameMax = NumD;

                image = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                hed = new long[FrameMax];
                progressBar1.Maximum = FrameMax;
                int Count_Frame = 0;
                for (int I = 0; I < NumD; I++)
                {
                    // Once Break_Process is set, the loop keeps running but skips the remaining
                    // frames, so the frames that were saved are always a leading run.
                    if (!Break_Process)
                    {
                        image.Dispose();
                        image = Get_BitmapD(I);
                        image.Save(ms, Format);

                        // Each entry is the end offset of a frame within the stream. For example,
                        // frames of 1000 and 1200 bytes give 1000 and 2200.
                        hed[I] = ms.Length;
                        progressBar1.Value = I;
                        // DoEvents keeps the progress bar repainting and lets a Stop click be
                        // handled during the loop.
                        System.Windows.Forms.Application.DoEvents();
                        Count_Frame++;
                    }
                }
                // Only the offsets of saved frames are written.
                FrameMax = Count_Frame;
                int ls1 = 0;
                // Five 4-byte zeros reserve the first 20 bytes of the header.
                FileSave.Write(ls1);
                FileSave.Write(ls1);
                FileSave.Write(ls1);
                FileSave.Write(ls1);
                FileSave.Write(ls1);

                // Width and height come from the last image. With zero frames, this is the blank
                // bitmap sized from CadrDisp.
                FileSave.Write(image.Width);
                FileSave.Write(image.Height);
                FileSave.Write(FrameMax);

                // Each offset takes 8 bytes, so two frames give a 48-byte header before the image
                // data.
                for (int I = 0; I < FrameMax; I++)
                    FileSave.Write(hed[I]);

                byte[] I_mas = ms.ToArray();
                FileSave.Write(I_mas);

                FileSave.Close();
            }
        }
    }
}
