/*
 * Renders a sequence of effect frames into one binary file at dir_Save. On its second timer tick
 * the form runs either a single-phase pass or a five-phase pass, depending on Mode_Effect, and
 * then closes. Each frame bitmap is encoded with Format into a shared MemoryStream while hed
 * records where each frame ends. After rendering, a header, the offset table and all frame bytes
 * are written. Get_NumA turns CadrDisp size, the effect code and a divisor into a frame count, and
 * for some codes it also fills LPA and b_tmp_A.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;

namespace QP_V4
{   
    public partial class Form_Cadr_Proc_Effect : Form
    {
        /// <summary>
        /// Both effect methods delete and recreate this file. If another handle holds it open,
        /// nothing is written.
        /// </summary>
        public string dir_Save;
        /// <summary>
        /// Source image for effect codes 70–82, read one pixel at a time. It must cover every
        /// coordinate those branches visit, or GetPixel throws.
        /// </summary>
        public Bitmap bm_TXT;

        /// <summary>
        /// Its width and height size the blank starting image and scale most frame counts in
        /// Get_NumA.
        /// </summary>
        public Rectangle CadrDisp;
        private Graphics g_tmp_A;
        private Graphics g_tmp_C;
        private Graphics g_tmp;
        private Graphics g_tmp1;
        /// <summary>
        /// Encoder applied to every frame written into ms. The output file does not record which
        /// format was used.
        /// </summary>
        public ImageFormat Format;
        private Point[] LPA;
        private Point[] LPB;
        private Point[] LPC;
        private Point[] LPD;
        private Point[,] LPD_2D;
        private BinaryWriter FileSave;
        private MemoryStream ms;
        private Image image;

        /// <summary>
        /// hed[i] is ms.Length just after frame i was appended, so it is the end offset of frame i
        /// in the data block. Frame i starts at hed[i-1], or at 0 for the first frame.
        /// </summary>
        private long[] hed;
        private ProgressBar progressBar1;
        private Button button1;
        private Timer timer1;

        private QP_3D.Rotate QP_Rotat = new QP_3D.Rotate();
        /// <summary>
        /// Checked before every frame. Once it is true, the remaining frames are skipped and
        /// FrameMax shrinks to the number actually encoded.
        /// </summary>
        private bool Break_Process = false;
        public bool Fead_Lock = false;

        /// <summary>
        /// Placeholder bitmaps. For codes 70–78, Get_NumA replaces b_tmp_A with a bitmap sized from
        /// bm_TXT.
        /// </summary>
        private Bitmap b_tmp_A = new Bitmap(100, 100);
        private Bitmap b_tmp_C = new Bitmap(100, 100);
        private Bitmap b_tmp = new Bitmap(100, 100);
        private Bitmap b_tmp1 = new Bitmap(100, 100);
        
        public int FrameMax = 0;
        /// <summary>
        /// Counts timer ticks. Rendering happens only on the tick that sees 1.
        /// </summary>
        private int FrameCount = 0;
        public int Mode_3D = 0;
        /// <summary>
        /// 0 runs Effect_3Step and 1 runs Effect_1Step. Any other value renders nothing, yet the
        /// form still closes with OK.
        /// </summary>
        public int Mode_Effect = 0;
	    
        public int Code_EffA = 0;
        public int Code_EffB = 0;
        public int Code_EffC = 0;
        public int Code_EffD = 0;
        /// <summary>
        /// Hold lengths in units of 10 frames; Stop_A = 3 gives 30 frames.
        /// </summary>
        public int Stop_A = 0;
        public int Stop_B = 0;
        /// <summary>
        /// Divisors that turn a span into a frame count, so a larger value gives fewer frames.
        /// Gam_A must be nonzero whenever Code_EffA selects a branch that divides by it.
        /// </summary>
        public int Gam_A = 0;
        public int Gam_B = 0;
        public int Gam_C = 0;
        public int Gam_D = 0;
        public int Repeat_B = 0;
        private Point OffsetLoc = new Point(0, 0);
        private IContainer components = null;

        public Form_Cadr_Proc_Effect()
        {
            InitializeComponent();
            
        }
        private void Form_Cadr_Proc_Effect_Load(object sender, EventArgs e)
        {
            this.timer1.Start();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            
            // The first tick sees 0 and only increments. The second tick does the work, so the
            // form and its progress bar are already on screen before the blocking render begins.
            if (FrameCount == 1)
            {
                this.timer1.Interval = 5000;
                this.timer1.Stop();
                if (Mode_Effect == 0){ this.Effect_3Step(); }
                if (Mode_Effect == 1){ this.Effect_1Step(); }
                this.timer1.Stop();
                this.timer1.Dispose();
                // OK is set even when the effect method found the file locked and wrote nothing.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            FrameCount++;
        }
        public void Effect_1Step()
        {
            // When the file is locked, only a message is shown and no file is produced.
            if (this.IsFileLocked(dir_Save))
            {
                this.timer1.Stop();
                MessageBox.Show("Error = used another process 1Step");
                
            }
            else
            {
                File.Delete(dir_Save);
            
            FileSave= new  BinaryWriter(File.Open(dir_Save, FileMode.Create));
            ms = new MemoryStream();
            FrameMax = 0;
            int B_FrameMaxA = Get_NumD();
            FrameMax = B_FrameMaxA;
            // The blank image keeps image.Width and image.Height valid when there are zero frames.
            // In that case the header records the CadrDisp size.
            image = new Bitmap(CadrDisp.Width,CadrDisp.Height);
            hed = new long[FrameMax];
            this.progressBar1.Maximum = FrameMax;
            int CountX = 0;

            for (int x = 0; x < B_FrameMaxA; x++)
            {
                if (Break_Process == false)
                {
                    image = Get_BitmapD(x);
                    image.Save(ms, Format);
                    // Frames are concatenated in one stream, so each entry is cumulative. For
                    // example, frames of 1000, 1200 and 900 bytes give 1000, 2200 and 3100.
                    hed[x] = ms.Length;
                    progressBar1.Value = x;
                    // Pumps window messages so the progress bar repaints during the long loop.
                    Application.DoEvents();
                    CountX++;
                }
            }
            FrameMax = CountX;
            int B = 0;
            // Layout: five zero Int32 values, then width, height and frame count as Int32, then
            // one Int64 end offset per frame, then the frame bytes. With 3 frames, the header is
            // 32 bytes, the table adds 24, and frame data starts at byte 56.
            FileSave.Write(B);
            FileSave.Write(B);
            FileSave.Write(B);
            FileSave.Write(B);
            FileSave.Write(B);
            // Width and height come from the last encoded frame, not from CadrDisp.
            FileSave.Write(image.Width);
            FileSave.Write(image.Height);
            FileSave.Write(FrameMax);
            for (int x = 0; x < FrameMax; x++)
            {
                FileSave.Write(hed[x]);
            }
            byte[] B_File = ms.ToArray();
            FileSave.Write(B_File);
            FileSave.Close();
            }
        }
        /// <summary>
        /// Renders five consecutive ranges in one file: effect A, a hold of A, effect B repeated, a
        /// hold of B, then effect C. Each range continues the global index x so hed stays in frame
        /// order.
        /// </summary>
        public void Effect_3Step()
        {

            if (this.IsFileLocked(dir_Save))
            {
                this.timer1.Stop();
                MessageBox.Show("Error = Form_Text_Proc_Effect--Effect_3Step");
            }
            else
            {
                File.Delete(dir_Save);

                FileSave = new BinaryWriter(File.Open(dir_Save, FileMode.Create));
                ms = new MemoryStream();
                FrameMax = 0;
                // Example: Get_NumA = 20, Stop_A = 2, Get_NumB = 10, Repeat_B = 3, Stop_B = 1,
                // Get_NumC = 15. The ranges are 0–19, 20–39, 40–69, 70–79 and 80–94, for 95 frames
                // in all.
                int B_FrameMaxA = Get_NumA();
                int B_FrameMaxB1 = Stop_A * 10;

                // Get_NumB is called again below for the modulo. If it returns 0, this range is
                // empty and the modulo never runs.
                int B_FrameMaxB2 = Get_NumB() * Repeat_B;
                int B_FrameMaxB3 = Stop_B * 10;
                int B_FrameMaxB4 = Get_NumB();
                int B_FrameMaxC = Get_NumC();

                FrameMax = B_FrameMaxA + B_FrameMaxB1 + B_FrameMaxB3 + B_FrameMaxC+ B_FrameMaxB2;

                image = new Bitmap(CadrDisp.Width, CadrDisp.Height);

                hed = new long[FrameMax];
                this.progressBar1.Maximum = FrameMax;
                int StartPos = 0;
                int EndPos = B_FrameMaxA;
                int CountX = 0;

                for (int x = StartPos; x < EndPos; x++)
                {
                    if (Break_Process == false)
                    {
                        image = Get_BitmapA(x);
                        image.Save(ms, Format);
                        hed[x] = ms.Length;
                        progressBar1.Value = x;
                        Application.DoEvents();
                        CountX++;
                    }
                }
                StartPos = B_FrameMaxA;
                EndPos = B_FrameMaxA + B_FrameMaxB1;
                // Changed only after all counts were computed, so the A hold keeps its Stop_A
                // length. Its frames are drawn by Get_BitmapA under code 1, with indices
                // restarting at 0.
                Code_EffA = 1;
                for (int x = StartPos; x < EndPos; x++)
                {
                    if (Break_Process == false)
                    {
                        image = Get_BitmapA(x - StartPos);
                        image.Save(ms, Format);
                        hed[x] = ms.Length;
                        progressBar1.Value = x;
                        Application.DoEvents();
                        CountX++;
                    }
                }
                StartPos = B_FrameMaxA + B_FrameMaxB1;
                EndPos = B_FrameMaxA + B_FrameMaxB1 + B_FrameMaxB2;
                for (int x = StartPos; x < EndPos; x++)
                {
                    if (Break_Process == false)
                    {
                        // Cycles through B's frames. With Get_NumB = 10 and Repeat_B = 3, Xq runs
                        // 0..9 three times.
                        int Xq = ((x - (StartPos)) % (B_FrameMaxB4));
                        image = Get_BitmapB(Xq);
                        image.Save(ms, Format);
                        hed[x] = ms.Length;
                        progressBar1.Value = x;
                        Application.DoEvents();
                        CountX++;
                    }
                }
                // As with Code_EffA above, the B hold is drawn under code 1 with indices from 0.
                Code_EffB = 1;
                StartPos = B_FrameMaxA + B_FrameMaxB1 + B_FrameMaxB2;
                EndPos = B_FrameMaxA + B_FrameMaxB1 + B_FrameMaxB2 + B_FrameMaxB3;
                for (int x = StartPos; x < EndPos; x++)
                {
                    if (Break_Process == false)
                    {
                        image = Get_BitmapB(x - StartPos);
                        image.Save(ms, Format);
                        hed[x] = ms.Length;
                        progressBar1.Value = x;
                        Application.DoEvents();
                        CountX++;
                    }
                }
                StartPos = B_FrameMaxA + B_FrameMaxB1 + B_FrameMaxB2 + B_FrameMaxB3;
                EndPos = B_FrameMaxA + B_FrameMaxB1 + B_FrameMaxB2 + B_FrameMaxB3 + B_FrameMaxC;
                for (int x = StartPos; x < EndPos; x++)
                {
                    if (Break_Process == false)
                    {
                        image = Get_BitmapC(x - StartPos);
                        image.Save(ms, Format);
                        hed[x] = ms.Length;
                        progressBar1.Value = x;
                        Application.DoEvents();
                        CountX++;
                    }
                }
                // CountX equals the sum of all range lengths unless Break_Process skipped frames.
                FrameMax = CountX;
                int B = 0;
                FileSave.Write(B);
                FileSave.Write(B);
                FileSave.Write(B);
                FileSave.Write(B);
                FileSave.Write(B);
                FileSave.Write(image.Width);
                FileSave.Write(image.Height);
                FileSave.Write(FrameMax);
                for (int x = 0; x < FrameMax; x++)
                {
                    FileSave.Write(hed[x]);
                }
                byte[] B_File = ms.ToArray();
                FileSave.Write(B_File);
                FileSave.Close();
            }
        }

        /// <summary>
        /// Returns true only when an exclusive read-write open throws IOException. Any other
        /// exception reaches the caller.
        /// </summary>
        public bool IsFileLocked(string filename)
        {
            bool locked = false;
            try
            {
                // OpenOrCreate creates an empty file if none exists, so this check itself leaves a
                // file behind. FileShare.None makes the open fail if any other handle is open.
                FileStream fs =
                    File.Open(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                fs.Close();
            }
            catch (IOException)
            {
                locked = true;
            }
            return locked;
        }

        /// <summary>
        /// Maps Code_EffA to a frame count using integer division by Gam_A. Codes that match no
        /// branch return 0, giving an empty phase. Several branches also set LPA, and the text
        /// branches build b_tmp_A.
        /// </summary>
        public int Get_NumA()
        {
            int Num = 0;
            if (Code_EffA == 0) { Num = 0; }
            // Integer division truncates. For example, a width of 640 with Gam_A = 3 gives 213
            // frames for code 2.
            if (Code_EffA == 1) { Num = 100 / Gam_A; }
            if (Code_EffA == 2) { Num = CadrDisp.Width / Gam_A; }
            if (Code_EffA == 3) { Num = CadrDisp.Width / Gam_A; }
            if (Code_EffA == 4) { Num = CadrDisp.Height / Gam_A; }
            if (Code_EffA == 5) { Num = CadrDisp.Height / Gam_A; }
            if (Code_EffA == 6) { Num = CadrDisp.Width / Gam_A; }
            if (Code_EffA == 7) { Num = CadrDisp.Width / Gam_A; }
            if (Code_EffA == 8) { Num = CadrDisp.Height / Gam_A; }
            if (Code_EffA == 9) { Num = CadrDisp.Height / Gam_A; }
            if (Code_EffA == 10) { Num = CadrDisp.Width / 2 / Gam_A; }
            if (Code_EffA == 11) { Num = CadrDisp.Height / 2 / Gam_A; }
            if (Code_EffA == 12) { Num = CadrDisp.Width / 2 / Gam_A; }
            if (Code_EffA == 13) { Num = CadrDisp.Height / 2 / Gam_A; }
            if (Code_EffA == 14) { Num = 32 / Gam_A; }
            if (Code_EffA == 15) { Num = 16 / Gam_A; }
            if (Code_EffA == 16) { Num = CadrDisp.Width / Gam_A; }
            if (Code_EffA == 17) { Num = CadrDisp.Width / Gam_A; }
            if (Code_EffA == 18) { Num = CadrDisp.Height / Gam_A; }
            if (Code_EffA == 19) { Num = CadrDisp.Height / Gam_A; }
            if (Code_EffA == 20) { Num = CadrDisp.Width / 2 / Gam_A; }
            if (Code_EffA == 21) { Num = CadrDisp.Height / 2 / Gam_A; }
            if (Code_EffA == 22) { Num = CadrDisp.Width / Gam_A; }
            if (Code_EffA == 23) { Num = CadrDisp.Width / Gam_A; }
            if (Code_EffA == 24) { Num = CadrDisp.Height / Gam_A; }
            if (Code_EffA == 25) { Num = CadrDisp.Height / Gam_A; }
            if (Code_EffA == 26) { Num = CadrDisp.Width / 2 / Gam_A; }
            if (Code_EffA == 27) { Num = CadrDisp.Height / 2 / Gam_A; }
            if (Code_EffA == 28) { Num = CadrDisp.Height / 2 / Gam_A; }
            if (Code_EffA == 29) { Num = CadrDisp.Height / 2 / Gam_A; }
            // Besides the count, LPA is filled with the point array returned by F_SinDamped. The
            // codes below do the same with F_Sin and F_Spiral.
            if (Code_EffA == 30 || Code_EffA == 31) { Num = CadrDisp.Width / Gam_A; LPA = F_SinDamped(CadrDisp.Width, 20, CadrDisp.Height * 2); }
            if (Code_EffA == 32 || Code_EffA == 33) { Num = CadrDisp.Height / Gam_A; LPA = F_SinDamped(CadrDisp.Height, 20, CadrDisp.Height * 2); }
            if (Code_EffA == 34) { Num = (4*16) / Gam_A; }
            // Width is truncated to a multiple of 8 before dividing. For a width of 650: 650/16 =
            // 40, times 8 is 320, so Gam_A = 4 gives 80.
            if (Code_EffA == 35) { Num = (CadrDisp.Width / 16 * 8) / Gam_A; }
            if (Code_EffA == 36) { Num = (CadrDisp.Width / 16 * 8) / Gam_A; }
            if (Code_EffA == 37) { Num = (CadrDisp.Height / 8 * 8) / Gam_A; }
            if (Code_EffA == 38) { Num = (CadrDisp.Height / 8 * 8) / Gam_A; }
            if (Code_EffA == 39 || Code_EffA == 40) { Num = CadrDisp.Width / Gam_A; LPA = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 4); }
            if (Code_EffA == 41 || Code_EffA == 42) { Num = CadrDisp.Height / Gam_A; LPA = F_Sin(CadrDisp.Height, 8, CadrDisp.Height / 4); }
            if (Code_EffA == 43 || Code_EffA == 44) { Num = CadrDisp.Width / Gam_A; LPA = F_Sin(CadrDisp.Width, 4, CadrDisp.Height / 4); }
            if (Code_EffA == 45 || Code_EffA == 46) { Num = CadrDisp.Height / Gam_A; LPA = F_Sin(CadrDisp.Height, 4, CadrDisp.Height / 4); }
            if (Code_EffA == 47 || Code_EffA == 48) { Num = CadrDisp.Width / Gam_A; LPA = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 16); }
            if (Code_EffA == 49 || Code_EffA == 50) { Num = CadrDisp.Height / Gam_A; LPA = F_Sin(CadrDisp.Height, 8, CadrDisp.Height / 16); }
            if (Code_EffA == 51 || Code_EffA == 52) { Num = CadrDisp.Width / Gam_A; LPA = F_Sin(CadrDisp.Width, 4, CadrDisp.Height / 8); }
            if (Code_EffA == 53 || Code_EffA == 54) { Num = CadrDisp.Height / Gam_A; LPA = F_Sin(CadrDisp.Height, 4, CadrDisp.Height / 8); }
            if (Code_EffA == 55) { LPA = F_Spiral(CadrDisp.Width, CadrDisp.Height); Num = LPA.Length / Gam_A; }
            if (Code_EffA == 56) { LPA = F_Spiral(CadrDisp.Width, CadrDisp.Height); Num = LPA.Length / Gam_A; }
            if (Code_EffA == 57) { LPA = F_Spiral(CadrDisp.Width, CadrDisp.Height); Num = LPA.Length / Gam_A; }
            if (Code_EffA == 58 || Code_EffA == 59 || Code_EffA == 60) { Num = 32 / Gam_A; }
            if (Code_EffA == 61) { Num = CadrDisp.Width / Gam_A / 2; }
            if (Code_EffA == 62) { Num = CadrDisp.Height / Gam_A / 2; }
            // Divides twice. With Gam_A = 4: 255/4 = 63, then 63/4 = 15.
            if (Code_EffA == 63) { Num = 255 / Gam_A / 4; }
            // LPA's length depends on Num. For a height of 480 with Gam_A = 4, Num is 60, so LPA
            // has 6 points. If Num comes out 0, the array size throws DivideByZeroException.
            if (Code_EffA == 64 || Code_EffA == 65) { Num = CadrDisp.Height / 2 / Gam_A; LPA = new Point[360 / Num]; }

            if (Code_EffA == 66) { Num = CadrDisp.Width / Gam_A; }
            if (Code_EffA == 67) { Num = CadrDisp.Height / Gam_A; }
            if (Code_EffA == 68) { Num = CadrDisp.Width / Gam_A; }
            if (Code_EffA == 69) { Num = CadrDisp.Height / Gam_A; }
            if (Code_EffA == 70)//Текст
            {
                Num = 48 / Gam_A;
                b_tmp_A = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                Color C = Color.Black;
                // x runs from CadrDisp.X up to, but not including, CadrDisp.Width, and y likewise.
                // A pixel with any channel above 30 becomes black and the rest become white.
                // Pixels outside the range keep the new bitmap's initial value.
                for (int x = CadrDisp.X; x < CadrDisp.Width; x++)
                {
                    for (int y = CadrDisp.Y; y < CadrDisp.Height; y++)
                    {
                        C = bm_TXT.GetPixel(x, y);
                        if (C.B > 30 || C.R > 30 || C.G > 30)
                        {
                            b_tmp_A.SetPixel(x, y, Color.Black);
                        }
                        else
                        {
                            b_tmp_A.SetPixel(x, y, Color.White);
                        }
                    }
                }
            }
            if (Code_EffA == 71 || Code_EffA == 72 || Code_EffA == 73 || Code_EffA == 74)//Текст 8*8
            {
                // XF1 is indexed by column mod 8 and gives a row offset of 0–3 inside each 4-row
                // band, which staggers the pixels.
                int[] XF1 ={ 2, 3, 1, 3, 0, 2, 1, 0 };
                Color C = Color.Black;
                LPA = Size_Text();

                // Each text row from LPA[0].Y to LPA[1].Y becomes 4 rows. For example, rows 10–30
                // give a height of 80, and Num = (80 + 30) / Gam_A, which is 55 when Gam_A = 2.
                if (Code_EffA == 71 || Code_EffA == 73) { b_tmp_A = new Bitmap(bm_TXT.Width, (LPA[1].Y - LPA[0].Y) * 4); Num = ((LPA[1].Y - LPA[0].Y) * 4 + LPA[1].Y) / Gam_A; }
                if (Code_EffA == 72 || Code_EffA == 74) { b_tmp_A = new Bitmap(bm_TXT.Width, (LPA[1].Y - LPA[0].Y) * 4 + 4); Num = ((LPA[1].Y - LPA[0].Y) * 4 + 4 + LPA[1].Y) / Gam_A; }

                for (int y = LPA[0].Y; y < LPA[1].Y; y++)
                {
                    for (int x = 0; x < bm_TXT.Width; x++)
                    {
                        C = bm_TXT.GetPixel(x, y);
                        if (C.B > 15 || C.R > 15 || C.G > 15)
                        {
                            // Example: a lit pixel at x = 5, y = 12 with a top of 10 lands on row
                            // (12 − 10) × 4 + XF1[5] = 8 + 2 = 10.
                            b_tmp_A.SetPixel(x, (y - LPA[0].Y) * 4 + XF1[x % 8], Color.White);
                            if (Code_EffA == 72 || Code_EffA == 74)
                            {
                                // These three extra rows reach up to 3 + 3 = 6 rows below the band
                                // start. That is why codes 72 and 74 add 4 rows of height, so the
                                // last band stays in bounds.
                                b_tmp_A.SetPixel(x, (y - LPA[0].Y) * 4 + XF1[x % 8] + 1, Color.White);
                                b_tmp_A.SetPixel(x, (y - LPA[0].Y) * 4 + XF1[x % 8] + 2, Color.White);
                                b_tmp_A.SetPixel(x, (y - LPA[0].Y) * 4 + XF1[x % 8] + 3, Color.White);
                            }
                        }
                    }
                }
            }
            if (Code_EffA == 75 || Code_EffA == 76 || Code_EffA == 77 || Code_EffA == 78)
            {
                int[] XF1 ={ 2, 3, 1, 3, 0, 2, 1, 0 };
                Color C = Color.Black;
                LPA = Size_Text();

                // The same scheme as codes 71–74, transposed: text columns expand by 4 and the
                // offset comes from the row mod 8. The single | gives the same result as || here.
                if (Code_EffA == 75 | Code_EffA == 77) { b_tmp_A = new Bitmap((LPA[1].X - LPA[0].X) * 4, bm_TXT.Height); Num = ((LPA[1].X - LPA[0].X) * 4 + LPA[1].X) / Gam_A; }
                if (Code_EffA == 76 || Code_EffA == 78) { b_tmp_A = new Bitmap((LPA[1].X - LPA[0].X) * 4 + 4, bm_TXT.Height); Num = ((LPA[1].X - LPA[0].X) * 4 + 4 + LPA[1].X) / Gam_A; }
                for (int x = LPA[0].X; x < LPA[1].X; x++)
                {
                    for (int y = 0; y < bm_TXT.Height; y++)
                    {
                        C = bm_TXT.GetPixel(x, y);
                        if (C.B > 15 || C.R > 15 || C.G > 15)
                        {
                            b_tmp_A.SetPixel((x - LPA[0].X) * 4 + XF1[y % 8], y, Color.White);
                            if (Code_EffA == 76 | Code_EffA == 78)
                            {
                                b_tmp_A.SetPixel((x - LPA[0].X) * 4 + XF1[y % 8] + 1, y, Color.White);
                                b_tmp_A.SetPixel((x - LPA[0].X) * 4 + XF1[y % 8] + 2, y, Color.White);
                                b_tmp_A.SetPixel((x - LPA[0].X) * 4 + XF1[y % 8] + 3, y, Color.White);
                            }
                        }
                    }
                }
            }
            // Count is the text width from Size_Text times 4, divided by Gam_A. No bitmap is built
            // for this code.
            if (Code_EffA == 79) { LPA = Size_Text(); Num = ((LPA[1].X - LPA[0].X) * 4) / Gam_A; }
            if (Code_EffA == 80) { LPA = Size_Text(); Num = ((LPA[1].X - LPA[0].X) * 4) / Gam_A; }

            if (Code_EffA == 81) { LPA = Size_Text(); Num = ((LPA[1].Y - LPA[0].Y) * 4) / Gam_A; }
            if (Code_EffA == 82) { LPA = Size_Text(); Num = ((LPA[1].Y - LPA[0].Y) * 4) / Gam_A; }

            // These three codes ignore Gam_A, so their count depends only on the width. For
            // example, a width of 640 gives 40 × 40 = 1600 frames for code 350.
            if (Code_EffA == 350) { Num = (CadrDisp.Width / 16) * 40; }
            if (Code_EffA == 290) { Num = CadrDisp.Width; }
            if (Code_EffA == 300) { Num = CadrDisp.Width; }   
            // The result is 0 for any unlisted code.
            return Num;
        }
    }
}
