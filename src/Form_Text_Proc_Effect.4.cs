/*
 * Builds point paths along an angled line and renders a three-phase animation to a frame file.
 * Effect_3Step renders frames from Get_BitmapA, Get_BitmapB and Get_BitmapC across five
 * consecutive index ranges. Each frame is encoded into one shared MemoryStream, and hed records
 * the stream length after each frame, so hed holds cumulative end offsets. It then writes a
 * header, the offset table and the concatenated image bytes to dir_Save. Code_EffA and Code_EffB
 * are set to 1 between ranges, before the A hold frames and the B hold frames.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxWMPLib;
using AxShockwaveFlashObjects;
using WMPLib;
using System.IO;
namespace QP_V4
{
    public partial class Form_Text_Proc_Effect :Form
    {
        /// <summary>
        /// Returns R points with X = i and Y = i·tan(degrees), unshifted; for example, at 45
        /// degrees, i = 10 gives (10, 10).
        /// </summary>
        public Point[] F_line_angel_OLD(int R, int degrees)
        {
            Point[] Y = new Point[R];
            
            //产生坐标数组
            double n = Math.PI * degrees / 180;
            for (int i = 0; i < R; i++)
            {
                int yy = 0;
                yy = (int)(i * (Math.Sin(n) / Math.Cos(n)));
                Y[i].Y = yy;
                Y[i].X = i;
            }
            return Y;
        }
        /// <summary>
        /// The direction angle n comes from UP_DOWN and C_CW; if neither string matches, n stays 0
        /// and the path runs straight right. Y is divided by Oval to flatten the line. For example,
        /// with DOWN, CW, 30 degrees and Oval 2, n is 150°, so i = 10 gives Y = (int)(5·0.5) = 2
        /// and X = (int)(10·−0.866) = −8, both before offset is added.
        /// </summary>
        public Point[] F_line_angel(int R, double degrees, Point offset,
            string C_CW, string UP_DOWN, double Oval)
        {
            Point[] Y = new Point[R];

            //产生坐标数组
           double n = 0;
           if (UP_DOWN=="DOWN")
           {
               if (C_CW=="C")
               {
                   n = Math.PI * degrees / 180;
               }
               if (C_CW=="CW")
               {
                   n= Math.PI * (180-degrees) / 180;
               }
           }
            if (UP_DOWN=="UP")
            {
                if (C_CW=="C")
                {
                    n = Math.PI * (180+degrees) / 180;
                }
                if (C_CW=="CW")
                {
                    n = Math.PI * (360-degrees) / 180;
                }
            }
            for (int i = 0; i < R; i++)
            {
      
                Y[i].Y = (int)(i/ Oval *Math.Sin(n)) + offset.Y;
                Y[i].X= (int)(i*Math.Cos(n)) + offset.X;
            }
            return Y;
        }
        /// <summary>
        /// The first half of the points follows n as in F_line_angel; the second half always
        /// follows 180−degrees, whatever C_CW and UP_DOWN are. T then re-indexes the points by
        /// their X value, so every X must lie in [0, Width); points with the same X overwrite each
        /// other, and the later one wins. With an odd Width, Y[Width−1] stays (0,0) and is written
        /// to T[0].
        /// </summary>
        public Point[] F_3D(int Width, double degrees, Point offset,
            string C_CW, string UP_DOWN, double Oval)          
        {
            Point[] Y = new Point[Width];

            //产生坐标数组
            double n = 0;
            if (UP_DOWN == "DOWN")
            {
                if (C_CW == "C")
                {
                    n = Math.PI * degrees / 180;
                }
                if (C_CW == "CW")
                {
                    n = Math.PI * (180 - degrees) / 180;
                }
            }
            if (UP_DOWN == "UP")
            {
                if (C_CW == "C")
                {
                    n = Math.PI * (180 + degrees) / 180;
                }
                if (C_CW == "CW")
                {
                    n = Math.PI * (360 - degrees) / 180;
                }
            }
            for (int i = 0; i < Width/2; i++)
            {

                Y[i].Y = (int)(i / Oval * Math.Sin(n)) + offset.Y;
                Y[i].X = (int)(i * Math.Cos(n)) + offset.X;
            }
            double m = 0;
            m = Math.PI * (180 - degrees) / 180;
            for (int i = 0; i < Width / 2; i++)
            {

                Y[Width/2+i].Y = (int)(i / Oval * Math.Sin(m)) + offset.Y;
                Y[Width/2+i].X = (int)(i * Math.Cos(m)) + offset.X;
            }
   
            Point[] T = new Point[Width];
            for (int i = 0; i < Width ; i++)
            {
                T[Y[i].X ]=Y[i];
            }
           
            return T;
        }
        /// <summary>
        /// OpenOrCreate creates the file if it is missing, and FileShare.None fails if another
        /// handle is open. Only an IOException counts as locked; other exceptions propagate.
        /// </summary>
        public bool IsFileLocked(string filename)
        {
            bool isLocked = false;
            try
            {
                FileStream fs = File.Open(filename, FileMode.OpenOrCreate,
                    FileAccess.ReadWrite, FileShare.None);
                fs.Close();
            }
            catch (IOException)
            {
                isLocked = true;
            }
            return isLocked;
        }
        public void Effect_3Step()
        {

      

            if (this.IsFileLocked(this.dir_Save) == true)
            {
                this.timer1.Stop();
                MessageBox.Show("Error = Form_Text_Proc_Effect--Effect_3Step");
                return;
            }

            // The old file is removed so the new output never carries leftover bytes.
            File.Delete(this.dir_Save);
            FileSave = new BinaryWriter(File.Open(this.dir_Save, FileMode.Create));
            ms = new MemoryStream();
            //-------------

            FrameMax = 0;

            // Frame counts per range: A, A hold (Stop_A·10), B repeated Repeat_B times, B hold
            // (Stop_B·10), and C. For example, 20 + 10 + 5·3 + 0 + 8 gives FrameMax = 53.
            int x1 = Get_NumA();
            int x2 = Stop_A * 10;

            int y1 = Get_NumB() * Repeat_B;
            int y2 = Stop_B * 10;

            int D = Get_NumB();

            int z1 = Get_NumC();
    
            FrameMax = x1 + x2 + y1 + y2 + z1;

            // This placeholder lets the first Dispose in the loop succeed, and it supplies the
            // width and height written below if no frame is rendered.
            image = new Bitmap(CadrDisp.Width, CadrDisp.Height);

            // create array for save length of each frame
            hed = new long[FrameMax];

            // сохранэм картинки в память

            progressBar1.Maximum = FrameMax;
            int k = 0;

            int count = x1;
            int FrameCount = 0;
            for (int i = k; i < count; i++)  // I step
            {
                if (Break_Process == false)
                {
                    
                    image.Dispose();
                    image = Get_BitmapA(i) ;
                    
                    image.Save(ms, Format);
                    // Offsets are cumulative: after frames of 1200 and 900 bytes, hed holds 1200
                    // and 2100.
                    hed[i] = ms.Length;

                    progressBar1.Value = i;

                    Application.DoEvents();
                    FrameCount++;
           
                }
            }

            k = x1;
            count = x1 + x2;
            Code_EffA = 1;
            for (int i = k; i < count; i++)  // I+ step
            {
                if (Break_Process == false)
                {
                    image.Dispose();
                    // Subtracting k restarts the A frame index at 0 for the hold range.
                    image = Get_BitmapA(i-k);

                    image.Save(ms, Format);
                    hed[i] = ms.Length;

                    progressBar1.Value = i;

                    Application.DoEvents();
                    FrameCount++;

                }
            }

            k = x1 + x2;
            count = x1 + x2 + y1;

            for (int i = k; i < count; i++)   // II step
            {
                if (Break_Process == false)
                {
                    image.Dispose();
                    // The modulo cycles the B frames; with D = 5 and Repeat_B = 3, the indexes run
                    // 0 to 4 three times. When D is 0, y1 is 0, so the loop never runs the modulo.
                    image = Get_BitmapB((i-k)%D);

                    image.Save(ms, Format);
                    hed[i] = ms.Length;

                    progressBar1.Value = i;
                    Application.DoEvents();
                    FrameCount++;
          
                }
            }

            Code_EffB = 1;

            k = x1 + x2 + y1;
            count = x1 + x2 + y1 + y2;

            for (int i = k; i < count; i++)  // II+ step
            {
                if (Break_Process == false)
                {
                    image.Dispose();
                    image = Get_BitmapB(i - k);

                    image.Save(ms, Format);
                    hed[i] = ms.Length;

                    progressBar1.Value = i;
                    Application.DoEvents();
                    FrameCount++;
     
                }
            }

            k = x1 + x2 + y1 + y2;
            count = x1 + x2 + y1 + y2 + z1;

            for (int i = k; i < count; i++)  // III step
            {
                if (Break_Process == false)
                {
                    image.Dispose();
                    image = Get_BitmapC(i - k);

                    image.Save(ms, Format);
                    hed[i] = ms.Length;

                    progressBar1.Value = i;
                    Application.DoEvents();
                    FrameCount++;

                }
            }
            // The header records the number of frames actually rendered, not the planned count.
            FrameMax = FrameCount;
            //------------


            int Motion_Index = 0; //  for compatible later ver files

            // The header starts with five zero ints, then width, height and frame count.
            FileSave.Write(Motion_Index);

            // write dummy for compatible with old version of files 
            FileSave.Write(Motion_Index);
            FileSave.Write(Motion_Index);
            FileSave.Write(Motion_Index);
            FileSave.Write(Motion_Index);


            FileSave.Write(image.Width);
            FileSave.Write(image.Height);
            FileSave.Write(FrameMax);


            // Each offset is written as an 8-byte long.
            for (int i = 0; i < FrameMax; i++)//save descriptor массив длин кадров 
            {
                FileSave.Write(hed[i]);
            }

            byte[] bm = ms.ToArray();

            // All encoded frames follow the offset table as one contiguous block.
            FileSave.Write(bm);

            FileSave.Close();
        }
    }
}
