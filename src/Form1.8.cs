using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace QP_V4
{
    public partial class Form1 : Form
    {
        // Programs and clip slots per program. Row 99 is the scratch row of PROG_UP and
        // PROG_DOWN.
        const int Fixa = 100;
        // MOV[program, slot]; a null Mode marks a free slot.
        Mo[,] MOV = new Mo[Fixa, Fixa];
        project Prj;
        // The selected program and clip slot; -1 means none.
        int P_Indx = -1;
        int M_Indx = -1;
        // The clip MOV_COPY recorded; -1 means nothing was copied.
        int P_Indx_C = -1;
        int M_Indx_C = -1;
        Mouse_change Mouse;
        // The first clip slot shown in pictureBox2.
        int vs;
        // The program that playback is in.
        int Prog_Count;
        string MouseOverControl = "";
        // One frame at panel size; pictureBox1 shows it at the zoom factor.
        Bitmap bmScreen;

        public Form1()
        {
            InitializeComponent();
            Prj.Prog_Active = new int[Fixa];
            Prj.Prog_FramMax = new int[Fixa];
        }

        /// <summary>
        /// Starts an empty project in a fresh Work folder beside the program, on a 128x64 panel.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            Prj.Dir_Work = Application.StartupPath + "\\Work";
            if (Directory.Exists(Prj.Dir_Work))
            {
                Directory.Delete(Prj.Dir_Work, true);
            }
            Directory.CreateDirectory(Prj.Dir_Work);
            Prj.width = 128;
            Prj.height = 64;
            Prj.CadrDisp = new Rectangle(0, 0, Prj.width, Prj.height);
            Prj.Zoom = 2;
            Prj.Speed = 1;
            toolStripComboBox5.SelectedIndex = Prj.Speed;
            Config_SET();
            Tree();
            Update_pictureBox2();
            Tools_Visable();
        }

        /// <summary>
        /// Draws frame `frame` of program `prog` into bmScreen and shows it in pictureBox1 at the
        /// zoom factor. A clip is drawn while strat &lt;= frame &lt; stop, from its film frame
        /// (frame - strat) % lenth_real, with its CadrSource part put on CadrDisp. With checkBox1
        /// checked the selected clip's area is outlined.
        /// </summary>
        private void Play(int frame, int prog)
        {
            Graphics gr = Graphics.FromImage(bmScreen);
            gr.Clear(Color.Black);
            for (int m = 0; prog >= 0 && m < Fixa; m++)
            {
                if (MOV[prog, m].Mode != null && MOV[prog, m].lenth_real > 0 && frame >= MOV[prog, m].strat && frame < MOV[prog, m].stop)
                {
                    try
                    {
                        using (Image img = Form_Export_QPD.QPFilm_Read(MOV[prog, m].dir, (frame - MOV[prog, m].strat) % MOV[prog, m].lenth_real))
                        {
                            gr.DrawImage(img, MOV[prog, m].CadrDisp, MOV[prog, m].CadrSource, GraphicsUnit.Pixel);
                        }
                    }
                    catch { }
                }
            }
            gr.Dispose();
            int z = Prj.Zoom + 1;
            Bitmap view = new Bitmap(bmScreen.Width * z, bmScreen.Height * z);
            gr = Graphics.FromImage(view);
            gr.InterpolationMode = InterpolationMode.NearestNeighbor;
            gr.PixelOffsetMode = PixelOffsetMode.Half;
            gr.DrawImage(bmScreen, 0, 0, view.Width, view.Height);
            if (checkBox1.Checked && prog == P_Indx)
            {
                gr.DrawRectangle(Pens.Yellow, Prj.CadrDisp.X * z, Prj.CadrDisp.Y * z, Prj.CadrDisp.Width * z - 1, Prj.CadrDisp.Height * z - 1);
            }
            gr.Dispose();
            Form_EditFilm.SetImage(pictureBox1, view);
        }

        /// <summary>
        /// Shows the next frame: through the frames of program Prog_Count, then on to the next
        /// program with frames, back to the first after the last.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Play(Prj.frame, Prog_Count);
            toolStripStatusLabel1.Text = "برنامه" + Prog_Count.ToString() + " : " + Prj.frame.ToString();
            Prj.frame++;
            if (Prj.frame >= Prj.Prog_FramMax[Prog_Count])
            {
                Prj.frame = 0;
                int p = Prog_Count;
                do
                {
                    p = (p + 1) % Fixa;
                } while (Prj.Prog_FramMax[p] == 0 && p != Prog_Count);
                Prog_Count = p;
            }
        }

        /// <summary>
        /// Centres the preview in its panel; a preview larger than the panel starts at its corner.
        /// </summary>
        private void Update_Screen()
        {
            pictureBox1.Location = new Point(Math.Max(0, (panel2.Width - pictureBox1.Width) / 2), Math.Max(0, (panel2.Height - pictureBox1.Height) / 2));
        }

        /// <summary>
        /// Draws the clip list of program P_Indx: a 34 px header, then a 32 px row per slot from vs
        /// on, with the clip's icon, name and a bar from strat to stop on the program's frame scale.
        /// </summary>
        private void Update_pictureBox2()
        {
            Bitmap bm = new Bitmap(pictureBox2.Width, pictureBox2.Height);
            Graphics gr = Graphics.FromImage(bm);
            gr.Clear(Color.White);
            Font font = new Font("tahoma", 8, FontStyle.Regular);
            if (P_Indx >= 0)
            {
                int max = 0;
                for (int m = 0; m < Fixa; m++)
                {
                    max = Math.Max(max, MOV[P_Indx, m].stop);
                }
                gr.DrawString("برنامه" + P_Indx.ToString() + "   " + max.ToString(), font, Brushes.Black, new PointF(5, 10));
                max = Math.Max(1, max);
                for (int r = 0; 34 + r * 32 < bm.Height && vs + r < Fixa; r++)
                {
                    int m = vs + r;
                    if (MOV[P_Indx, m].lenth_real > 0)
                    {
                        int y = 34 + r * 32;
                        if (m == M_Indx)
                        {
                            gr.FillRectangle(Brushes.LightBlue, 0, y, bm.Width, 32);
                        }
                        gr.DrawImage(imageList1.Images[GetImage(MOV[P_Indx, m].Mode)], new Point(5, y + 8));
                        gr.DrawString(MOV[P_Indx, m].Name, font, Brushes.Black, new PointF(25, y + 2));
                        int x0 = 25 + (bm.Width - 30) * MOV[P_Indx, m].strat / max;
                        int x1 = 25 + (bm.Width - 30) * MOV[P_Indx, m].stop / max;
                        gr.FillRectangle(Brushes.SteelBlue, x0, y + 18, Math.Max(1, x1 - x0), 8);
                    }
                }
            }
            gr.Dispose();
            pictureBox2.Image = bm;
        }

        /// <summary>
        /// Sets each program's frame count to the largest stop of its clips and returns the
        /// project's frame total, the sum over all programs.
        /// </summary>
        private int Update_Prog_FramMax()
        {
            int all = 0;
            for (int p = 0; p < Fixa; p++)
            {
                int max = 0;
                for (int m = 0; m < Fixa; m++)
                {
                    if (MOV[p, m].Mode != null && MOV[p, m].stop > max)
                    {
                        max = MOV[p, m].stop;
                    }
                }
                Prj.Prog_FramMax[p] = max;
                all += max;
            }
            return all;
        }

        /// <summary>
        /// Loads a clip's area and start into the numeric fields and makes its area the one the
        /// preview drags. A free slot or a clip index of -1 changes nothing.
        /// </summary>
        private void Update_Rect(int prog, int clip)
        {
            try
            {
                if (MOV[prog, clip].Mode != null)
                {
                    Prj.CadrDisp = MOV[prog, clip].CadrDisp;
                    numericX.Value = Prj.CadrDisp.X;
                    numericY.Value = Prj.CadrDisp.Y;
                    numericWidth.Value = Prj.CadrDisp.Width;
                    numericHeight.Value = Prj.CadrDisp.Height;
                    numericStart.Value = MOV[prog, clip].strat;
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the selected clip, its frames and the project's frame count in the status bar.
        /// </summary>
        private void Update_Tab1(int n)
        {
            if (P_Indx >= 0 && M_Indx >= 0 && MOV[P_Indx, M_Indx].Mode != null)
            {
                toolStripStatusLabel1.Text = MOV[P_Indx, M_Indx].Name + " : " + MOV[P_Indx, M_Indx].strat.ToString() + " - " + MOV[P_Indx, M_Indx].stop.ToString() + " / " + Prj.FramMax.ToString();
            }
        }

        /// <summary>
        /// Returns the film's frame width, height and count, the int32s at bytes 20, 24 and 28 of
        /// a .qpf; zeros when the file is missing or shorter.
        /// </summary>
        public static int[] QPFilm_Info(string dir)
        {
            int[] info = new int[3];
            try
            {
                using (BinaryReader reader = new BinaryReader(File.Open(dir, FileMode.Open, FileAccess.Read)))
                {
                    reader.BaseStream.Seek(20, SeekOrigin.Begin);
                    info[0] = reader.ReadInt32();
                    info[1] = reader.ReadInt32();
                    info[2] = reader.ReadInt32();
                }
            }
            catch
            {
                info = new int[3];
            }
            return info;
        }

        /// <summary>
        /// Writes the frames, encoded with format, as a film at dir in the layout the other film
        /// writers use, with speed 0. The size is the last frame's; the film's folder is made
        /// first. Returns the frame count; with no frames nothing is written.
        /// </summary>
        internal static int QPFilm_Write(string dir, IEnumerable<Bitmap> frames, ImageFormat format)
        {
            MemoryStream ms = new MemoryStream();
            List<long> hed = new List<long>();
            Size size = Size.Empty;
            foreach (Bitmap frame in frames)
            {
                frame.Save(ms, format);
                hed.Add(ms.Length);
                size = frame.Size;
            }
            if (hed.Count > 0)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(dir.Replace('\\', Path.DirectorySeparatorChar)));
                using (BinaryWriter writer = new BinaryWriter(File.Open(dir, FileMode.Create)))
                {
                    QPFilm_Write(writer, 0, size, hed, ms);
                }
            }
            return hed.Count;
        }

        /// <summary>
        /// Writes a film from its encoded frames: four zero int32s, the speed, the frame width,
        /// height and count, the end offset of each frame in images, then images.
        /// </summary>
        internal static void QPFilm_Write(BinaryWriter writer, int speed, Size size, List<long> hed, MemoryStream images)
        {
            foreach (int value in new int[] { 0, 0, 0, 0, speed, size.Width, size.Height, hed.Count })
            {
                writer.Write(value);
            }
            foreach (long end in hed)
            {
                writer.Write(end);
            }
            writer.Write(images.ToArray());
        }

        /// <summary>
        /// Applies the panel size: the area fields' ranges, a new frame buffer and the zoomed
        /// preview.
        /// </summary>
        private void Config_SET()
        {
            numericX.Maximum = Prj.width;
            numericWidth.Maximum = Prj.width;
            numericY.Maximum = Prj.height;
            numericHeight.Maximum = Prj.height;
            bmScreen = new Bitmap(Prj.width, Prj.height);
            Update_Rect(P_Indx, M_Indx);
            Update_Zoom();
        }
    }
}
