/*
 * Selects a per-effect frame count and precomputes offset paths for animating a text bitmap
 * (bm_TXT) across a display area (CadrDisp), plus a set of per-pixel bitmap transforms. Get_NumD
 * branches on Code_EffD. It sets D to the travel distance divided by Gam_D, may centre the text
 * through OffsetLoc, and fills the shared path fields LPD, LPD_2D, LPA, LPB or LPC from the path
 * builders. Those builders (F_Sin, F_SinDamped, F_line, F_Bezier, F_Bezier_2D, F_Rot) return Point
 * arrays whose index is a position along the travel axis and whose Y is an offset. The bitmap
 * transforms copy only non-black pixels into a new bitmap, and several of them store that result
 * in the shared field b_tmp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QP_V4
{
    public partial class Form_Text_Proc_Effect: Form
    {
        /// <summary>
        /// Returns D, the number of steps for the current effect, and sets up the path fields as a
        /// side effect. The ifs are not chained with else, but each tests different values of
        /// Code_EffD and none changes it, so at most one branch runs. Codes 0 and any code not
        /// listed return 0 and touch no fields. Most branches divide by Gam_D with integer
        /// division, so the result truncates and a Gam_D of 0 throws DivideByZeroException there.
        /// </summary>
        public int Get_NumD()
        {
            // D stays 0 for any Code_EffD value that no branch below matches.
            int D = 0;
            if (Code_EffD == 0)
                D = 0;
            if (Code_EffD == 1)
                D = 100;

            if ((Code_EffD == 2) || (Code_EffD == 3))
            {
                // OffsetLoc is only written when the display is larger than the text; otherwise it
                // keeps whatever value it already had. Example: display height 120 and text height
                // 40 give (120 - 40) / 2 = 40.
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                // Distance to travel is the text width plus the display width, so the text can
                // fully enter and leave the display. Example: text 300 wide, display 500 wide,
                // Gam_D 4 gives D = 800 / 4 = 200.
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
            }

            if ((Code_EffD == 4) || (Code_EffD == 5))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
            }

            if ((Code_EffD == 6) || (Code_EffD == 7))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // F_Sin(width, 8, height / 16) gives one sample per display column, with 4 full
                // waves across the width. Example: height 128 gives an amplitude of 8 pixels.
                LPD = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 16);

            }

            if ((Code_EffD == 8) || (Code_EffD == 9))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_Sin(CadrDisp.Height, 8, CadrDisp.Height / 16);

            }

            if ((Code_EffD == 10) || (Code_EffD == 11))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // A period argument of 2 gives a single full wave across the width, with a larger
                // amplitude of a quarter of the display height.
                LPD = F_Sin(CadrDisp.Width, 2, CadrDisp.Height / 4);

            }

            if ((Code_EffD == 12) || (Code_EffD == 13))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_Sin(CadrDisp.Height, 2, CadrDisp.Height / 4);

            }

            if ((Code_EffD == 14) || (Code_EffD == 15))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // F_line produces a straight ramp: Y grows linearly from 0 to just under height /
                // 3 across the display width.
                LPD = F_line(CadrDisp.Width, CadrDisp.Height / 3);

            }

            if ((Code_EffD == 16) || (Code_EffD == 17))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_line(CadrDisp.Height, CadrDisp.Width / 4);

            }

            if ((Code_EffD == 18) || (Code_EffD == 19))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_line(CadrDisp.Width / 2, CadrDisp.Height / 4);

            }

            if ((Code_EffD == 20) || (Code_EffD == 21))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_line(CadrDisp.Height / 2, CadrDisp.Height / 4);

            }

            if ((Code_EffD == 22) || (Code_EffD == 23))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_line(CadrDisp.Width / 2, CadrDisp.Height / 4);

            }

            if ((Code_EffD == 24) || (Code_EffD == 25))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_line(CadrDisp.Height / 2, CadrDisp.Height / 4);

            }

            if ((Code_EffD == 26) || (Code_EffD == 27))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_line(CadrDisp.Width / 2, CadrDisp.Height / 4);

            }

            if ((Code_EffD == 28) || (Code_EffD == 29))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_line(CadrDisp.Height / 2, CadrDisp.Height / 4);

            }
            if ((Code_EffD == 30) || (Code_EffD == 31))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // F_Bezier gives one sample per column, and the arch peaks at three quarters of
                // the height passed in. Here that is 3/4 of height / 3, which is a quarter of the
                // display height.
                LPD = F_Bezier(CadrDisp.Width, CadrDisp.Height / 3);

            }
            if ((Code_EffD == 32) || (Code_EffD == 33))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_Bezier(CadrDisp.Height, CadrDisp.Width / 3);

            }
            if ((Code_EffD == 34) || (Code_EffD == 35))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_Bezier(CadrDisp.Width , CadrDisp.Height / 2);

            }
            if ((Code_EffD == 36) || (Code_EffD == 37))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_Bezier(CadrDisp.Height, CadrDisp.Height/2);

            }
            if ((Code_EffD == 38) || (Code_EffD == 39))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // Here the path length is the frame count D itself, not a display dimension. With
                // period 16 it holds 8 full waves over D samples, at 10 pixels of amplitude.
                LPD = F_Sin(D, 16, (double)10);

            }
            if ((Code_EffD == 40) || (Code_EffD == 41))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.Y = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                // Get_BitmapD reads LPD[f], so the path needs at least one point per frame.
                LPD = F_Sin(Math.Max(bm_TXT.Width, D), 16,  10);

            }
            if ((Code_EffD == 42) || (Code_EffD == 43))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_Sin(D, 16, 10);

            }
            if ((Code_EffD == 44) || (Code_EffD == 45))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.Y = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_Sin(Math.Max(bm_TXT.Width, D), 16, 10);

            }
            if ((Code_EffD == 46) || (Code_EffD == 47))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // Builds a 2D path: one Bezier arch per display row, each arch as long as the
                // display width. The arch heights rise and then fall across the rows. This
                // allocates and scans one bitmap per row.
                LPD_2D = F_Bezier_2D(CadrDisp.Width,CadrDisp.Height);

            }
            if ((Code_EffD == 48) || (Code_EffD == 49))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD_2D = F_Bezier_2D(CadrDisp.Height, CadrDisp.Height);

            }
            if ((Code_EffD == 50) || (Code_EffD == 51))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_Sin(CadrDisp.Width, 4, (double)10);

            }
            if ((Code_EffD == 52) || (Code_EffD == 53))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.Y = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_Sin(CadrDisp.Height, 2, 10);

            }
            if ((Code_EffD == 54))
            {
                // Travel here is the display width plus only half the text width. No offset and no
                // path field is set.
                D = (CadrDisp.Width + bm_TXT.Width/2) / Gam_D;
            }
            if ((Code_EffD == 55) || (Code_EffD == 56))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // A 64-sample arch is computed once. With height 83 its peak is about 62, which
                // fits inside the 64-row scan bitmap.
                LPA = F_Bezier(64, 83);
                LPD = new Point[CadrDisp.Width];
                // The 64-sample arch is tiled along the width, with offsets scaled by 4, so the
                // pattern repeats every 64 columns. Example: LPD[130].Y = LPA[2].Y * 4. X is left
                // at 0 for every entry.
                for (int i = 0; i < CadrDisp.Width; i++)
                    LPD[i].Y = LPA[i%64].Y*4;

            }
            if ((Code_EffD == 57) || (Code_EffD == 58))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPA = F_Bezier(64, 83);
                LPD = new Point[CadrDisp.Height];
                for (int i = 0; i < CadrDisp.Height; i++)
                    LPD[i].Y = LPA[i % 64].Y*4;

            }
            if ((Code_EffD == 59) || (Code_EffD == 60))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
            }
            if (Code_EffD == 61)
            {
                // A fixed distance of 180 that does not depend on any size. Example: Gam_D 4 gives
                // 45.
                D = 180 / Gam_D;
            }

            if (Code_EffD == 62)
            {
                D = 180 / Gam_D;
            }
            if ((Code_EffD == 63))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
            }
            if ((Code_EffD == 64))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
            }
            if ((Code_EffD == 65) || (Code_EffD == 66))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                // These branches divide by Gam_D + 1 rather than Gam_D, so a Gam_D of 0 does not
                // throw here. Example: (300 + 500) / (0 + 1) = 800.
                D = (bm_TXT.Width + CadrDisp.Width) / (Gam_D + 1);

            }
            if ((Code_EffD == 67) || (Code_EffD == 68))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / (Gam_D + 1);

            }
            if ((Code_EffD == 69) || (Code_EffD == 70))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                D = (bm_TXT.Width + CadrDisp.Width) / (Gam_D + 1);

            }

            //Круги гориз
            if ((Code_EffD == 71) || (Code_EffD == 72))
            {
                // LPB holds a flat arch with one sample per display column. It is computed before
                // CadrDisp.Width is changed below.
                LPB = F_Bezier(CadrDisp.Width, CadrDisp.Height / 8);
                int tmp = CadrDisp.Width;
                // CadrDisp.Width is stretched by pi/2 while the path is built and must be restored
                // before D is computed. Example: width 100 becomes (int)(157.08) = 157.
                CadrDisp.Width = (int)(tmp * Math.PI/2);
                // Len undoes the stretch, giving back roughly the original width. From the
                // example, 2 * 157 / pi = 99.94 truncates to 99, so r = 49.
                int Len = (int)(2 * CadrDisp.Width / Math.PI);

                int r = Len / 2;
                // Degrees per sample, chosen so the angle sweeps from 180 down to 0 across the
                // stretched width. Example: 90.0 / (157 / 2) = 90.0 / 78 = about 1.154. The
                // integer halving truncates 78.5 to 78.
                double stepangel = 90.0 / (CadrDisp.Width / 2);
                LPC = new Point[CadrDisp.Width];
                LPD = new Point[CadrDisp.Width];
                double tmp1 = 0;
                double[] tmp2 = new double[CadrDisp.Width];
                for (int i = 0; i < CadrDisp.Width; i++)
                {
                    LPC[i].X = i;
                    // r * cos(angle) runs from -r up to +r as i advances. Adding r below maps it
                    // onto 0..2r. Example: i = 0 gives -49, which becomes 0; i = 156 gives +49,
                    // which becomes 98.
                    tmp1 = r * Math.Cos((Math.PI * (180 - stepangel * i) / 180));
                    if (tmp1 < 0)
                        LPC[i].Y = (int)(tmp1 - 0.1) + r;
                    // An exactly zero cosine value stores 0 here instead of r.
                    if (tmp1 == 0)
                        LPC[i].Y = (int)(tmp1);
                    if (tmp1 > 0)
                        LPC[i].Y = (int)( tmp1 + 0.2) + r;

                    tmp2[i] = r*Math.Cos((Math.PI * (180 - stepangel * i) / 180))+0.1;
                }

                // Keeps only the sample indices where the quantised height changes between
                // neighbours. The angle steps evenly but the cosine changes slowly near the ends
                // and fast in the middle, so the kept indices spread out near the ends. LPD[k].Y
                // is the sample index of the k-th height step, and LPD[k].X is k.
                int ik = 0;
                for (int i = 0; i < CadrDisp.Width - 1; i++)
                    if (LPC[i].Y != LPC[i + 1].Y)
                    {
                        LPD[ik].X = ik;
                        LPD[ik].Y = LPC[i].X;
                        ik++;
                    }
                // Shrinks LPD to exactly the number of height changes found. This is at most the
                // stretched width minus one.
                Array.Resize<Point>(ref LPD, ik);  

                // Restores the real width, so D below uses the unstretched value.
                CadrDisp.Width = tmp;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
            }
            //Круги вертикал
            if ((Code_EffD == 73) || (Code_EffD == 74))
            {
                LPB = F_Bezier(CadrDisp.Height, CadrDisp.Width / 8);
                int tmp = CadrDisp.Height;
                CadrDisp.Height = (int)(tmp * Math.PI/2);
                int Len = (int)(2 * CadrDisp.Height / Math.PI);

                int r = Len / 2;
                double stepangel = 90.0 / (CadrDisp.Height / 2);
                LPC = new Point[CadrDisp.Height];
                LPD = new Point[CadrDisp.Height];
                double tmp1 = 0;
                double[] tmp2 = new double[CadrDisp.Height];
                for (int i = 0; i < CadrDisp.Height; i++)
                {
                    LPC[i].X = i;
                    tmp1 = r * Math.Cos((Math.PI * (180 - stepangel * i) / 180));
                    if (tmp1 < 0)
                        LPC[i].Y = (int)(tmp1 - 0.1) + r;
                    if (tmp1 == 0)
                        LPC[i].Y = (int)(tmp1);
                    if (tmp1 > 0)
                        LPC[i].Y = (int)(tmp1 + 0.2) + r;

                    tmp2[i] = r * Math.Cos((Math.PI * (180 - stepangel * i) / 180)) + 0.1;
                }

                int ik = 0;
                for (int i = 0; i < CadrDisp.Height - 1; i++)
                    if (LPC[i].Y != LPC[i + 1].Y)
                    {
                        LPD[ik].X = ik;
                        LPD[ik].Y = LPC[i].X;
                        ik++;
                    }
                Array.Resize<Point>(ref LPD, ik);

                CadrDisp.Height = tmp;
                // Same construction as the horizontal case, but along the height. The height is
                // stretched, then restored here before D is taken from the height sum.
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
            }
            //Круги гориз
            if ((Code_EffD == 75) || (Code_EffD == 76))
            {
                LPB = F_Bezier(CadrDisp.Width, CadrDisp.Height / 8);
                int tmp = CadrDisp.Width;
                CadrDisp.Width = (int)(tmp * Math.PI / 2);
                int Len = (int)(2 * CadrDisp.Width / Math.PI);

                int r = Len / 2;
                double stepangel = 90.0 / (CadrDisp.Width / 2);
                LPC = new Point[CadrDisp.Width];
                LPD = new Point[CadrDisp.Width];
                double tmp1 = 0;
                double[] tmp2 = new double[CadrDisp.Width];
                for (int i = 0; i < CadrDisp.Width; i++)
                {
                    LPC[i].X = i;
                    tmp1 = r * Math.Cos((Math.PI * (180 - stepangel * i) / 180));
                    if (tmp1 < 0)
                        LPC[i].Y = (int)(tmp1 - 0.1) + r;
                    if (tmp1 == 0)
                        LPC[i].Y = (int)(tmp1);
                    if (tmp1 > 0)
                        LPC[i].Y = (int)(tmp1 + 0.2) + r;

                    tmp2[i] = r * Math.Cos((Math.PI * (180 - stepangel * i) / 180)) + 0.1;
                }

                int ik = 0;
                for (int i = 0; i < CadrDisp.Width - 1; i++)
                    if (LPC[i].Y != LPC[i + 1].Y)
                    {
                        LPD[ik].X = ik;
                        LPD[ik].Y = LPC[i].X;
                        ik++;
                    }
                Array.Resize<Point>(ref LPD, ik);

                CadrDisp.Width = tmp;
                // This horizontal-path branch takes D from the text height plus the display
                // height.
                D = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
            }
            //Круги вертикал
            if ((Code_EffD == 77) || (Code_EffD == 78))
            {
                LPB = F_Bezier(CadrDisp.Height, CadrDisp.Width / 8);
                int tmp = CadrDisp.Height;
                CadrDisp.Height = (int)(tmp * Math.PI / 2);
                int Len = (int)(2 * CadrDisp.Height / Math.PI);

                int r = Len / 2;
                double stepangel = 90.0 / (CadrDisp.Height / 2);
                LPC = new Point[CadrDisp.Height];
                LPD = new Point[CadrDisp.Height];
                double tmp1 = 0;
                double[] tmp2 = new double[CadrDisp.Height];
                for (int i = 0; i < CadrDisp.Height; i++)
                {
                    LPC[i].X = i;
                    tmp1 = r * Math.Cos((Math.PI * (180 - stepangel * i) / 180));
                    if (tmp1 < 0)
                        LPC[i].Y = (int)(tmp1 - 0.1) + r;
                    if (tmp1 == 0)
                        LPC[i].Y = (int)(tmp1);
                    if (tmp1 > 0)
                        LPC[i].Y = (int)(tmp1 + 0.2) + r;

                    tmp2[i] = r * Math.Cos((Math.PI * (180 - stepangel * i) / 180)) + 0.1;
                }

                int ik = 0;
                for (int i = 0; i < CadrDisp.Height - 1; i++)
                    if (LPC[i].Y != LPC[i + 1].Y)
                    {
                        LPD[ik].X = ik;
                        LPD[ik].Y = LPC[i].X;
                        ik++;
                    }
                Array.Resize<Point>(ref LPD, ik);

                CadrDisp.Height = tmp;
                D = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
            }

            return D;
        }

        /// <summary>
        /// Builds a rise-and-fall ramp of 2L points, with every X left at 0. Y climbs 0..L-1, then
        /// falls from L down to 1. Example: L = 3 gives 0, 1, 2, 3, 2, 1.
        /// </summary>
        public Point[] F_Rot(int L)
        {
            Point[] LPD = new Point[L * 2];

            int i = 0;
            for (i = 0; i < L; i++)
                LPD[i].Y = i;
            for (i = L; i < L * 2; i++)
                LPD[i].Y = L * 2 - i;

            return LPD;
        }

        /// <summary>
        /// Samples a cubic Bezier arch by rasterising it. The curve is drawn from (0,0) to (L,0),
        /// with both control points at height Arch_height, on an L-by-L bitmap. The peak is 0.75 *
        /// Arch_height, and any part below row L-1 is clipped.
        /// </summary>
        public Point[] F_Bezier(int L, int Arch_height)
        {
            Bitmap bm = new Bitmap(L, L);
            Graphics g2 = Graphics.FromImage(bm);
            // White is the only thing drawn onto a new, blank bitmap, so any pixel whose red
            // channel exceeds 10 belongs to the curve.
            g2.DrawBezier(Pens.White, new Point(0, 0), new Point(L / 4, Arch_height), new Point((L / 4) * 3, Arch_height), new Point(L, 0));
            g2.Dispose();
            Point[] LPD = new Point[L]; 
            // For each column, the scan goes top-down and stores the first curve pixel's row. If a
            // column has no curve pixel, its Y stays 0. The scan costs up to L * L GetPixel calls.
            for (int i = 0; i < L; i++)
            {
                LPD[i].X = i;
                for (int i2 = 0; i2 < L; i2++)
                    if (bm.GetPixel(i, i2).R > 10)
                    {
                        LPD[i].Y = i2;
                        break;
                    }
            }
            bm.Dispose();
            return LPD;
        }
        /// <summary>
        /// Returns Number_Arch sampled arches, each L samples long. Each arch is built the same way
        /// as in F_Bezier, but with the control height varying per row.
        /// </summary>
        public Point[,] F_Bezier_2D(int L, int Number_Arch)
        {
            Point[,] LPD = new Point[Number_Arch, L];
            for (int n = 0; n < Number_Arch; n++)
            {
                Bitmap bm = new Bitmap(L, L);
                Graphics g2 = Graphics.FromImage(bm);
                // Control height is n for the first half and Number_Arch - n after that. Example:
                // Number_Arch 10 gives heights 0, 1, 2, 3, 4, 5, 4, 3, 2, 1, so the arch grows and
                // then shrinks.
                if (n < Number_Arch / 2)
                    g2.DrawBezier(Pens.White, new Point(0, 0), new Point(L / 4, n), new Point((L / 4) * 3, n), new Point(L, 0));
                else
                    g2.DrawBezier(Pens.White, new Point(0, 0), new Point(L / 4, Number_Arch - n), new Point((L / 4) * 3, Number_Arch - n), new Point(L, 0));
                g2.Dispose();

                for (int i = 0; i < L; i++)
                {
                    LPD[n, i].X = i;
                    for (int i2 = 0; i2 < L; i2++)
                        if (bm.GetPixel(i, i2).R > 10)
                        {
                            LPD[n, i].Y = i2;
                            break;
                        }
                }
                bm.Dispose();
            }
            return LPD;
        }
        /// <summary>
        /// Builds a sine path whose amplitude decays exponentially. Here period is the number of
        /// degrees per sample, so period 16 completes a cycle every 22.5 samples.
        /// </summary>
        public Point[] F_SinDamped(int L, double period, double amplitude)
        {

            Point[] LPSinD = new Point[L];

            double t = 0.0;
            double time = L;
            for (; t < time; t++)
            {
                // The decay divisor is L / 3 in integer division. Example: L = 300 gives a divisor
                // of 100, so at t = 100 the amplitude is scaled by e^-1, about 0.37.
                double rampFactor = Math.Exp(-t / (L / 3));
                LPSinD[(int)t].Y = (int)(rampFactor * Math.Sin(t * period * Math.PI / 180.0) * amplitude);
                LPSinD[(int)t].X = (int)t;
            }
            return LPSinD;
        }
        /// <summary>
        /// Returns L samples, with X equal to the index and Y equal to the sine offset truncated
        /// toward zero. Across L samples the curve completes period / 2 full waves.
        /// </summary>
        public Point[] F_Sin(int L, double period, double amplitude)
        {
            Point[] LPSinD = new Point[L];

            // Because Math.PI / 3.141592 is almost exactly 1, disp is about period / L. The sine
            // argument then runs from 0 to period * pi. Example: L = 640 and period 8 give 4 full
            // waves.
            double disp = Math.PI / (L * 3.141592) * period;
            for (double x = 0.0; x < L; x++)
            {
                LPSinD[(int)x].Y = (int)(Math.Sin(disp * x * Math.PI) * amplitude);
                LPSinD[(int)x].X = (int)x;
            }
            return LPSinD;
        }

        /// <summary>
        /// Redraws each column of bmf along a shape returned by F_line_angel. The angle goes from 0
        /// up toward 180 degrees across the width (180 / Width per column). A new b_tmp is created
        /// on every call and returned, replacing the field's previous value.
        /// </summary>
        public Bitmap F_Curve1(Bitmap bmf)
        {
            b_tmp = new Bitmap(bmf.Width, bmf.Height);
            Point[] Q = new Point[100];
            Point[] Q1 = new Point[100];
            double k = 180.0 / bmf.Width;
            for (int i = 0; i < bmf.Width; i++)
            {
                double alfa = i * k;
                // Q is indexed from the end, so source row j maps to Q[Height - 1 - j]. Only Q's Y
                // is used, which means pixels stay in their own column.
                Q = F_line_angel(bmf.Height, alfa, new Point(bmf.Width / 2, bmf.Height - 1), "C", "UP", 1);
                for (int j = 0; j < bmf.Height; j++)
                {
                    Color St = bmf.GetPixel(i, j);
                    // Pixels with R, G and B all 0 count as background and are skipped, whatever
                    // their alpha is.
                    if ((St.R > 0) || (St.G > 0) || (St.B > 0))
                        try
                        {
                            // Any exception from this write is swallowed, so a pixel whose target
                            // falls outside b_tmp, or outside Q, is simply dropped.
                            b_tmp.SetPixel(i, Q[bmf.Height - 1 - j].Y, St);
                        }
                        catch
                        { }
                }
            }
            return b_tmp;
        }

        /// <summary>
        /// Like F_Curve1, except that both X and Y of the mapped point come from Q. Pixels can
        /// therefore move between columns as well as rows.
        /// </summary>
        public Bitmap F_Curve2(Bitmap bmf)
        {
            b_tmp = new Bitmap(bmf.Width, bmf.Height);
            Point[] Q = new Point[100];
            Point[] Q1 = new Point[100];
            Point[] Q2 = new Point[100];
            double k = 180.0 / bmf.Width;
            for (int i = 0; i < bmf.Width; i++)
            {
                double alfa = i * k;
                Q = F_line_angel(bmf.Height, alfa, new Point(bmf.Width / 2, bmf.Height - 1), "C", "UP", 1);
                Q1 = F_line_angel(bmf.Height, alfa, new Point(bmf.Width / 2 + 1, bmf.Height - 1), "C", "UP", 1);
                Q2 = F_line_angel(bmf.Height, alfa, new Point(bmf.Width / 2 - 1, bmf.Height - 1), "C", "UP", 1);

                for (int j = 0; j < bmf.Height; j++)
                {
                    Color St = bmf.GetPixel(i, j);
                    if ((St.R > 0) || (St.G > 0) || (St.B > 0))
                        try
                        {
                            b_tmp.SetPixel(Q[bmf.Height - 1 - j].X, Q[bmf.Height - 1 - j].Y, St);
                        }
                        catch
                        { }
                }
            }
            return b_tmp;
        }

        /// <summary>
        /// Only the left half of the columns is remapped through the angled shape, with angles from
        /// 0 up to about 90 degrees. The right half is copied unchanged afterwards.
        /// </summary>
        public Bitmap F_Half_Curve1(Bitmap bmf)
        {
            b_tmp = new Bitmap(bmf.Width, bmf.Height);
            Point[] Q = new Point[100];
            Point[] Q1 = new Point[100];
            Point[] Q2 = new Point[100];
            double k = 180.0 / bmf.Width;
            for (int i = 0; i < bmf.Width / 2; i++)
            {
                double alfa = i * k;
                Q = F_line_angel(bmf.Height, alfa, new Point(bmf.Width / 2, bmf.Height - 1), "C", "UP", 1);
                Q1 = F_line_angel(bmf.Height, alfa, new Point(bmf.Width / 2 + 1, bmf.Height - 1), "C", "UP", 1);
                Q2 = F_line_angel(bmf.Height, alfa, new Point(bmf.Width / 2 - 1, bmf.Height - 1), "C", "UP", 1);

                for (int j = 0; j < bmf.Height; j++)
                {
                    Color St = bmf.GetPixel(i, j);
                    if ((St.R > 0) || (St.G > 0) || (St.B > 0))
                        try
                        {
                            b_tmp.SetPixel(Q[bmf.Height - 1 - j].X, Q[bmf.Height - 1 - j].Y, St);
                        }
                        catch
                        { }
                }
            }

            // These columns are copied at the same position. Black pixels are still skipped, and
            // they stay transparent in b_tmp.
            for (int i = bmf.Width / 2; i < bmf.Width; i++)
            {
                for (int j = 0; j < bmf.Height; j++)
                {
                    Color St = bmf.GetPixel(i, j);
                    if ((St.R > 0) || (St.G > 0) || (St.B > 0))
                        try
                        {
                            b_tmp.SetPixel(i, j, St);
                        }
                        catch
                        { }
                }
            }
            return b_tmp;
        }
        /// <summary>
        /// The mirror of F_Half_Curve1: the right-half columns are remapped, with angles from about
        /// 90 up to 180 degrees, and the left half is copied unchanged.
        /// </summary>
        public Bitmap F_Half_Curve2(Bitmap bmf)
        {
            b_tmp = new Bitmap(bmf.Width, bmf.Height);
            Point[] Q = new Point[100];
            Point[] Q1 = new Point[100];
            Point[] Q2 = new Point[100];
            double k = 180.0 / bmf.Width;
            for (int i = bmf.Width / 2; i < bmf.Width; i++)
            {
                double alfa = i * k;
                Q = F_line_angel(bmf.Height, alfa, new Point(bmf.Width / 2, bmf.Height - 1), "C", "UP", 1);
                Q1 = F_line_angel(bmf.Height, alfa, new Point(bmf.Width / 2 + 1, bmf.Height - 1), "C", "UP", 1);
                Q2 = F_line_angel(bmf.Height, alfa, new Point(bmf.Width / 2 - 1, bmf.Height - 1), "C", "UP", 1);

                for (int j = 0; j < bmf.Height; j++)
                {
                    Color St = bmf.GetPixel(i, j);
                    if ((St.R > 0) || (St.G > 0) || (St.B > 0))
                        try
                        {
                            b_tmp.SetPixel(Q[bmf.Height - 1 - j].X, Q[bmf.Height - 1 - j].Y, St);
                        }
                        catch
                        { }
                }
            }
            for (int i = 0; i < bmf.Width / 2; i++)
            {
                for (int j = 0; j < bmf.Height; j++)
                {
                    Color St = bmf.GetPixel(i, j);
                    if ((St.R > 0) || (St.G > 0) || (St.B > 0))
                        try
                        {
                            b_tmp.SetPixel(i, j, St);
                        }
                        catch
                        { }
                }
            }
            return b_tmp;
        }
        /// <summary>
        /// Returns a new bitmap in which every non-black pixel of bmf gets alpha level, keeping its
        /// RGB. Skipped pixels stay transparent. Example: level 128 makes the text roughly half
        /// transparent. Color.FromArgb throws when level is outside 0..255.
        /// </summary>
        public Bitmap F_Fead(Bitmap bmf, int level)
        {
            Bitmap bm = new Bitmap(bmf.Width, bmf.Height);
            for (int i = 0; i < bmf.Width; i++)
            {
                for (int j = 0; j < bmf.Height; j++)
                {
                    Color St = bmf.GetPixel(i, j);
                    if ((St.R > 0) || (St.G > 0) || (St.B > 0))
                        bm.SetPixel(i, j, Color.FromArgb(level, St));
                }

            }
            return bm;
        }
        /// <summary>
        /// Fades per column (mode "Width") or per row (mode "Height"). Alpha is 255 - |L[index].Y|,
        /// so L must have at least Width or Height entries, and each |Y| must be at most 255.
        /// Example: Y = -55 gives alpha 200. Any other mode string returns a blank b_tmp.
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
                        Color St = bmf.GetPixel(i, j);
                        if ((St.R > 0) || (St.G > 0) || (St.B > 0))
                            b_tmp.SetPixel(i, j, Color.FromArgb(255 - Math.Abs(L[i].Y), St));
                    }

                }
            }
            if (mode == "Height")
            {
                for (int i = 0; i < bmf.Width; i++)
                {
                    for (int j = 0; j < bmf.Height; j++)
                    {
                        Color St = bmf.GetPixel(i, j);
                        if ((St.R > 0) || (St.G > 0) || (St.B > 0))
                            b_tmp.SetPixel(i, j, Color.FromArgb(255 - Math.Abs(L[j].Y), St));
                    }
                }
            }
            return b_tmp;
        }
        /// <summary>
        /// Returns a straight ramp of width points. X is the index, and Y = i * Height / width
        /// truncated, since tan(atan(h/w)) is h/w. Example: width 400 and height 100 give Q[200].Y
        /// = 50.
        /// </summary>
        public Point[] F_line(int width, int Height)
        {
            Point[] Q = new Point[width];
            double Alfa = Math.Atan((double)Height / (double)width);
            double AlfaDeg = Alfa * 180.0 / Math.PI;
            for (int i = 0; i < width; i++)
            {
                // The sin/cos ratio recomputes the slope, and floating-point rounding before
                // truncation can make a value land one below the exact quotient.
                int y = (int)(i * (Math.Sin(Alfa) / Math.Cos(Alfa)));
                Q[i].Y = y;
                Q[i].X = i;
            }
            return Q;
        }
    }
}
