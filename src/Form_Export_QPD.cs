/*
 * Exports a project as one binary file of rendered frames. Load opens Prj.ExportDIR, and the
 * progress maximum becomes the summed frame counts of programs 0 to 99. Each timer tick renders
 * one frame of the current program and hands it to Write_Frame. Play_Export builds that frame by
 * drawing part of each active clip's film frame, read through QPFilm_Read, onto bmScreen.
 * Prog_Count and Prj.frame are the shared cursor: frame counts up within a program, and at that
 * program's Prog_FramMax entry the tick moves on to the next program that has frames. The caller
 * fills Prj, MOV and Prog_FramMax before the form loads, and once no programs remain Write_End
 * runs and the form closes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace QP_V4
{
    /// <summary>
    /// Renders each program frame by frame from its clips and appends every frame as raw RGB to
    /// Prj.ExportDIR, after a 512-byte config block. The other exporters derive from it and
    /// write their own layout through Write_Header, Write_Frame and Write_End.
    /// </summary>
    public class Form_Export_QPD : Form
    {
        public Form_Export_QPD()
        {
            InitializeComponent();
        }
        private byte[] ByteDB = new byte[100];
        /// <summary>
        /// One clip placed in a program. It shows on frames strat up to but not including stop, and
        /// its film at dir supplies the images. CadrSource picks the part of each image to use and
        /// CadrDisp says where it lands on the screen. lenth_real is the loop length in film
        /// frames.
        /// </summary>
        public struct Mo
        {
            public string Mode;
            public string BaseDir;
            public Rectangle CadrDisp;
            public Rectangle CadrSource;
            public string Name;
            public string dir;
            public int strat;
            public int stop;
            public int lenth;
            public int lenth_real;
        }

        /// <summary>
        /// Project settings filled in by the caller; this form reads only ExportDIR, width, height
        /// and frame, and sets Prog.
        /// </summary>
        public struct project
        {
            public string ExportDIR;

            public string name;
            public string dir;
            public int width;
            public int height;
            public int frameMax;
            public int frame;
            public byte speed;
            public int MainBord;
            public int HUB;
            public int OE;
            public int DATA;
            public int Fead;
            public Rectangle CadrDisp;
            public Bitmap BMCadrDisp;
            public int[] Prog;
            public int MoveIndex;
            public byte Time;
            public byte[] Gama;
            public int Remote;
            public int RemoteReg;
        }
        public project Prj;
        /// <summary>
        /// The 512 header bytes; timer1_Tick fills only the width, height and frame-count bytes,
        /// and every other byte stays zero.
        /// </summary>
        private byte[] ConfigDB = new byte[512];
        // Index 100 stays 0: the search for the next program lands there after program 99.
        public int[] Prog_FramMax = new int[101];
        /// <summary>
        /// Index of the program being exported; it also selects the row of MOV that Play_Export
        /// draws.
        /// </summary>
        private int Prog_Count = 0;
        /// <summary>
        /// Counts ticks, so only the first tick, while it is still zero, writes the header.
        /// </summary>
        private int Save_Count = 0;

        private void Form_Export_QPD_Load(object sender, EventArgs e)
        {
            pictureBox1.Size = new Size(Prj.width, Prj.height);

            Bitmap Map = new Bitmap(Prj.width, Prj.height);
            pictureBox1.Width = Prj.width;
            pictureBox1.Height = Prj.height;
            // Fixa is already 100 here, because field initializers run before Load whatever their
            // order in the class.
            Prj.Prog = new int[Fixa];

            // The writer stays open across ticks and only Write_End closes it.
            FileSaveProj = new BinaryWriter(System.IO.File.Open(Prj.ExportDIR, FileMode.Create));
            progressBar1.Value = 0;
            progressBar1.Maximum = 0;
            // Example: programs with 120, 0 and 80 frames give a maximum of 200, which is also the
            // total frame count later stored in the header.
            for (int i = 0; i < 100; i++)
            {
                progressBar1.Maximum = progressBar1.Maximum + Prog_FramMax[i];

            }
         
            Prj.frame = 0;
            progressBar1.Value = 0;
            timer1.Start();
        }
        public Bitmap bmScreen = new Bitmap(100, 100);
        protected BinaryWriter FileSaveProj;
        private byte[] dat = new byte[196608];
        private int Fixa = 100;

        /// <summary>
        /// Indexed [program, clip slot]; slots are drawn in increasing order, so a later slot
        /// covers an earlier one where they overlap.
        /// </summary>
        public Mo[,] MOV = new Mo[100, 100];
        private Graphics gScreen;
        // False where the caller shows the "file saved" box itself (Form_Export).
        protected bool Report = true;

        /// <summary>Writes the file's header once, before the first frame: here the config block.</summary>
        protected virtual void Write_Header()
        {
            FileSaveProj.Write(ConfigDB);
        }

        /// <summary>Writes one rendered frame, given as R, G, B bytes per pixel, rows top to bottom.</summary>
        protected virtual void Write_Frame(byte[] rgb)
        {
            FileSaveProj.Write(rgb);
        }

        /// <summary>Finishes the file after the last frame and closes it.</summary>
        protected virtual void Write_End()
        {
            FileSaveProj.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Keeps every write appended after the data of earlier ticks.
            FileSaveProj.BaseStream.Seek(0, SeekOrigin.End);
            if (Save_Count == 0)
            {


                // Little-endian 16-bit fields: a width of 320 (0x0140) stores 0x40 in byte 100 and
                // 1 in byte 101.
                ConfigDB[100] = (byte)(bmScreen.Width);
                ConfigDB[101] = (byte)((bmScreen.Width >> 8));

                ConfigDB[110] = (byte)(bmScreen.Height);
                ConfigDB[111] = (byte)((bmScreen.Height >> 8));
                ConfigDB[113] = 0;

                // Only the low 16 bits of the total fit, so a total of 70000 frames stores 4464.
                ConfigDB[200] = (byte)(progressBar1.Maximum);
                ConfigDB[201] = (byte)((progressBar1.Maximum >> 8));

                Write_Header();
            }


            // A program with a count of zero renders nothing here; the counter below still
            // advances, and that skips the program.
            if (Prj.frame < Prog_FramMax[Prog_Count])
            {
                Play_Export(Prj.frame);

                // Three bytes per pixel, rows top to bottom and each row left to right, so a
                // 320×240 frame takes 230400 bytes.
                ByteDB = new byte[bmScreen.Width * bmScreen.Height * 3];

                pictureBox1.Image = bmScreen;


                int k = 0;
                for (int i = 0; i < bmScreen.Height; i++)
                {

                    for (int j = 0; j < bmScreen.Width; j++)
                    {

                        ByteDB[k] = bmScreen.GetPixel(j, i).R;   //R

                        k++;
                        ByteDB[k] = bmScreen.GetPixel(j, i).G;   //G

                        k++;
                        ByteDB[k] = bmScreen.GetPixel(j, i).B;   //B
                        k++;
                    }
                }

           
                Write_Frame(ByteDB);
                progressBar1.Increment(1);
            }
            // Advances even when no frame was rendered, which is how a zero-length program is
            // passed over.
            Prj.frame++;
            Save_Count++;


            bool breaker = false;
            // Moves to the next program with a nonzero frame count; an empty index 99 or the end
            // of program 99 ends the export.
            if (Prj.frame >= Prog_FramMax[Prog_Count])
            {


                Prog_Count++;

                while (Prog_FramMax[Prog_Count] == 0)
                {
                    if (Prog_Count >= 99)
                    {
                        timer1.Stop();
                        Write_End();
                        Prj.frame = 0;

                        // The reported size is in megabytes of 1048576 bytes, rounded to two
                        // places.
                        FileInfo fi = new FileInfo(Prj.ExportDIR);
                        double t = fi.Length;
                        double d = 1048576;
                        double DIR_Size = t / d;

                        if (Report)
                        {
                            MessageBox.Show("فایل ذخیره شد" + Environment.NewLine + Math.Round(DIR_Size, 2).ToString() + " MB =حجم فایل " + Environment.NewLine + "تعداد فریم = " + progressBar1.Maximum.ToString());
                        }


                        breaker = true;
                        break;
                    }
                    Prog_Count++;
                }
                // Restarts the frame counter for the newly chosen program, so Play_Export makes a
                // new bmScreen at its frame 0.
                if (Prog_FramMax[Prog_Count] != 0)
                {
                    Prj.frame = 0;
                }
                if (breaker)
                {
                    timer1.Stop();
                    timer1.Dispose();
                    Close();
                }
            }

        }

        private void Play_Export(int Frame) //موجود در یک عدد مشخص QP و ست کردن فریمها در تابع ویرایشگر فریم جاری پروژه پلی 
        {
            // Any exception, such as a lenth_real of 0 or an unreadable film, ends drawing for
            // this frame; the tick still writes the frame with whatever clips were drawn so far.
            try
            {
                // A new bitmap at each program's frame 0 sizes the screen to the project; later
                // frames reuse it and are cleared to black first.
                if (Frame == 0)
                {
                    bmScreen = new Bitmap(Prj.width, Prj.height);

                }
                gScreen = Graphics.FromImage(bmScreen);

                gScreen.Clear(Color.Black);
                for (int Index = 0; Index < Fixa; Index++)
                {
                    if (Prj.frame >= MOV[Prog_Count, Index].strat && Prj.frame < MOV[Prog_Count, Index].stop)
                    {
                   
                        // Example: with strat 10 and lenth_real 25, frame 40 reads film frame (40
                        // - 10) % 25 = 5, so the clip loops for as long as it shows.
                        using (Image img = QPFilm_Read(MOV[Prog_Count, Index].dir, ((Frame - MOV[Prog_Count, Index].strat) % MOV[Prog_Count, Index].lenth_real)))
                        using (Bitmap Map = new Bitmap(img))
                        {
                            gScreen.DrawImage(Map, MOV[Prog_Count, Index].CadrDisp, MOV[Prog_Count, Index].CadrSource, GraphicsUnit.Pixel);
                        }
                    
                    }

                }
            }
            catch
            {
            }
            finally
            {
                // Runs whether or not drawing failed, so each frame's Graphics is released.
                gScreen?.Dispose();
            }
        }

        /// <summary>
        /// Reads frame f of a film file. After five ints come the width, height and frame count at
        /// bytes 20, 24 and 28. From byte 32 there is one Int64 per frame, holding the end offset
        /// of that frame's data within the data block that follows the table.
        /// </summary>
        public static Image QPFilm_Read(string dir, int f)
        {
            using BinaryReader BIN = new BinaryReader(System.IO.File.Open(dir, FileMode.Open));

            int MinX = 0;
            MinX = BIN.ReadInt32(); //4
            MinX = BIN.ReadInt32();
            MinX = BIN.ReadInt32();
            MinX = BIN.ReadInt32();
            MinX = BIN.ReadInt32();

            int Wi = BIN.ReadInt32();//24
            int Hi = BIN.ReadInt32();//28
            int MaxFrame = BIN.ReadInt32();//32


            long hed1 = 0;

            if (f != 0)
            {
                // Frame f starts where frame f-1 ends, and frame 0 starts at offset 0.
                BIN.BaseStream.Seek((f - 1) * 8 + 32, SeekOrigin.Begin);
                hed1 = BIN.ReadInt64();
            }

            BIN.BaseStream.Seek((f) * 8 + 32, SeekOrigin.Begin);
            long hed2 = BIN.ReadInt64();



            // Example: with 3 frames and table entries 100, 250 and 400, frame 1 starts at 32 + 24
            // + 100 = 156 and is 150 bytes long.
            BIN.BaseStream.Seek(MaxFrame * 8 + 32 + hed1, SeekOrigin.Begin);

            byte[] bm = BIN.ReadBytes((int)(hed2 - hed1));
            MemoryStream MMM = new MemoryStream(bm);
            // The frame's bytes hold an encoded image, which Image.FromStream decodes.
            Image image = Image.FromStream(MMM);
            BIN.Close();
            return image;
        }

        private Timer timer1;
        protected ProgressBar progressBar1;
        private PictureBox pictureBox1;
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
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 5;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(-2, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(715, 30);
            this.progressBar1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(719, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 30);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // Form_Export_QPD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 30);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.progressBar1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "Form_Export_QPD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form_Export_QPD";
            this.Load += new System.EventHandler(this.Form_Export_QPD_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

    }

}
