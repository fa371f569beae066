/*
 * Builds the point tables and bitmap transforms behind the frame effects of a small progress
 * window. One group returns Point arrays indexed by position: sine and damped sine offsets, lines,
 * angled rays, a mirrored ray pair, a spiral and Bézier arches. The curve effects ask F_line_angel
 * for one ray per column and move pixels along it, and the fade effects set alpha from a level or
 * a profile. Those pixel methods copy only pixels that are not pure black into the shared field
 * b_tmp, so each call replaces the previous result held there.
 */
using System;
using System.Drawing.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace QP_V4 //рисует все эффекты
{
    public partial class Form_Cadr_Proc_Effect : Form
    {
        /// <summary>
        /// X is the index and Y the offset; period is the phase step in degrees per sample. L/3 is
        /// integer division, so the envelope falls to about 0.37 at a third of the length. Example:
        /// L=300, period=10, amplitude=50 gives F[9].Y = trunc(exp(-0.09)·sin 90°·50) = 45.
        /// </summary>
        public Point[] F_SinDamped(int L, double period, double amplitude)//dropped свкрху вниз(затухает)
        {
            Point[] F = new Point[L];

            for (double Y = 0; Y < L; Y++)
            {
                double Y1 = 0;
                Y1 = Math.Exp(-Y / (L / 3));
                F[(int)Y].Y = (int)(Y1 * Math.Sin((Y) * period * Math.PI / 180) * amplitude);
                F[(int)Y].X = (int)Y;
            }
            return F;
        }

        public Point[] F_Sin(int L, double period, double amplitude)
        {
            Point[] F = new Point[L];
            // Math.PI/3.141592 is a hair above 1, so the step is about period·π/L and period
            // counts half-waves over L samples. Example: L=200, period=2 peaks near amplitude at
            // X=50 and returns to about 0 at X=100.
            double ang = Math.PI / (L * 3.141592) * period;

            for (double X = 0; X < L; X++)
            {
                F[(int)X].Y = (int)(Math.Sin(ang * (X) * Math.PI) * amplitude);
                F[(int)X].X = (int)X;
            }
            return F;
        }

        /// <summary>
        /// Only the Y of each ray is used, so pixels keep their column. Column i gets i·180/Width
        /// degrees, so middle columns keep their rows and edge columns collapse onto the bottom
        /// row, bending the picture into an arch. Example: Width 200, Height 100, i=50 is 45°, and
        /// row 0 (distance 99) lands on row 99−70=29.
        /// </summary>
        public Bitmap F_Curve1(Bitmap bmf)
        {

            b_tmp = new Bitmap(bmf.Width, bmf.Height);
            Point[] LN = new Point[100];
            Point[] LN1 = new Point[100];
            double ang_gr = 180.0 / bmf.Width;
            double ang;
            for (int i = 0; i < bmf.Width; i++)
            {
                ang = i * ang_gr;
                LN = F_line_angel(bmf.Height, ang, new Point(bmf.Width / 2, bmf.Height - 1), "C", "UP", 1);
                for (int j = 0; j < bmf.Height; j++)
                {
                    Color c = bmf.GetPixel(i, j);
                    // Pure black counts as background and is not copied, so those pixels keep the
                    // new bitmap's initial value.
                    if ((c.R > 0.0 || c.G > 0.0 || c.B > 0.0))
                        try
                        {
                            // Height-1-j turns the row into a distance along the ray, which starts
                            // at the bottom row; a target outside the bitmap makes SetPixel throw,
                            // and the catch drops that pixel.
                            b_tmp.SetPixel(i, LN[bmf.Height - 1 - j].Y, c);
                        }
                        catch { }
                }
            }
            return b_tmp;
        }

        /// <summary>
        /// Uses both X and Y of the ray, so each column becomes a spoke of a half fan around the
        /// bottom centre: column 0 lies flat to the left, the middle points up, and the top row
        /// traces a half circle of radius Height-1. Example: Width 200, Height 100, pixel (0,0)
        /// lands at (1,99).
        /// </summary>
        public Bitmap F_Curve2(Bitmap bmf)
        {

            b_tmp = new Bitmap(bmf.Width, bmf.Height);
            Point[] LN = new Point[100];
            Point[] LN1 = new Point[100];
            Point[] LN2 = new Point[100];
            double ang_gr = 180.0 / bmf.Width;
            double ang;
            for (int i = 0; i < bmf.Width; i++)
            {
                ang = i * ang_gr;
                LN = F_line_angel(bmf.Height, ang, new Point(bmf.Width / 2, bmf.Height - 1), "C", "UP", 1);
                LN1 = F_line_angel(bmf.Height, ang, new Point(bmf.Width / 2 + 1, bmf.Height - 1), "C", "UP", 1);
                LN2 = F_line_angel(bmf.Height, ang, new Point(bmf.Width / 2 - 1, bmf.Height - 1), "C", "UP", 1);
                for (int j = 0; j < bmf.Height; j++)
                {
                    Color c = bmf.GetPixel(i, j);
                    if ((c.R > 0.0 || c.G > 0.0 || c.B > 0.0))
                        try
                        {
                            b_tmp.SetPixel(LN[bmf.Height - 1 - j].X, LN[bmf.Height - 1 - j].Y, c);
                        }
                        catch { }
                }
            }
            return b_tmp;
        }

        /// <summary>
        /// Fans only the left-half columns (0° to just under 90°) and copies the right half in
        /// place; the copy runs second, so its pixels win where both write.
        /// </summary>
        public Bitmap F_Half_Curve1(Bitmap bmf)
        {

            b_tmp = new Bitmap(bmf.Width, bmf.Height);
            Point[] LN = new Point[100];
            Point[] LN1 = new Point[100];
            Point[] LN2 = new Point[100];
            double ang_gr = 180.0 / bmf.Width;
            double ang;
            for (int i = 0; i < bmf.Width / 2; i++)
            {
                ang = i * ang_gr;
                LN = F_line_angel(bmf.Height, ang, new Point(bmf.Width / 2, bmf.Height - 1), "C", "UP", 1);
                LN1 = F_line_angel(bmf.Height, ang, new Point(bmf.Width / 2 + 1, bmf.Height - 1), "C", "UP", 1);
                LN2 = F_line_angel(bmf.Height, ang, new Point(bmf.Width / 2 - 1, bmf.Height - 1), "C", "UP", 1);
                for (int j = 0; j < bmf.Height; j++)
                {
                    Color c = bmf.GetPixel(i, j);
                    if ((c.R > 0.0 || c.G > 0.0 || c.B > 0.0))
                        try
                        {
                            b_tmp.SetPixel(LN[bmf.Height - 1 - j].X, LN[bmf.Height - 1 - j].Y, c);
                        }
                        catch { }
                }
            }
            for (int i = bmf.Width / 2; i < bmf.Width; i++)
            {
                for (int j = 0; j < bmf.Height; j++)
                {
                    Color c = bmf.GetPixel(i, j);
                    if ((c.R > 0.0 || c.G > 0.0 || c.B > 0.0))
                        try
                        {
                            b_tmp.SetPixel(i, j, c);
                        }
                        catch { }
                }
            }
            return b_tmp;
        }

        /// <summary>
        /// Angles come from the absolute column, so the fanned right half runs from 90° to just
        /// under 180°; the left half is copied afterwards.
        /// </summary>
        public Bitmap F_Half_Curve2(Bitmap bmf)
        {

            b_tmp = new Bitmap(bmf.Width, bmf.Height);
            Point[] LN = new Point[100];
            Point[] LN1 = new Point[100];
            Point[] LN2 = new Point[100];
            double ang_gr = 180.0 / bmf.Width;
            double ang;
            for (int i = bmf.Width / 2; i < bmf.Width; i++)
            {
                ang = i * ang_gr;
                LN = F_line_angel(bmf.Height, ang, new Point(bmf.Width / 2, bmf.Height - 1), "C", "UP", 1);
                LN1 = F_line_angel(bmf.Height, ang, new Point(bmf.Width / 2 + 1, bmf.Height - 1), "C", "UP", 1);
                LN2 = F_line_angel(bmf.Height, ang, new Point(bmf.Width / 2 - 1, bmf.Height - 1), "C", "UP", 1);
                for (int j = 0; j < bmf.Height; j++)
                {
                    Color c = bmf.GetPixel(i, j);
                    if ((c.R > 0.0 || c.G > 0.0 || c.B > 0.0))
                        try
                        {
                            b_tmp.SetPixel(LN[bmf.Height - 1 - j].X, LN[bmf.Height - 1 - j].Y, c);
                        }
                        catch { }
                }
            }
            for (int i = 0; i < bmf.Width / 2; i++)
            {
                for (int j = 0; j < bmf.Height; j++)
                {
                    Color c = bmf.GetPixel(i, j);
                    if ((c.R > 0.0 || c.G > 0.0 || c.B > 0.0))
                        try
                        {
                            b_tmp.SetPixel(i, j, c);
                        }
                        catch { }
                }
            }
            return b_tmp;
        }

        /// <summary>
        /// Color.FromArgb throws for a level outside 0–255, and nothing here catches it.
        /// </summary>
        public Bitmap F_Fead(Bitmap bmf, int level)
        {

            b_tmp = new Bitmap(bmf.Width, bmf.Height);

            for (int i = 0; i < bmf.Width; i++)
            {
                for (int j = 0; j < bmf.Height; j++)
                {
                    Color c = bmf.GetPixel(i, j);
                    if ((c.R > 0.0 || c.G > 0.0 || c.B > 0.0))
                        b_tmp.SetPixel(i, j, Color.FromArgb(level, c));
                }
            }
            return b_tmp;
        }

        /// <summary>
        /// Column i ("Width") or row j ("Height") gets alpha 255−|L[...].Y|; any other mode returns
        /// the blank bitmap. L needs enough entries and |Y| at most 255. Example: F_Sin(Width, 2,
        /// 255) makes the sine peaks transparent and the zero crossings opaque.
        /// </summary>
        public Bitmap F_Fead_WH(Bitmap bmf, Point[] L, string mode)
        {
            b_tmp = new Bitmap(bmf.Width, bmf.Height);

            if (mode == "Width")
            {
                for (int i = 0; i < bmf.Width; i++)
                {
                    for (int j = 0; j < bmf.Height; j++)
                    {
                        Color c = bmf.GetPixel(i, j);
                        if ((c.R > 0.0 || c.G > 0.0 || c.B > 0.0))
                            b_tmp.SetPixel(i, j, Color.FromArgb(255 - Math.Abs(L[i].Y), c));
                    }
                }
            }

            if (mode == "Height")
            {
                for (int i = 0; i < bmf.Width; i++)
                {
                    for (int j = 0; j < bmf.Height; j++)
                    {
                        Color c = bmf.GetPixel(i, j);
                        if ((c.R > 0.0 || c.G > 0.0 || c.B > 0.0))
                            b_tmp.SetPixel(i, j, Color.FromArgb(255 - Math.Abs(L[j].Y), c));
                    }
                }
            }
            return b_tmp;
        }

        /// <summary>
        /// The sine over cosine of atan(Height/width) is Height/width again, so point i is (i,
        /// trunc(i·Height/width)); Height 50 over width 100 rises one row every two columns.
        /// </summary>
        public Point[] F_line(int width, int Height)
        {
            Point[] LN = new Point[width];
            double arc_tg = Math.Atan((double)Height / (double)width);
            double ang = arc_tg * 180.0 / Math.PI;
            for (int i = 0; i < width; i++)
            {
                int a = (int)(i * (Math.Sin(arc_tg) / Math.Cos(arc_tg)));
                LN[i].Y = a;
                LN[i].X = i;
            }

            return LN;
        }

        public Point[] F_line_angel_OLD(int R, int degrees)
        {
            Point[] LN = new Point[R];
            double angel = (Math.PI * degrees) / 180.0;
            for (int i = 0; i < R; i++)
            {
                int a = (int)(i * (Math.Sin(angel) / Math.Cos(angel)));
                LN[i].Y = a;
                LN[i].X = i;
            }
            return LN;
        }

        /// <summary>
        /// Point k lies k steps along a ray from offset. DOWN/C uses degrees, DOWN/CW 180−degrees,
        /// UP/C 180+degrees and UP/CW 360−degrees; other strings leave 0°, a ray to the right. Oval
        /// divides only the vertical part. Example: 90°, UP, C gives 270°, so point k is (offset.X,
        /// offset.Y−k).
        /// </summary>
        public Point[] F_line_angel(int R, double degrees, Point offset, string C_CW, string UP_DOWN, double Oval)
        {
            Point[] LN = new Point[R];
            double angel = 0;
            if (UP_DOWN == "DOWN")
            {
                if (C_CW == "C")
                {
                    angel = (Math.PI * (degrees)) / 180.0;
                }
                if (C_CW == "CW")
                {
                    angel = (Math.PI * (180 - degrees)) / 180.0;
                }
            }
            if (UP_DOWN == "UP")
            {
                if (C_CW == "C")
                {
                    angel = (Math.PI * (180 + degrees)) / 180.0;
                }
                if (C_CW == "CW")
                {
                    angel = (Math.PI * (360 - degrees)) / 180.0;
                }
            }

            for (int i = 0; i < R; i++)
            {
                LN[i].Y = (int)((i / Oval) * Math.Sin(angel)) + offset.Y;
                LN[i].X = (int)((i) * Math.Cos(angel)) + offset.X;
            }
            return LN;
        }

        /// <summary>
        /// The second half always uses 180−degrees, which mirrors the first ray across the vertical
        /// through offset only in DOWN/C mode.
        /// </summary>
        public Point[] F_3D(int Width, double degrees, Point offset, string C_CW, string UP_DOWN, double Oval)
        {
            Point[] tmp = new Point[Width];
            Point[] LN = new Point[Width];
            double angel = 0;
            if (UP_DOWN == "DOWN")
            {
                if (C_CW == "C")
                {
                    angel = (Math.PI * (degrees)) / 180.0;
                }
                if (C_CW == "CW")
                {
                    angel = (Math.PI * (180 - degrees)) / 180.0;
                }
            }
            if (UP_DOWN == "UP")
            {
                if (C_CW == "C")
                {
                    angel = (Math.PI * (180 + degrees)) / 180.0;
                }
                if (C_CW == "CW")
                {
                    angel = (Math.PI * (360 - degrees)) / 180.0;
                }
            }
            for (int i = 0; i < Width / 2; i++)
            {
                tmp[i].Y = (int)((i / Oval) * Math.Sin(angel)) + offset.Y;
                tmp[i].X = (int)((i) * Math.Cos(angel)) + offset.X;
            }

            double angel1 = 0;
            angel1 = (Math.PI * (180 - degrees)) / 180.0;
            for (int i = 0; i < Width / 2; i++)
            {
                tmp[Width / 2 + i].Y = (int)((i / Oval) * Math.Sin(angel1)) + offset.Y;
                tmp[Width / 2 + i].X = (int)((i) * Math.Cos(angel1)) + offset.X;
            }

            // Re-indexes by X so LN[x] is the point in column x. Each X must lie in 0..Width−1 or
            // the indexing throws, a later point with the same X wins, and unreached columns stay
            // (0,0). Example: Width 200, offset (100,50), DOWN, C, 30° puts entry 99 at LN[185]
            // and its mirror at LN[15], both at Y=99.
            for (int i = 0; i < Width; i++)
            {
                LN[(tmp[i].X)] = tmp[i];
            }

            return LN;
        }

        /// <summary>
        /// The angle advances 2π every N/5 points while r falls from 1 toward 0, giving five turns
        /// inward; Width+Height below 10 makes N/5 zero. Example: 200 by 100 gives N=150, one turn
        /// per 30 points, point 0 at (200,50).
        /// </summary>
        public Point[] F_Spiral(int Width, int Height)
        {
            int N = 5 * (Width + Height) / 10;
            Point[] spiral = new Point[N];
            float theta, r;
            for (int n = 0; n < N; n++)
            {
                theta = (float)(n * 2 * Math.PI / (N / 5));
                r = 1 - (float)n / N;
                spiral[n].X = (int)(Width / 2 * (1 + r * Math.Cos(theta)));
                spiral[n].Y = (int)(Height / 2 * (1 + r * Math.Sin(theta)));
            }
            return spiral;
        }

        /// <summary>
        /// Bounding box of bm_TXT pixels with any channel above 5: LN[0] is the first column and
        /// row, LN[1] the last, each plus one. Loops end by pushing both counters past their
        /// limits, reverse scans stop before index 0, and a side with no hit stays 0.
        /// </summary>
        Point[] Size_Text()
        {
            Color c = Color.Black;
            Point[] LN = new Point[3];
            for (int i = 0; i < bm_TXT.Width; i++)
            {
                for (int j = 0; j < bm_TXT.Height; j++)
                {
                    c = bm_TXT.GetPixel(i, j);
                    if ((c.B > 5) || ((c.R > 5) || (c.G > 5)))
                    {
                        LN[0].X = i + 1;
                        j = bm_TXT.Height;
                        i = bm_TXT.Width;
                    }
                }
            }

            for (int i = bm_TXT.Width - 1; i > 0; i--)
            {
                for (int j = 0; j < bm_TXT.Height; j++)
                {
                    c = bm_TXT.GetPixel(i, j);
                    if ((c.B > 5) || ((c.R > 5) || (c.G > 5)))
                    {
                        LN[1].X = i + 1; ;
                        i = 0;
                        j = bm_TXT.Height;
                    }
                }
            }

            for (int j = 0; j < bm_TXT.Height; j++)
            {
                for (int i = 0; i < bm_TXT.Width; i++)
                {
                    c = bm_TXT.GetPixel(i, j);
                    if ((c.B > 5) || ((c.R > 5) || (c.G > 5)))
                    {
                        LN[0].Y = j + 1;
                        j = bm_TXT.Height;
                        i = bm_TXT.Width;
                    }
                }
            }

            for (int j = bm_TXT.Height - 1; j > 0; j--)
            {
                for (int i = 0; i < bm_TXT.Width; i++)
                {
                    c = bm_TXT.GetPixel(i, j);
                    if ((c.B > 5) || ((c.R > 5) || (c.G > 5)))
                    {
                        LN[1].Y = j + 1;
                        j = 0;
                        i = bm_TXT.Width;
                    }
                }
            }
            return LN;
        }


        /// <summary>
        /// Rasterises a white Bézier from (0,0) to (L,0) with both control points at Arch_height,
        /// then takes each column's topmost pixel with red above 10. The middle reaches
        /// 0.75·Arch_height; untouched columns keep Y 0.
        /// </summary>
        public Point[] F_Bezier(int L, int Arch_height)
        {
            Bitmap bm = new Bitmap(L, L);
            Graphics gr = Graphics.FromImage(bm);
            Pen pen = new Pen(Color.White);
            gr.DrawBezier(pen, new Point(0, 0), new Point(L / 4, Arch_height), new Point(L / 4 * 3, Arch_height), new Point(L, 0));
            Point[] LN = new Point[L];
            for (int i = 0; i < L; i++)
            {
                LN[i].X = i;
                for (int j = 0; j < L; j++)
                    if (bm.GetPixel(i, j).R > 10)
                    {
                        LN[i].Y = j;
                        break;
                    }
            }
            pen.Dispose();
            gr.Dispose();
            bm.Dispose();
            return LN;
        }

        /// <summary>
        /// Heights rise then fall: Number_Arch 6 gives 0,1,2,3,2,1, one result row per arch.
        /// </summary>
        public Point[,] F_Bezier_2D(int L, int Number_Arch)
        {
            Point[,] F = new Point[Number_Arch, L];
            for (int Ar = 0; Ar < Number_Arch; Ar++)
            {
                Bitmap bm = new Bitmap(L, L);
                Graphics gr = Graphics.FromImage(bm);
                Pen pen = new Pen(Color.White);
                if (Ar < Number_Arch / 2)
                    gr.DrawBezier(pen, new Point(0, 0), new Point(L / 4, Ar), new Point(L / 4 * 3, Ar), new Point(L, 0));
                else
                    gr.DrawBezier(pen, new Point(0, 0), new Point(L / 4, Number_Arch - Ar), new Point(L / 4 * 3, Number_Arch - Ar), new Point(L, 0));
                for (int i = 0; i < L; i++)
                {
                    F[Ar, i].X = i;
                    for (int j = 0; j < L; j++)
                        if (bm.GetPixel(i, j).R > 10)
                        {
                            F[Ar, i].Y = j;
                            break;
                        }
                }
                pen.Dispose();
                gr.Dispose();
                bm.Dispose();
            }
            return F;
        }

        /// <summary>
        /// The three transform calls together rotate the image about its centre by angle degrees;
        /// corners leaving the same-size canvas are cut off.
        /// </summary>
        static Bitmap F_RotateImageByAngle(Image oldBitmap, float angle)
        {
            var newBitmap = new Bitmap(oldBitmap.Width, oldBitmap.Height);
            var graphics = Graphics.FromImage(newBitmap);

            graphics.TranslateTransform((float)oldBitmap.Width / 2, (float)oldBitmap.Height / 2);
            graphics.RotateTransform(angle);
            graphics.TranslateTransform(-(float)oldBitmap.Width / 2, -(float)oldBitmap.Height / 2);
            graphics.DrawImage(oldBitmap, new Point(0, 0));
            graphics.Dispose();

            return newBitmap;
        }

        /// <summary>
        /// Five copies of img, shrunk by 4 to 20 pixels and shifted inward by 1 to 9, go on a
        /// scratch bitmap; each pixel there with a channel above 10 becomes grey 140 in the result,
        /// and img is then drawn over it, so grey shows only through img's transparency.
        /// </summary>
        public static Bitmap bmp_3D(Image img, Rectangle CadrDisp, int Mode)
        {
            // create two empty images
            Bitmap bmpTmpShadow = new Bitmap(CadrDisp.Width, CadrDisp.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics graphicsShadow = Graphics.FromImage(bmpTmpShadow);
            Bitmap bmpResult = new Bitmap(CadrDisp.Width, CadrDisp.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics graphicsResult = Graphics.FromImage(bmpResult);

            int X = CadrDisp.X;
            int Y = CadrDisp.Y;


            graphicsShadow.DrawImage(img, new Rectangle(9, 9, CadrDisp.Width - 20, CadrDisp.Height - 20),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            graphicsShadow.DrawImage(img, new Rectangle(7, 7, CadrDisp.Width - 16, CadrDisp.Height - 16),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            graphicsShadow.DrawImage(img, new Rectangle(5, 5, CadrDisp.Width - 12, CadrDisp.Height - 12),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            graphicsShadow.DrawImage(img, new Rectangle(3, 3, CadrDisp.Width - 8, CadrDisp.Height - 8),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            graphicsShadow.DrawImage(img, new Rectangle(1, 1, CadrDisp.Width - 4, CadrDisp.Height - 4),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            Color cl;
            for (int i = 0; i < CadrDisp.Width; i++)
                for (int j = 0; j < CadrDisp.Height; j++)
                {
                    cl = bmpTmpShadow.GetPixel(i, j);
                    if ((cl.R > 10) || (cl.G > 10) || (cl.B > 10))
                        bmpResult.SetPixel(i, j, Color.FromArgb(140, 140, 140));
                }
            graphicsResult.DrawImage(img, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            graphicsShadow.Dispose();
            graphicsResult.Dispose();
            // Only scratch objects are disposed; the caller owns the returned bitmap.
            bmpTmpShadow.Dispose();

            return bmpResult;
        }

        /// <summary>
        /// Releases the components container, which holds timer1, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The progress bar is added before the button, so docking places the left-docked Stop
        /// button first and the fill takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button1 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(75, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(509, 33);
            this.progressBar1.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Left;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 33);
            this.button1.TabIndex = 3;
            this.button1.Text = " Stop";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form_Cadr_Proc_Effect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 33);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button1);
            this.Name = "Form_Cadr_Proc_Effect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form_Cadr_Proc_Effect";
            this.Load += new System.EventHandler(this.Form_Cadr_Proc_Effect_Load);
            this.ResumeLayout(false);
        }
    }
}
