/*
 * Prepares a text-effect animation chosen by Code_EffD. Get_NumD returns the number of steps,
 * numD, that the effect runs. For most effects it also sets OffsetLoc to pad the text bitmap
 * bm_TXT inside the display area CadrDisp. Many effects fill path tables (LPD, LPD_2D, LPA, LPB,
 * LPC) once, so the per-step code such as Get_BitmapD only indexes them. It must therefore run
 * after bm_TXT, CadrDisp and Gam_D are set and before any step is drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QP_V4
{
    public partial class Form_Cadr_Proc_Effect : Form
    {
        /// <summary>
        /// Each branch mostly computes numD as (text extent + display extent along the axis of
        /// motion) / Gam_D with integer division, so the text moves Gam_D pixels per step from
        /// entering the display to fully leaving it. The branches are separate ifs, but their codes
        /// never overlap, so at most one runs. Any code outside 1 to 74 returns 0 and changes no
        /// field. Most branches divide by Gam_D, so a Gam_D of 0 throws DivideByZeroException.
        /// </summary>
        public int Get_NumD()
        {
            // Stays 0 when no branch matches Code_EffD.
            int numD = 0;
            // Effect 1 uses a fixed 100 steps, whatever the sizes or Gam_D.
            if (Code_EffD == 1) { numD = 100; }
            if ((Code_EffD == 2) || (Code_EffD == 3))
            {
                // Padding is set only when the display is larger than the text; otherwise
                // OffsetLoc keeps whatever value it already held. For example, a display height of
                // 200 and a text height of 40 give an offset of (200 - 40) / 2 = 80.
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                // Horizontal travel: a text width of 300, a display width of 200 and a Gam_D of 5
                // give (300 + 200) / 5 = 100 steps. Integer division drops any remainder, so 502 /
                // 5 is also 100.
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
            }
            if ((Code_EffD == 4) || (Code_EffD == 5))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                // Vertical travel uses heights instead: a text height of 40, a display height of
                // 200 and a Gam_D of 5 give 48 steps.
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
            }
            if ((Code_EffD == 6) || (Code_EffD == 7))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // From here on, most branches also build the path table LPD through F_Sin, F_line
                // or F_Bezier, with the length argument taken from the display side the text moves
                // along.
                LPD = F_Sin(CadrDisp.Width, 8D, CadrDisp.Height / 16);
            }
            if ((Code_EffD == 8) || (Code_EffD == 9))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_Sin(CadrDisp.Height, 8D, CadrDisp.Height / 16);
            }
            if ((Code_EffD == 10) || (Code_EffD == 11))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_Sin(CadrDisp.Width, 2D, CadrDisp.Height / 4);
            }
            if ((Code_EffD == 12) || (Code_EffD == 13))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_Sin(CadrDisp.Height, 2D, CadrDisp.Height / 4);
            }
            if ((Code_EffD == 14) || (Code_EffD == 15))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // The F_line branches pass either a full display side or half of it, rounded up.
                // For example, a width of 201 gives (201 + 1) / 2 = 101.
                LPD = F_line(CadrDisp.Width, CadrDisp.Height / 3);
            }
            if ((Code_EffD == 16) || (Code_EffD == 17))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_line(CadrDisp.Height, CadrDisp.Width / 4);
            }
            if ((Code_EffD == 18) || (Code_EffD == 19))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_line((CadrDisp.Width + 1) / 2, CadrDisp.Height / 4);
            }
            if ((Code_EffD == 20) || (Code_EffD == 21))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_line((CadrDisp.Height + 1) / 2, CadrDisp.Height / 4);
            }
            if ((Code_EffD == 22) || (Code_EffD == 23))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_line((CadrDisp.Width + 1) / 2, CadrDisp.Height / 4);
            }
            if ((Code_EffD == 24) || (Code_EffD == 25))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_line((CadrDisp.Height + 1) / 2, CadrDisp.Height / 4);
            }
            if ((Code_EffD == 26) || (Code_EffD == 27))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_line((CadrDisp.Width + 1) / 2, CadrDisp.Height / 4);
            }
            if ((Code_EffD == 28) || (Code_EffD == 29))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_line((CadrDisp.Height + 1) / 2, CadrDisp.Height / 4);
            }
            if ((Code_EffD == 30) || (Code_EffD == 31))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_Bezier(CadrDisp.Width, CadrDisp.Height / 3);
            }
            if ((Code_EffD == 32) || (Code_EffD == 33))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_Bezier(CadrDisp.Height, CadrDisp.Width / 3);
            }
            if ((Code_EffD == 34) || (Code_EffD == 35))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_Bezier(CadrDisp.Width, CadrDisp.Height / 2);
            }
            if ((Code_EffD == 36) || (Code_EffD == 37))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_Bezier(CadrDisp.Height, CadrDisp.Height / 2);
            }
            if ((Code_EffD == 38) || (Code_EffD == 39))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // This wave's length is numD itself, so the table lines up with the step index.
                LPD = F_Sin(numD, 16D, 10D);
            }
            if ((Code_EffD == 40) || (Code_EffD == 41))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.Y = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                // This wave's length follows the text width, but Get_BitmapD reads LPD[f], so the
                // path has at least one point per step.
                LPD = F_Sin(Math.Max(bm_TXT.Width, numD), 16D, 10D);
            }
            if ((Code_EffD == 42) || (Code_EffD == 43))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_Sin(numD, 16D, 10D);
            }
            if ((Code_EffD == 44) || (Code_EffD == 45))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.Y = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                // The wave is sized to at least numD for the same reason as effects 40 and 41.
                LPD = F_Sin(Math.Max(bm_TXT.Width, numD), 16D, 10D);
            }
            if ((Code_EffD == 46) || (Code_EffD == 47))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.X = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // Effects 46 to 49 fill the two-dimensional table LPD_2D instead of LPD, so LPD
                // keeps its previous contents for them.
                LPD_2D = F_Bezier_2D(CadrDisp.Width, CadrDisp.Height);
            }
            if ((Code_EffD == 48) || (Code_EffD == 49))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD_2D = F_Bezier_2D(CadrDisp.Height, CadrDisp.Height);
            }
            if ((Code_EffD == 50) || (Code_EffD == 51))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                LPD = F_Sin(CadrDisp.Width, 4D, 10D);
            }
            if ((Code_EffD == 52) || (Code_EffD == 53))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.Y = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPD = F_Sin(CadrDisp.Height, 2D, 10D);
            }
            // Effect 54 stops once the text's midpoint has crossed the display. A display width of
            // 200, a text width of 300 and a Gam_D of 5 give (200 + 150) / 5 = 70 steps.
            if (Code_EffD == 54) { numD = (CadrDisp.Width + bm_TXT.Width / 2) / Gam_D; }
            if ((Code_EffD == 55) || (Code_EffD == 56))
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
                // LPA is only a source curve; its Y values are scaled by 4 and copied into LPD.
                LPA = F_Bezier(64, 83);
                // A new Point array starts zeroed, so every X in LPD stays 0 and only Y carries
                // the curve.
                LPD = new Point[CadrDisp.Width];
                for (int i = 0; i < CadrDisp.Width; i++)
                {
                    // i % 64 repeats the first 64 curve points, so the pattern repeats every 64
                    // pixels. For example, i = 130 reads LPA[2].
                    LPD[i].Y = LPA[i % 64].Y * 4;
                }
            }
            if ((Code_EffD == 57) || (Code_EffD == 58))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
                LPA = F_Bezier(64, 83);
                LPD = new Point[CadrDisp.Height];
                for (int i = 0; i < CadrDisp.Height; i++)
                {
                    LPD[i].Y = LPA[i % 64].Y * 4;
                }
            }
            if ((Code_EffD == 59) || (Code_EffD == 60))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
            }
            // Effects 61 and 62 ignore the sizes: a Gam_D of 5 gives 180 / 5 = 36 steps.
            if (Code_EffD == 61) { numD = 180 / Gam_D; }
            if (Code_EffD == 62) { numD = 180 / Gam_D; }
            if (Code_EffD == 63)
            {
                if (CadrDisp.Height > bm_TXT.Height)
                {
                    OffsetLoc.Y = (CadrDisp.Height - bm_TXT.Height) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
            }
            if (Code_EffD == 64)
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
            }
            if ((Code_EffD == 65) || (Code_EffD == 66))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                // The divisor is Gam_D + 1, so 500 pixels of travel with a Gam_D of 5 take 500 / 6
                // = 83 steps instead of 100.
                numD = (bm_TXT.Width + CadrDisp.Width) / (Gam_D + 1);
            }
            if ((Code_EffD == 67) || (Code_EffD == 68))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / (Gam_D + 1);
            }
            if ((Code_EffD == 69) || (Code_EffD == 70))
            {
                if (CadrDisp.Width > bm_TXT.Width)
                {
                    OffsetLoc.X = (CadrDisp.Width - bm_TXT.Width) / 2;
                }
                numD = (bm_TXT.Width + CadrDisp.Width) / (Gam_D + 1);
            }
            if ((Code_EffD == 71) || (Code_EffD == 72))
            {
                // LPB is only filled here; the stretched-width table below goes into LPC and LPD.
                LPB = F_Bezier(CadrDisp.Width, CadrDisp.Height / 8);
                int Temp_Width = CadrDisp.Width;
                // The width is stretched by π/2 only while the tables are built, and it is
                // restored before numD is computed. For example, a width of 200 becomes
                // (int)314.159 = 314.
                CadrDisp.Width = (int)(Temp_Width * Math.PI / 2);
                // Undoing the stretch gives the amplitude base back: (int)(2 * 314 / π) = 199, so
                // h = 99.
                int A = (int)(2 * CadrDisp.Width / Math.PI);
                int h = A / 2;
                // CadrDisp.Width / 2 is integer division, so with 314 the angle step is 90 / 157,
                // about 0.573 degrees per index. Over the loop the angle falls from 180 degrees to
                // about 0.6 degrees.
                double bh = 90D / (CadrDisp.Width / 2);
                LPC = new Point[CadrDisp.Width];
                LPD = new Point[CadrDisp.Width];
                double H = 0;
                for (int i = 0; i < CadrDisp.Width; i++)
                {
                    LPC[i].X = i;
                    // The cosine runs from -h up to almost +h, a curve that is flat at both ends
                    // and steep in the middle.
                    H = h * Math.Cos(Math.PI * (180 - (bh * i)) / 180);
                    // H is nudged away from zero before truncation, and h is added so that Y lies
                    // roughly in 0 to 2h.
                    if (H < 0) { LPC[i].Y = (int)(H - 0.1) + h; }
                    if (H == 0) { LPC[i].Y = (int)H; }
                    if (H > 0) { LPC[i].Y = (int)(H + 0.2) + h; }
                }
                // kk counts the places where the level changes between i and i + 1.
                int kk = 0;
                for (int i = 0; i < CadrDisp.Width - 1; i++)
                {
                    if (LPC[i].Y != LPC[i + 1].Y)
                    {
                        LPD[kk].X = kk;
                        // LPD[kk] pairs the change number kk with the index i where it happens.
                        // Changes sit close together in the steep middle and far apart at the flat
                        // ends, so successive Y values spread out near both ends.
                        LPD[kk].Y = LPC[i].X;
                        kk++;
                    }
                }
                // The array is trimmed to the kk change points found; it is never longer than the
                // stretched width.
                Array.Resize(ref LPD, kk);
                // The width is restored here, so numD and all later code use the real display
                // width.
                CadrDisp.Width = Temp_Width;
                numD = (bm_TXT.Width + CadrDisp.Width) / Gam_D;
            }
            if ((Code_EffD == 73) || (Code_EffD == 74))
            {
                // Effects 73 and 74 repeat the 71 and 72 construction along the height, stretching
                // and restoring CadrDisp.Height in the same way.
                LPB = F_Bezier(CadrDisp.Height, CadrDisp.Width / 8);
                int Temp_Height = CadrDisp.Height;
                CadrDisp.Height = (int)(Temp_Height * Math.PI / 2);
                int A = (int)(2 * CadrDisp.Height / Math.PI);
                int h = A / 2;
                double bh = 90D / (CadrDisp.Height / 2);
                LPC = new Point[CadrDisp.Height];
                LPD = new Point[CadrDisp.Height];
                double H = 0;
                for (int i = 0; i < CadrDisp.Height; i++)
                {
                    LPC[i].X = i;
                    H = h * Math.Cos(Math.PI * (180 - (bh * i)) / 180);
                    if (H < 0) { LPC[i].Y = (int)(H - 0.1) + h; }
                    if (H == 0) { LPC[i].Y = (int)H; }
                    if (H > 0) { LPC[i].Y = (int)(H + 0.2) + h; }
                }
                int kk = 0;
                for (int i = 0; i < CadrDisp.Height - 1; i++)
                {
                    if (LPC[i].Y != LPC[i + 1].Y)
                    {
                        LPD[kk].X = kk;
                        LPD[kk].Y = LPC[i].X;
                        kk++;
                    }
                }
                Array.Resize(ref LPD, kk);
                CadrDisp.Height = Temp_Height;
                // The height is already restored, so numD uses the real display height.
                numD = (bm_TXT.Height + CadrDisp.Height) / Gam_D;
            }
            // The caller gets the step count; the path tables and OffsetLoc stay in the form's
            // fields for the drawing code.
            return numD;
        }
    }
}
