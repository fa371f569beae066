/*
 * Computes, for the effect codes currently selected in Code_EffB and Code_EffC, how many steps an
 * effect runs, and prepares the data that effect needs in shared fields of the form. The step
 * count is a base span divided by the step size Gam_B or Gam_C, with integer division. The span is
 * a fixed number, the width or height of CadrDisp, or the measured extent of the text in bm_TXT.
 * As a side effect, the methods fill offset tables (LPB, LPC, LPD_2D) from the curve helpers or
 * Size_Text, or pre-render bitmaps (b_tmp, b_tmp1, b_tmp_C) from bm_TXT. Callers must set the
 * code, the step size, CadrDisp and bm_TXT first, and read those fields only after the call. A
 * code matched by no branch returns 0 and leaves every field untouched.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QP_V4
{
    public partial class Form_Cadr_Proc_Effect : Form
    {
        /// <summary>
        /// Each branch is a separate if rather than an else-if, but the codes do not overlap, so at
        /// most one branch runs. Integer division truncates: with Gam_B = 3, code 1 gives 100 / 3 =
        /// 33 steps. A Gam_B of 0 throws DivideByZeroException for every code except 500.
        /// </summary>
        public int Get_NumB()
        {
            int NumB = 0;

            if (Code_EffB == 1) { NumB = 100 / Gam_B; }
            // The curve table is built over the same 64-point span that is divided for the step
            // count, so step indexes up to NumB stay within the table when Gam_B is at least 1.
            if (Code_EffB == 2) { NumB = 64 / Gam_B; LPB = F_Sin(64, 16, CadrDisp.Height / 4); }
            if (Code_EffB == 3) { NumB = 60 / Gam_B; }
            if (Code_EffB == 4) { NumB = 180 / Gam_B; LPB = F_Sin(180, 4, 8); }
            if (Code_EffB == 5) { NumB = 60 / Gam_B; LPB = F_Sin(60, 16, CadrDisp.Height / 4); }
            // Codes 6 and 7 scale the second curve argument with Gam_B (Gam_B * 2), so changing
            // the step size also changes the generated curve, not only the step count.
            if (Code_EffB == 6) { NumB = CadrDisp.Width / Gam_B; LPB = F_Sin(CadrDisp.Width, Gam_B * 2, CadrDisp.Height / 8); }
            if (Code_EffB == 7) { NumB = CadrDisp.Width / Gam_B; LPB = F_Sin(CadrDisp.Width, Gam_B * 2, CadrDisp.Height / 4); }
            if (Code_EffB == 8) { NumB = CadrDisp.Height / Gam_B; LPB = F_Sin(CadrDisp.Height, Gam_B * 2, CadrDisp.Height / 15); }
            if (Code_EffB == 9) { NumB = CadrDisp.Height / Gam_B; LPB = F_Sin(CadrDisp.Height, Gam_B * 2, CadrDisp.Height / 8); }
            if (Code_EffB == 10) { NumB = CadrDisp.Width / Gam_B; LPB = F_Sin(CadrDisp.Width, 1, CadrDisp.Height); }
            if (Code_EffB == 11) { NumB = CadrDisp.Height / Gam_B; LPB = F_Sin(CadrDisp.Height, 2, CadrDisp.Height / 2); }
            if (Code_EffB == 12) { NumB = CadrDisp.Width / Gam_B; LPB = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 4); }
            if (Code_EffB == 13) { NumB = CadrDisp.Height / Gam_B; LPB = F_Sin(CadrDisp.Height, 8, CadrDisp.Height / 4); }
            // Codes 14 and 15 write the two-dimensional table LPD_2D and leave LPB as it was. Code
            // 15 passes the height for both arguments, while the step count still comes from the
            // width.
            if (Code_EffB == 14) { NumB = CadrDisp.Width / Gam_B; LPD_2D = F_Bezier_2D(CadrDisp.Width, CadrDisp.Height); }
            if (Code_EffB == 15) { NumB = CadrDisp.Width / Gam_B; LPD_2D = F_Bezier_2D(CadrDisp.Height, CadrDisp.Height); }

            if (Code_EffB == 16) { NumB = CadrDisp.Width / Gam_B; LPB = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 8); }
            if (Code_EffB == 17) { NumB = CadrDisp.Height / Gam_B; LPB = F_Sin(CadrDisp.Height, 8, CadrDisp.Width / 8); }
            if (Code_EffB == 18) { NumB = 360 / Gam_B; }
            if (Code_EffB == 19) { NumB = 360 / Gam_B; }
            if (Code_EffB == 20) { NumB = CadrDisp.Width / Gam_B; LPB = F_Bezier(64, 16); }
            if (Code_EffB == 21) { NumB = CadrDisp.Height / Gam_B; LPB = F_Bezier(64, 16); }
            if (Code_EffB == 22) { NumB = CadrDisp.Width / Gam_B; LPB = F_Sin(CadrDisp.Width, Gam_B * 8, CadrDisp.Height / 16); }
            if (Code_EffB == 23) { NumB = CadrDisp.Height / Gam_B; LPB = F_Sin(CadrDisp.Height, Gam_B * 8, CadrDisp.Height / 16); }
            // The division runs left to right: with Gam_B = 2, 255 / 2 = 127, then 127 / 4 = 31.
            // LPB is a zero-filled array of exactly NumB points, with no curve data.
            if (Code_EffB == 24) { NumB = 255 / Gam_B / 4; LPB = new Point[NumB]; }
            // LPB is sized to the full width, but only the first NumB entries get a Y value. Each
            // one repeats the 64-point Bezier table through z % 64, scaled by 4, so entry 70
            // copies entry 6. X stays 0, and entries past NumB stay zero.
            if (Code_EffB == 25) { NumB = CadrDisp.Width / Gam_B; Point[] LPX = F_Bezier(64, 83); LPB = new Point[CadrDisp.Width]; for (int z = 0; z < NumB; z++) { LPB[z].Y = LPX[z % 64].Y * 4; } }
            if (Code_EffB == 26) { NumB = CadrDisp.Height / Gam_B; Point[] LPX = F_Bezier(64, 83); LPB = new Point[CadrDisp.Height]; for (int z = 0; z < NumB; z++) { LPB[z].Y = LPX[z % 64].Y * 4; } }
            // Builds one triangle-wave cycle over 180 entries. Y rises 0..44, falls from 45 to 1
            // (at i = 45..89), keeps falling from 0 to -44 (at i = 90..134), then climbs from -45
            // to -1. The peak of 45 is at i = 45 and the trough of -45 is at i = 135.
            if (Code_EffB == 27 || Code_EffB == 28) { NumB = 180 / Gam_B; LPB = new Point[180]; for (int i = 0; i < 45; i++) { LPB[i].Y = i; } for (int i = 45; i < 90; i++) { LPB[i].Y = 90 - i; } for (int i = 90; i < 135; i++) { LPB[i].Y = 90 - i; } for (int i = 135; i < 180; i++) { LPB[i].Y = -180 + i; } }
            if (Code_EffB == 29) { NumB = (360 / Gam_B); }
            if (Code_EffB == 30) { NumB = CadrDisp.Width / Gam_B; LPB = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 4); }
            if (Code_EffB == 31) { NumB = CadrDisp.Height / Gam_B; LPB = F_Sin(CadrDisp.Height, 8, CadrDisp.Height / 4); }

            // Makes an inverted two-tone copy of bm_TXT in b_tmp. Any pixel with a channel above
            // 30 becomes black, and all others become white. The loops use CadrDisp.Width and
            // CadrDisp.Height as end bounds, so they cover columns CadrDisp.X to Width-1 and rows
            // CadrDisp.Y to Height-1. Pixels outside that range keep the new bitmap's default
            // value.
            if (Code_EffB == 32 || Code_EffB == 33 || Code_EffB == 34)//вывод прескейла в обратном цвете
            {
                NumB = 48 / Gam_B;
                b_tmp = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                Color c = Color.Black;

                for (int X = CadrDisp.X; X < CadrDisp.Width; X++)
                {
                    for (int Y = CadrDisp.Y; Y < CadrDisp.Height; Y++)
                    {
                        c = bm_TXT.GetPixel(X, Y);
                        if (c.B > 30 || c.R > 30 || c.G > 30) { b_tmp.SetPixel(X, Y, Color.Black); }
                        else { b_tmp.SetPixel(X, Y, Color.White); }
                    }//конец цикла по Y
                }//конец цикла по Х           
            }
            // b_tmp receives the whole of bm_TXT shrunk inside a uniform margin: 2 pixels on each
            // side for code 35, 4 for code 36. The effect then has a slightly smaller copy of the
            // text to work with.
            if (Code_EffB == 35 || Code_EffB == 36)
            {
                NumB = 60 / Gam_B;
                b_tmp = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                if (Code_EffB == 35)
                {
                    g_tmp.DrawImage(bm_TXT, new Rectangle(2, 2, bm_TXT.Width - 4, bm_TXT.Height - 4), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height),
                         GraphicsUnit.Pixel);
                }
                if (Code_EffB == 36)
                {
                    g_tmp.DrawImage(bm_TXT, new Rectangle(4, 4, bm_TXT.Width - 8, bm_TXT.Height - 8), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height),
                        GraphicsUnit.Pixel);

                }
            }

            // Code 37 prepares the same 4-pixel inset copy as code 36 but runs 48 base steps
            // instead of 60.
            if (Code_EffB == 37)
            {
                NumB = 48 / Gam_B;
                b_tmp = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(bm_TXT, new Rectangle(4, 4, bm_TXT.Width - 8, bm_TXT.Height - 8), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height),
                    GraphicsUnit.Pixel);
            }

            // Produces two complementary images. In b_tmp the left half is shrunk by a 5-pixel
            // inset and the right half is copied unchanged. In b_tmp1 the right half is shrunk and
            // the left half is copied unchanged.
            if (Code_EffB == 38)
            {
                NumB = 48 / Gam_B;
                b_tmp = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(bm_TXT, new Rectangle(5, 5, bm_TXT.Width / 2 - 5, bm_TXT.Height - 10), new Rectangle(0, 0, bm_TXT.Width / 2, bm_TXT.Height),
                    GraphicsUnit.Pixel);
                g_tmp.DrawImage(bm_TXT, new Rectangle(bm_TXT.Width / 2, 0, bm_TXT.Width / 2, bm_TXT.Height), new Rectangle(bm_TXT.Width / 2, 0, bm_TXT.Width / 2, bm_TXT.Height),
                    GraphicsUnit.Pixel);

                b_tmp1 = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                g_tmp1 = Graphics.FromImage(b_tmp1);
                // The destination starts at the middle column and is 5 pixels narrower than the
                // half, so the shrunk right half stays clear of the right edge.
                g_tmp1.DrawImage(bm_TXT, new Rectangle(bm_TXT.Width / 2, 5, bm_TXT.Width / 2 - 5, bm_TXT.Height - 10), new Rectangle(bm_TXT.Width / 2, 0, bm_TXT.Width / 2, bm_TXT.Height),
                    GraphicsUnit.Pixel);
                g_tmp1.DrawImage(bm_TXT, new Rectangle(0, 0, bm_TXT.Width / 2, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width / 2, bm_TXT.Height),
                    GraphicsUnit.Pixel);
            }

            // Code 39 does the same split as code 38 along the horizontal middle. b_tmp shrinks
            // the top half and keeps the bottom half, and b_tmp1 shrinks the bottom half and keeps
            // the top half.
            if (Code_EffB == 39)
            {
                NumB = 48 / Gam_B;
                b_tmp = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(bm_TXT, new Rectangle(5, 5, bm_TXT.Width - 10, bm_TXT.Height / 2 - 5), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height / 2),
                    GraphicsUnit.Pixel);
                g_tmp.DrawImage(bm_TXT, new Rectangle(0, bm_TXT.Height / 2, bm_TXT.Width, bm_TXT.Height / 2), new Rectangle(0, bm_TXT.Height / 2, bm_TXT.Width, bm_TXT.Height / 2),
                    GraphicsUnit.Pixel);

                b_tmp1 = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                g_tmp1 = Graphics.FromImage(b_tmp1);
                g_tmp1.DrawImage(bm_TXT, new Rectangle(5, bm_TXT.Height / 2, bm_TXT.Width - 10, bm_TXT.Height / 2 - 5), new Rectangle(0, bm_TXT.Height / 2, bm_TXT.Width, bm_TXT.Height / 2),
                    GraphicsUnit.Pixel);
                g_tmp1.DrawImage(bm_TXT, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height/2), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height/2),
                    GraphicsUnit.Pixel);
            }
            // Code 500 is the only branch that ignores Gam_B, so it always returns 60, and a zero
            // step size does not throw here.
            if (Code_EffB == 500) { NumB = 60; }

            return (NumB);
        }//конец Get_NumB

        /// <summary>
        /// Uses the same pattern as Get_NumB with Code_EffC and Gam_C, and writes to LPC and
        /// b_tmp_C. Codes 10 to 13 and similar codes divide half the width or height, so with a
        /// width of 800 and Gam_C = 4, code 10 gives 400 / 4 = 100.
        /// </summary>
        public int Get_NumC()
        {
            int NumC = 0;

            if (Code_EffC == 1) { NumC = 100 / Gam_C; }
            if (Code_EffC == 2) { NumC = CadrDisp.Width / Gam_C; }
            if (Code_EffC == 3) { NumC = CadrDisp.Width / Gam_C; }
            if (Code_EffC == 4) { NumC = CadrDisp.Height / Gam_C; }
            if (Code_EffC == 5) { NumC = CadrDisp.Height / Gam_C; }
            if (Code_EffC == 6) { NumC = CadrDisp.Width / Gam_C; }
            if (Code_EffC == 7) { NumC = CadrDisp.Width / Gam_C; }
            if (Code_EffC == 8) { NumC = CadrDisp.Height / Gam_C; }
            if (Code_EffC == 9) { NumC = CadrDisp.Height / Gam_C; }
            if (Code_EffC == 10) { NumC = (CadrDisp.Width / 2) / Gam_C; }
            if (Code_EffC == 11) { NumC = (CadrDisp.Height / 2) / Gam_C; }
            if (Code_EffC == 12) { NumC = (CadrDisp.Width / 2) / Gam_C; }
            if (Code_EffC == 13) { NumC = (CadrDisp.Height / 2) / Gam_C; }
            if (Code_EffC == 14) { NumC = 32 / Gam_C; }
            if (Code_EffC == 15) { NumC = 16 / Gam_C; }
            if (Code_EffC == 16) { NumC = CadrDisp.Width / Gam_C; }
            if (Code_EffC == 17) { NumC = CadrDisp.Width / Gam_C; }
            if (Code_EffC == 18) { NumC = CadrDisp.Height / Gam_C; }
            if (Code_EffC == 19) { NumC = CadrDisp.Height / Gam_C; }
            if (Code_EffC == 20) { NumC = (CadrDisp.Width / 2) / Gam_C; }
            if (Code_EffC == 21) { NumC = (CadrDisp.Height / 2) / Gam_C; }

            if (Code_EffC == 22) { NumC = (CadrDisp.Width) / Gam_C; }
            if (Code_EffC == 23) { NumC = (CadrDisp.Width) / Gam_C; }
            if (Code_EffC == 24) { NumC = (CadrDisp.Height) / Gam_C; }
            if (Code_EffC == 25) { NumC = (CadrDisp.Height) / Gam_C; }
            if (Code_EffC == 26) { NumC = (CadrDisp.Width / 2) / Gam_C; }
            if (Code_EffC == 27) { NumC = (CadrDisp.Height / 2) / Gam_C; }
            if (Code_EffC == 28) { NumC = (CadrDisp.Height / 2) / Gam_C; }
            if (Code_EffC == 29) { NumC = (CadrDisp.Height / 2) / Gam_C; }

            // These codes use a damped sine table whose third argument is twice the display
            // height. Paired codes (30/31, 32/33) share identical setup.
            if (Code_EffC == 30 || Code_EffC == 31) { NumC = CadrDisp.Width / Gam_C; LPC = F_SinDamped(CadrDisp.Width, 20, CadrDisp.Height * 2); }
            if (Code_EffC == 32 || Code_EffC == 33) { NumC = CadrDisp.Height / Gam_C; LPC = F_SinDamped(CadrDisp.Height, 20, CadrDisp.Height * 2); }
            if (Code_EffC == 34) { NumC = 64 / Gam_C; }
            // The width is first rounded down to a multiple of 16 and then halved. A width of 800
            // or 810 both give (50 * 8) = 400, so Gam_C = 2 gives 200.
            if (Code_EffC == 35) { NumC = (CadrDisp.Width / 16) * 8 / Gam_C; }
            if (Code_EffC == 36) { NumC = (CadrDisp.Width / 16) * 8 / Gam_C; }
            if (Code_EffC == 37) { NumC = (CadrDisp.Height / 8) * 8 / Gam_C; }
            if (Code_EffC == 38) { NumC = (CadrDisp.Height / 8) * 8 / Gam_C; }
            if (Code_EffC == 39 || Code_EffC == 40) { NumC = CadrDisp.Width / Gam_C; LPC = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 4); }
            if (Code_EffC == 41 || Code_EffC == 42) { NumC = CadrDisp.Height / Gam_C; LPC = F_Sin(CadrDisp.Height, 8, CadrDisp.Height / 4); }
            if (Code_EffC == 43 || Code_EffC == 44) { NumC = CadrDisp.Width / Gam_C; LPC = F_Sin(CadrDisp.Width, 4, CadrDisp.Height / 4); }
            if (Code_EffC == 45 || Code_EffC == 46) { NumC = CadrDisp.Height / Gam_C; LPC = F_Sin(CadrDisp.Height, 4, CadrDisp.Height / 4); }
            if (Code_EffC == 47 || Code_EffC == 48) { NumC = CadrDisp.Width / Gam_C; LPC = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 16); }
            if (Code_EffC == 49 || Code_EffC == 50) { NumC = CadrDisp.Height / Gam_C; LPC = F_Sin(CadrDisp.Height, 8, CadrDisp.Height / 16); }
            if (Code_EffC == 51 || Code_EffC == 52) { NumC = CadrDisp.Width / Gam_C; LPC = F_Sin(CadrDisp.Width, 4, CadrDisp.Height / 8); }
            if (Code_EffC == 53 || Code_EffC == 54) { NumC = CadrDisp.Height / Gam_C; LPC = F_Sin(CadrDisp.Height, 4, CadrDisp.Height / 8); }

            // The spiral table must be built before NumC, because the step count is derived from
            // the table's length instead of from the display size.
            if (Code_EffC == 55) { LPC = F_Spiral(CadrDisp.Width, CadrDisp.Height); NumC = LPC.Length / Gam_C; }
            if (Code_EffC == 56) { LPC = F_Spiral(CadrDisp.Width, CadrDisp.Height); NumC = LPC.Length / Gam_C; }
            if (Code_EffC == 57) { LPC = F_Spiral(CadrDisp.Width, CadrDisp.Height); NumC = LPC.Length / Gam_C; }
            if (Code_EffC == 58 || Code_EffC == 59 || Code_EffC == 60) { NumC = 32 / Gam_C; }

            if (Code_EffC == 61) { NumC = (CadrDisp.Width) / Gam_C / 2; }
            if (Code_EffC == 62) { NumC = (CadrDisp.Height) / Gam_C / 2; }
            if (Code_EffC == 63) { NumC = 255 / Gam_C / 4; }
            // With a height of 600 and Gam_C = 3, NumC is 300 / 3 = 100 and LPC gets 360 / 100 = 3
            // zeroed points. If Gam_C exceeds half the height, NumC is 0 and the array size
            // division throws.
            if (Code_EffC == 64 || Code_EffC == 65) { NumC = (CadrDisp.Height / 2) / Gam_C; LPC = new Point[360 / NumC]; }
            if (Code_EffC == 66) { NumC = (CadrDisp.Width) / Gam_C; }
            if (Code_EffC == 67) { NumC = (CadrDisp.Height) / Gam_C; }
            if (Code_EffC == 68) { NumC = (CadrDisp.Width) / Gam_C; }
            if (Code_EffC == 69) { NumC = (CadrDisp.Height) / Gam_C; }
            // Makes the same inverted two-tone copy as codes 32 to 34 of Get_NumB, with the same
            // threshold of 30, but writes to b_tmp_C.
            if (Code_EffC == 70)//вывод прескейла в обратном цвете
            {
                NumC = 48 / Gam_C;
                b_tmp_C = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                Color c = Color.Black;
                for (int X = CadrDisp.X; X < CadrDisp.Width; X++)
                {
                    for (int Y = CadrDisp.Y; Y < CadrDisp.Height; Y++)
                    {
                        c = bm_TXT.GetPixel(X, Y);
                        if (c.B > 30 || c.R > 30 || c.G > 30) { b_tmp_C.SetPixel(X, Y, Color.Black); }
                        else { b_tmp_C.SetPixel(X, Y, Color.White); }
                    }//конец цикла по Y
                }//конец цикла по Х           
            }

            if (Code_EffC == 71 || Code_EffC == 72 || Code_EffC == 73 || Code_EffC == 74)
            {
                // PM gives each source column (X % 8) a vertical offset of 0 to 3 inside a 4-row
                // band, so neighbouring columns of the spread text are staggered.
                int[] PM = new int[]{2, 3, 1, 3, 0, 2, 1, 0};
                Color c = Color.Black;

                // Size_Text supplies the bounds used below. Entries 0 and 1 give the first and end
                // row of the text, and entry 2 is overwritten with the step count, so the table
                // must hold at least three points.
                LPC = Size_Text();

                if (Code_EffC == 71 || Code_EffC == 73)
                {
                    // Each text row becomes a 4-row band. If the text spans rows 100 to 119
                    // (LPC[1].Y = 120), the bitmap is 80 rows high and NumC is (80 + 120) / Gam_C,
                    // which is 100 for Gam_C = 2.
                    b_tmp_C = new Bitmap(bm_TXT.Width, (LPC[1].Y - LPC[0].Y) * 4);
                    NumC = ((LPC[1].Y - LPC[0].Y) * 4 + LPC[1].Y) / Gam_C;
                }
                if (Code_EffC == 72 || Code_EffC == 74)
                {
                    // Codes 72 and 74 also paint three rows under each offset row. The last band
                    // starts at 4*rows-4, and the offset adds up to 3 plus up to 3 more, reaching
                    // 4*rows+2. The 4 extra rows keep those writes inside the bitmap.
                    b_tmp_C = new Bitmap(bm_TXT.Width, (LPC[1].Y - LPC[0].Y) * 4 + 4);
                    NumC = ((LPC[1].Y - LPC[0].Y) * 4 + 4 + LPC[1].Y) / Gam_C;
                }
                // The step count is stored in LPC[2].X so it travels with the table that the
                // effect reads later.
                LPC[2].X = NumC;

                for (int Y = LPC[0].Y; Y < LPC[1].Y; Y++)
                {
                    for (int X = 0; X < bm_TXT.Width; X++)
                    {
                        c = bm_TXT.GetPixel(X, Y);
                        // This threshold is 15, lower than the 30 used for the inverted copies, so
                        // dimmer text pixels also count as lit.
                        if (c.B > 15 || c.R > 15 || c.G > 15)
                        {
                            // A lit pixel at X = 10 in the third text row goes to row 2 * 4 +
                            // PM[2] = 9. For codes 71 and 73, the highest row written is 4*rows-1,
                            // which is the last row of the bitmap.
                            b_tmp_C.SetPixel(X, (Y - LPC[0].Y) * 4 + PM[X % 8], Color.White);
                            if (Code_EffC == 72 || Code_EffC == 74)
                            {
                                b_tmp_C.SetPixel(X, (Y - LPC[0].Y) * 4 + PM[X % 8] + 1, Color.White);
                                b_tmp_C.SetPixel(X, (Y - LPC[0].Y) * 4 + PM[X % 8] + 2, Color.White);
                                b_tmp_C.SetPixel(X, (Y - LPC[0].Y) * 4 + PM[X % 8] + 3, Color.White);
                            }
                        }
                    }//конец цикла по Х
                }//конец цикла по Y              
            }

            // Transposed form of codes 71 to 74. Each text column becomes a 4-column band, and the
            // stagger comes from PM indexed by Y % 8.
            if (Code_EffC == 75 || Code_EffC == 76 || Code_EffC == 77 || Code_EffC == 78)
            {
                int[] PM = new int[]{2, 3, 1, 3, 0, 2, 1, 0};
                Color c = Color.Black;

                LPC = Size_Text();

                // The single | on two bools evaluates both sides but gives the same result as ||.
                if (Code_EffC == 75 | Code_EffC == 77)
                {
                    b_tmp_C = new Bitmap((LPC[1].X - LPC[0].X) * 4, bm_TXT.Height);
                    NumC = ((LPC[1].X - LPC[0].X) * 4 + LPC[1].X) / Gam_C;
                }
                if (Code_EffC == 76 || Code_EffC == 78)
                {
                    b_tmp_C = new Bitmap((LPC[1].X - LPC[0].X) * 4 + 4, bm_TXT.Height);
                    NumC = ((LPC[1].X - LPC[0].X) * 4 + 4 + LPC[1].X) / Gam_C;
                }
                LPC[2].X = NumC;

                for (int X = LPC[0].X; X < LPC[1].X; X++)
                {
                    for (int Y = 0; Y < bm_TXT.Height; Y++)
                    {
                        c = bm_TXT.GetPixel(X, Y);
                        if (c.B > 15 || c.R > 15 || c.G > 15)
                        {
                            b_tmp_C.SetPixel((X - LPC[0].X) * 4 + PM[Y % 8], Y, Color.White);
                            if (Code_EffC == 76 | Code_EffC == 78)
                            {
                                b_tmp_C.SetPixel((X - LPC[0].X) * 4 + PM[Y % 8] + 1, Y, Color.White);
                                b_tmp_C.SetPixel((X - LPC[0].X) * 4 + PM[Y % 8] + 2, Y, Color.White);
                                b_tmp_C.SetPixel((X - LPC[0].X) * 4 + PM[Y % 8] + 3, Y, Color.White);
                            }
                        }
                    }//конец цикла по Y
                }//конец цикла по Х        
            }

            if (Code_EffC == 79)
            {
                LPC = Size_Text();
                // Codes 79 and 80 count four steps per text column, less one column. A text span
                // of 41 columns gives 40 * 4 / Gam_C, and the result is also stored in LPC[2].X.
                NumC = (LPC[1].X - LPC[0].X - 1) * 4 / Gam_C;
                LPC[2].X = NumC;
            }
            if (Code_EffC == 80)
            {
                LPC = Size_Text();
                NumC = (LPC[1].X - LPC[0].X - 1) * 4 / Gam_C;
                LPC[2].X = NumC;
            }

            if (Code_EffC == 81)
            {
                LPC = Size_Text();
                // Codes 81 and 82 use the same rule over text rows, and store the count in
                // LPC[2].Y instead of X.
                NumC = (LPC[1].Y - LPC[0].Y - 1) * 4 / Gam_C;
                LPC[2].Y = NumC;
            }
            if (Code_EffC == 82)
            {
                LPC = Size_Text();
                NumC = (LPC[1].Y - LPC[0].Y - 1) * 4 / Gam_C;
                LPC[2].Y = NumC;
            }

            // Codes 350, 290 and 300 ignore Gam_C. A width of 800 gives 50 * 40 = 2000 steps for
            // code 350, and 800 steps for codes 290 and 300.
            if (Code_EffC == 350) { NumC = (CadrDisp.Width / 16) * 40; }
            if (Code_EffC == 290) { NumC = (CadrDisp.Width); }
            if (Code_EffC == 300) { NumC = (CadrDisp.Width); }
            return (NumC);
        }//конец Get_NumC      
    }
}
