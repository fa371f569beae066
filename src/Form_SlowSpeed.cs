/*
 * Rewrites a film file so that each kept frame repeats SlowSpeed_New + 1 times. A single timer
 * tick reads the film's stored speed and keeps every (old speed + 1)-th frame of the first
 * MaxFrame. It saves each kept frame that many times, in Format, into one memory stream, then
 * writes the file at dir_Save. The written layout is the one QPFilm_Read decodes: four zero ints,
 * the new speed, width, height and frame count, then one cumulative end offset per output frame,
 * then the image data. The caller sets dir_Read, dir_Save, MaxFrame, SlowSpeed_New and Format
 * before the form loads.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace QP_V4
{
    public class Form_SlowSpeed : Form
    {
        public Form_SlowSpeed()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Number of source frames scanned, counted from frame 0.
        /// </summary>
        public int MaxFrame = 1000;
        public int SlowSpeed_New = 0;
        public int SlowSpeed_OLD = 0;
        public bool MonoColor = false;
        public string dir_Save = "";
        public string dir_Read = "";
        BinaryWriter FileSave;

        Image image = new Bitmap(100, 100);
        Bitmap bmn = new Bitmap(100, 100);
        MemoryStream ms;
        private void Form_SlowSpeed_Load(object sender, EventArgs e)
        {
            FileSave = new BinaryWriter(System.IO.File.Open(dir_Save, FileMode.Create));
            ms = new MemoryStream();
            timer1.Start();
        }
        private int CountFrame = 0;
        public long[] hed;

        public ImageFormat Format;
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stops the timer first, so the whole conversion runs in this one tick.
            timer1.Stop();
            SlowSpeed_OLD = QPFilm_Info_SlowSpeed(dir_Read);//پر سرعت های موجود در فیلم متضا
            // Example: MaxFrame 1000 and SlowSpeed_OLD 1 give AA 500 kept frames; SlowSpeed_New 3
            // gives BB 4, so hed holds 2000 entries. A last, shorter run counts too: 1000 frames
            // at SlowSpeed_OLD 2 keep 334.
            int AA = (MaxFrame + SlowSpeed_OLD) / (SlowSpeed_OLD + 1); //حداکثر فرم جدید
            int BB = SlowSpeed_New + 1;


            // Equal speeds take this branch too, so the film is written again as it was.
            if (SlowSpeed_New >= SlowSpeed_OLD)
            {
                hed = new long[AA * BB];
                CountFrame = 0;
                progressBar1.Maximum = AA * BB;
                progressBar1.Value = 0;
                CountFrame = 0;
                // Takes source frames 0, old+1, 2·(old+1) and so on; with an old speed of 1 that
                // is 0, 2, 4 up to 998.
                for (int i = 0; i < MaxFrame; i = i + (SlowSpeed_OLD + 1))
                {
                   
                     bmn = new Bitmap(QPFilm_Read(dir_Read, i));
                    image = (Image) bmn;
                  
                        // Each copy is saved again rather than reused, so hed gets one entry per
                        // output frame.
                        for (int k = 0; k < BB; k++)
                        {

                            image.Save(ms, Format);
                            // After a save, ms.Length is the end offset of that copy within the
                            // data block, which is the value QPFilm_Read's table expects.
                            hed[CountFrame] = ms.Length;
                            CountFrame++;


                        progressBar1.Increment(1);
                        }
                    
                    progressBar1.Value = CountFrame;
                }
                int SIMO = 0;

                FileSave.Write(SIMO);
                FileSave.Write(SIMO);
                FileSave.Write(SIMO);
                FileSave.Write(SIMO);

                // The new speed goes in the fifth int, the one QPFilm_Info_SlowSpeed returns.
                FileSave.Write(SlowSpeed_New);
                // The width and height written are those of the last kept frame.
                FileSave.Write(image.Width);
                FileSave.Write(image.Height);
                FileSave.Write(hed.Length);

                for (int i = 0; i < hed.Length; i++)
                {
                    FileSave.Write(hed[i]);
                }

                byte[] DVDRip_Byte = ms.ToArray();  
                FileSave.Write(DVDRip_Byte);
                FileSave.Close();
            }
            // Runs when the new speed is below the old one, with the same steps and layout as the
            // branch above; kept frames still repeat SlowSpeed_New + 1 times.
            if (SlowSpeed_New < SlowSpeed_OLD)
            {
                hed = new long[AA * BB];
                CountFrame = 0;
                progressBar1.Maximum = AA * BB;
                progressBar1.Value = 0;
                CountFrame = 0;
                for (int i = 0; i < MaxFrame; i = i + (SlowSpeed_OLD + 1))
                {
                    
                    bmn = new Bitmap(QPFilm_Read(dir_Read, i));
                    image = (Image)bmn;
                        for (int k = 0; k < BB; k++)
                        {

                            image.Save(ms, Format);
                            hed[CountFrame] = ms.Length;
                            CountFrame++;
                        progressBar1.Increment(1);
                        }
                  
                    progressBar1.Value = CountFrame;
                }
                int SIMO = 0;

                FileSave.Write(SIMO);
                FileSave.Write(SIMO);
                FileSave.Write(SIMO);
                FileSave.Write(SIMO);

                FileSave.Write(SlowSpeed_New);
                FileSave.Write(image.Width);
                FileSave.Write(image.Height);
                FileSave.Write(hed.Length);

                for (int i = 0; i < hed.Length; i++)
                {
                    FileSave.Write(hed[i]);
                }
                byte[] DVDRip_Byte = ms.ToArray();
                FileSave.Write(DVDRip_Byte);
                FileSave.Close();
            }

            // The form closes as soon as the file is written.
            Close();
        }



         
        /// <summary>
        /// Uses the same layout as QPFilm_Read in Form_Export_QPD, but a missing file or any read
        /// error returns a blank 10×10 bitmap instead of throwing.
        /// </summary>
        public Image QPFilm_Read(string dir, int f)
        {
            Image image = new Bitmap(10, 10);
            if (File.Exists(dir))
            {
                BinaryReader BIN = null;
                try
                {
                    BIN = new BinaryReader(System.IO.File.Open(dir, FileMode.Open));
                    int ii = 0;
                    ii = BIN.ReadInt32();//4
                    ii = BIN.ReadInt32();//8
                    ii = BIN.ReadInt32();//12
                    ii = BIN.ReadInt32();//16
                    ii = BIN.ReadInt32();//20
                    int Wi = BIN.ReadInt32();//24
                    int Hi = BIN.ReadInt32();//28
                    int MaxFrame = BIN.ReadInt32();//32
                    long hed1 = 0;

                    if (f != 0)
                    {
                        BIN.BaseStream.Seek((f - 1) * 8 + 32, SeekOrigin.Begin);
                        hed1 = BIN.ReadInt64();
                    }

                    BIN.BaseStream.Seek((f) * 8 + 32, SeekOrigin.Begin);
                    long hed2 = BIN.ReadInt64();



                    BIN.BaseStream.Seek(MaxFrame * 8 + 32 + hed1, SeekOrigin.Begin);

                    byte[] bm = BIN.ReadBytes((int)(hed2 - hed1));
                    System.IO.MemoryStream MMM = new System.IO.MemoryStream(bm);
                    image = Image.FromStream(MMM);

                    BIN.Close();

                }
                catch (Exception)
                {
                }
            }
           

            return image;
        }
        /// <summary>
        /// Returns the fifth header int, bytes 16 to 19, which is the film's repeat count. It
        /// returns 0 if the file is missing or cannot be read, and with 0 the tick keeps every
        /// frame.
        /// </summary>
        public int QPFilm_Info_SlowSpeed(string dir)
        {
            int MinX = 0;
            int light = 0;
            if (File.Exists(dir))
            {

                BinaryReader BIN = null;

                try
                {
                    BIN = new BinaryReader(System.IO.File.Open(dir, FileMode.Open));
                    MinX = BIN.ReadInt32();//4
                    MinX = BIN.ReadInt32();//8
                    MinX = BIN.ReadInt32();//12
                    MinX = BIN.ReadInt32();//16
                    light = BIN.ReadInt32();//20
                    MinX = BIN.ReadInt32();//24
                    MinX = BIN.ReadInt32();//28
                    MinX = BIN.ReadInt32();//32
                    BIN.Close();

                }
                catch (Exception)
                {
                }
            }
            return light;
        }

        private ProgressBar progressBar1;
        private Timer timer1;
        private System.ComponentModel.IContainer components = null;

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
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(1, 1);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(677, 17);
            this.progressBar1.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Interval = 5;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form_SlowSpeed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 18);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Name = "Form_SlowSpeed";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form_SlowSpeed";
            this.Load += new System.EventHandler(this.Form_SlowSpeed_Load);
            this.ResumeLayout(false);
        }
    }
}
