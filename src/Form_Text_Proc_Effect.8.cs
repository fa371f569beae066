/*
 * Maps the selected effect codes to an integer count and prepares the shared form fields that some
 * effects need. Get_NumA reads Code_EffA and Gam_A and may set LPA and b_tmp_A. Get_NumB reads
 * Code_EffB and Gam_B and may set LPB, LPD_2D, b_tmp, b_tmp1, g_tmp and g_tmp1. Most counts are a
 * frame extent (CadrDisp width or height) or a constant, integer-divided by Gam_A or Gam_B. The
 * bitmap-building codes derive their images from bm_TXT, and the codes that use Size_Text derive
 * their counts from the points it returns.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QP_V4
{
    public partial class Form_Text_Proc_Effect : Form
    {
        /// <summary>
        /// Each code is tested by its own if rather than else-if, but no code appears in two tests,
        /// so at most one branch runs. Code 0 and any unlisted code return 0 and leave LPA and
        /// b_tmp_A as they were. In every dividing branch a Gam_A of 0 throws
        /// DivideByZeroException. Division truncates, so a width of 100 with Gam_A 3 gives 33.
        /// </summary>
        public int Get_NumA()
        {

            int Num_A=0;

            if (Code_EffA == 0) 
            { 

            }
            if (Code_EffA == 1)//Затухание+Исчезание
            {
                // The count is fixed by the constant alone and ignores the frame size: Gam_A 3
                // gives 100/3 = 33.
                Num_A = 100 / Gam_A;
            }
            if (Code_EffA == 2)//Доворот→
            { 
                Num_A = CadrDisp.Width/Gam_A;
            }
            if (Code_EffA == 3)//Доворот←
            {
                Num_A = CadrDisp.Width / Gam_A;
            }
            if (Code_EffA == 4)//Доворот↑
            {
                Num_A = CadrDisp.Height / Gam_A;
            }
            if (Code_EffA == 5)//Доворот↓
            {
                Num_A = CadrDisp.Height / Gam_A;
            }

            if (Code_EffA == 6)//Синус→
            {
                Num_A = CadrDisp.Width / Gam_A;
            }
            if (Code_EffA == 7)//Синус←
            {
                Num_A = CadrDisp.Width / Gam_A;
            }
            if (Code_EffA == 8)//Синус↑
            {
                Num_A = CadrDisp.Height / Gam_A;
            }
            if (Code_EffA == 9)//Синус↓
            {
                Num_A = CadrDisp.Height / Gam_A;
            }

            if (Code_EffA == 10)//Жалюзи→
            {
                // Half the width is taken before dividing: a width of 128 with Gam_A 4 gives 64/4
                // = 16.
                Num_A = CadrDisp.Width / 2 / Gam_A;
            }
            if (Code_EffA == 11)//Жалюзи↓
            {
                 Num_A = CadrDisp.Height / 2 / Gam_A;
            }
            if (Code_EffA == 12)//Жалюзи←
            {
                 Num_A = CadrDisp.Width / 2 / Gam_A;
            }
            if (Code_EffA == 13)//Жалюзи↑
            {
                 Num_A = CadrDisp.Height / 2 / Gam_A;
            }

            if (Code_EffA == 14)//Волны→
            {
                // These two wave codes use constants instead of the frame: with Gam_A 2, code 14
                // gives 16 and code 15 gives 8.
                Num_A = 32 / Gam_A;
            }
            if (Code_EffA == 15)//Волны↓
            {
                Num_A = 16 / Gam_A;
            }

            if (Code_EffA == 16)//Страница→
            {
                Num_A = CadrDisp.Width / Gam_A;
            }
            if (Code_EffA == 17)//Страница←
            {
                Num_A = CadrDisp.Width / Gam_A;
            }
            if (Code_EffA == 18)//Страница↑
            {
                Num_A = CadrDisp.Height / Gam_A;
            }
            if (Code_EffA == 19)//Страница↓
            {
                 Num_A = CadrDisp.Height / Gam_A;
            }

            if (Code_EffA == 20)//Страница→_YES
            {
                Num_A = CadrDisp.Width / 2 / Gam_A;
            }
            if (Code_EffA == 21)//Страница↓_YES
            {
                Num_A = CadrDisp.Height / 2 / Gam_A;
            }
            if (Code_EffA == 22)//Круги+
            {
                Num_A = CadrDisp.Width / Gam_A;
            }
            if (Code_EffA == 23)//Круги-
            {
                Num_A = CadrDisp.Width / Gam_A;
            }
            if (Code_EffA == 24)//Ромб++
            {
                Num_A = CadrDisp.Height / Gam_A;
            }
            if (Code_EffA == 25)//Ромб--
            {
                Num_A = CadrDisp.Height / Gam_A;
            }

            if (Code_EffA == 26)//Сектор++
            {
                Num_A = CadrDisp.Width / 2 / Gam_A;
            }
            if (Code_EffA == 27)//Сектор--
            {
                Num_A = CadrDisp.Height / 2 / Gam_A;
            }
            if (Code_EffA == 28)// Круги в квадрат.
            {
                Num_A = CadrDisp.Height / 2 / Gam_A;
            }
            if (Code_EffA == 29)// Квадрат в круги.
            {
                Num_A = CadrDisp.Height / 2 / Gam_A;
            }
            if (Code_EffA == 30 || Code_EffA == 31)//Полоскании→
            {
                Num_A = CadrDisp.Width/Gam_A;
                // Codes 30 to 33 replace LPA as well as setting the count. The horizontal pair
                // passes the width as the first argument, the vertical pair passes the height, and
                // both pass 20 and twice the height.
                LPA = F_SinDamped(CadrDisp.Width, 20, CadrDisp.Height*2);
            }
            if (Code_EffA == 32 || Code_EffA == 33)//Полоскании↑
            {
                Num_A = CadrDisp.Height / Gam_A;
                LPA = F_SinDamped(CadrDisp.Height, 20, CadrDisp.Height * 2);
            }

            if (Code_EffA == 34) { Num_A = 64 / Gam_A; }
            // 16 divides the width before 8 multiplies it, so the result is not always half the
            // width. A width of 100 gives 100/16 = 6, then 6*8 = 48, and with Gam_A 2 the result
            // is 24.
            if (Code_EffA == 35) { Num_A = (CadrDisp.Width / 16 * 8) / Gam_A; }//скольжение →
            if (Code_EffA == 36) { Num_A = (CadrDisp.Width / 16 * 8) / Gam_A; }//скольжение ←
            // Dividing by 8 and multiplying by 8 rounds the height down to a multiple of 8: a
            // height of 30 gives 24 before the division by Gam_A.
            if (Code_EffA == 37) { Num_A = (CadrDisp.Height / 8 * 8) / Gam_A; }//скольжение ↓
            if (Code_EffA == 38) { Num_A = (CadrDisp.Height / 8 * 8) / Gam_A; }//скольжение ↑

            if (Code_EffA == 39 || Code_EffA == 40)//Переливание→
            {
                Num_A = CadrDisp.Width / Gam_A;
                // Codes 39 to 54 share one shape: the count comes from the width or height, and
                // LPA comes from F_Sin. Only the second argument (8 or 4) and the height fraction
                // in the third (1/4, 1/16 or 1/8) differ between the families.
                LPA = F_Sin(CadrDisp.Width, 8, CadrDisp.Height/4);
            }
            if (Code_EffA == 41 || Code_EffA == 42)//Переливание↑
            {
                Num_A = CadrDisp.Height / Gam_A;
                LPA = F_Sin(CadrDisp.Height, 8, CadrDisp.Height/4);
            }
            if (Code_EffA == 43 || Code_EffA == 44)//Перетекание→
            {
                Num_A = CadrDisp.Width / Gam_A;
                LPA = F_Sin(CadrDisp.Width, 4, CadrDisp.Height / 4);
            }
            if (Code_EffA == 45 || Code_EffA == 46)//Перетекание↑
            {
                Num_A = CadrDisp.Height / Gam_A;
                LPA = F_Sin(CadrDisp.Height, 4, CadrDisp.Height/4);
            }
            if (Code_EffA == 47 || Code_EffA == 48)//Перемешивание→
            {
                Num_A = CadrDisp.Width / Gam_A;
                LPA = F_Sin(CadrDisp.Width, 8, CadrDisp.Height/16);
            }
            if (Code_EffA == 49 || Code_EffA == 50)//Перемешивание↑
            {
                Num_A = CadrDisp.Height / Gam_A;
                LPA = F_Sin(CadrDisp.Height, 8, CadrDisp.Height/16);
            }
            if (Code_EffA == 51 || Code_EffA == 52)//Подмывы→
            {
                Num_A = CadrDisp.Width / Gam_A;
                LPA =F_Sin(CadrDisp.Width, 4, CadrDisp.Height / 8);
            }
            if (Code_EffA == 53 || Code_EffA == 54)//Подмывание↑
            {
                Num_A = CadrDisp.Height / Gam_A;
                LPA = F_Sin(CadrDisp.Height, 4, CadrDisp.Height / 8);
            }

            if (Code_EffA == 55)//Спираль←
            {
                // LPA must be generated before the division, because the count is taken from
                // LPA.Length. With Gam_A 1 the count equals the number of points returned.
                LPA = F_Spiral(CadrDisp.Width,CadrDisp.Height);
                Num_A = (LPA.Length)/ Gam_A;
            }
             if (Code_EffA == 56)//Спираль→
            {
                LPA = F_Spiral(CadrDisp.Width,CadrDisp.Height);
                Num_A = (LPA.Length)/ Gam_A;
            }
            if (Code_EffA == 57)//Спираль∞
            {
                LPA = F_Spiral(CadrDisp.Width,CadrDisp.Height);
                Num_A = (LPA.Length)/ Gam_A;
            }

            if (Code_EffA == 58 ||Code_EffA == 59 || Code_EffA == 60)//чередование 2 и затем 1
            {
                // Codes 58, 59 and 60 share one fixed base of 32: Gam_A 4 gives 8.
                Num_A = 32/Gam_A;
            }
            
            // Half of the width divided by Gam_A; the order of the two divisions does not change
            // the truncated result: width 128 and Gam_A 3 give 42/2 = 21.
            if (Code_EffA == 61) { Num_A = CadrDisp.Width / Gam_A/2; }//CpinUH
            if (Code_EffA == 62) { Num_A = CadrDisp.Height / Gam_A / 2; }
            // Gam_A is applied before the division by 4. Gam_A 1 gives 255/4 = 63, and Gam_A 2
            // gives 127/4 = 31.
            if (Code_EffA == 63) { Num_A =  255 / Gam_A / 4; }

            if (Code_EffA == 64 || Code_EffA == 65)//Сектор↻
            {
                Num_A = CadrDisp.Height /2/ Gam_A;
                // A Gam_A above half the height gives Num_A 0: no steps, and no points. Height 32
                // and Gam_A 2 give Num_A 8 and 360/8 = 45 points.
                if (Num_A > 0) LPA = new Point[360 / Num_A];
            }
            if (Code_EffA == 66) { Num_A = CadrDisp.Width / Gam_A; }//выравнивание
            if (Code_EffA == 67) { Num_A = CadrDisp.Height / Gam_A; }//выравнивание
            if (Code_EffA == 68) { Num_A = CadrDisp.Width / Gam_A; }//окно
            if (Code_EffA == 69) { Num_A = CadrDisp.Height / Gam_A; }//окно




            if (Code_EffA == 70)//скольжение max
            {
                
                
                // The count is a fixed 48 divided by Gam_A, so it does not depend on the size of
                // the mask built below.
                Num_A = (48) / Gam_A;

                // b_tmp_A matches bm_TXT in size, so the same x,y addresses both bitmaps in the
                // loop below.
                b_tmp_A = new Bitmap(bm_TXT.Width, bm_TXT.Height);

                Color col_Pix = Color.Black;

                // The loops run x from CadrDisp.X up to CadrDisp.Width and y from CadrDisp.Y up to
                // CadrDisp.Height. Any pixel outside that range keeps the new bitmap's initial
                // value.
                for (int x = CadrDisp.X; x < CadrDisp.Width; x++)
                {
                    for (int y = CadrDisp.Y; y < CadrDisp.Height; y++)
                    {
                        col_Pix = bm_TXT.GetPixel(x, y);
                        // A pixel counts as lit when any one channel exceeds 30. Lit pixels become
                        // black and all others white, so the mask is the inverse of the text: a
                        // pure black source pixel becomes white.
                        if (col_Pix.B > 30 || col_Pix.R > 30 || col_Pix.G > 30)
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

            if (Code_EffA == 71 || Code_EffA == 72 || Code_EffA == 73 || Code_EffA == 74)//подмывы
            {
                // Each column gets a vertical offset of 0 to 3 from this table, and the pattern
                // repeats every 8 columns: column 9 uses index 1 and so is shifted by 3.
                int[] DaY = new int[8] { 2, 3, 1, 3, 0, 2, 1, 0 };
                
                Color col_Pix = Color.Black;
                // LPA is replaced by the two points from Size_Text. Rows from LPA[0].Y up to, but
                // not including, LPA[1].Y are the only source rows copied.
                LPA = Size_Text();

                if (Code_EffA == 71 || Code_EffA == 73)
                {
                    // Each source row gets 4 rows in the new bitmap. LPA[0].Y = 10 and LPA[1].Y =
                    // 20 give a height of 40, and the largest target row, 9*4+3 = 39, still fits.
                    b_tmp_A= new Bitmap(bm_TXT.Width, ((LPA[1].Y - LPA[0].Y) * 4));
                    // The count covers the stretched height plus LPA[1].Y. With the same numbers,
                    // (40+20)/Gam_A = 60 at Gam_A 1 and 30 at Gam_A 2.
                    Num_A = (((LPA[1].Y - LPA[0].Y) * 4) + LPA[1].Y) / Gam_A;
                }
                if (Code_EffA == 72 || Code_EffA == 74)
                {
                    // Codes 72 and 74 also paint the three rows under each placed pixel. The last
                    // source row therefore reaches (h-1)*4+3+3 = 4h+2, where h is LPA[1].Y minus
                    // LPA[0].Y, and the 4 extra rows keep that inside the bitmap.
                    b_tmp_A = new Bitmap(bm_TXT.Width, ((LPA[1].Y - LPA[0].Y) * 4)+4);
                    Num_A = (((LPA[1].Y - LPA[0].Y) * 4)+4 + LPA[1].Y) / Gam_A;
                }
                
                for (int y = LPA[0].Y; y < LPA[1].Y; y++)
                {
                    for (int x = 0; x < bm_TXT.Width; x++)
                    {
                        col_Pix = bm_TXT.GetPixel(x, y);
                        // The lit test here uses 15 as its threshold, not 30 as in code 70, and
                        // only lit pixels are written. Every other pixel of b_tmp_A keeps its
                        // initial value.
                        if (col_Pix.B > 15 || col_Pix.R > 15 || col_Pix.G > 15)
                        {
                            // Source row y lands at its 4-row slot plus the column's table offset.
                            // For y = LPA[0].Y+2 and x = 4, the target row is 2*4 + DaY[4] = 8 + 0
                            // = 8.
                            b_tmp_A.SetPixel(x, (y - LPA[0].Y) * 4 + DaY[x % 8], Color.White);
                            if (Code_EffA == 72 || Code_EffA == 74)
                            {
                                b_tmp_A.SetPixel(x, ((y - LPA[0].Y) * 4) + DaY[x %8]+1, Color.White);
                                b_tmp_A.SetPixel(x, ((y - LPA[0].Y) * 4) + DaY[x %8]+2, Color.White);
                                b_tmp_A.SetPixel(x, ((y - LPA[0].Y) * 4) + DaY[x %8]+3, Color.White);
                            }
                        }

                    }
                }
            }
            if (Code_EffA == 75 || Code_EffA == 76 || Code_EffA == 77 || Code_EffA == 78)//подмывы ↑
            {
                // Same scheme as codes 71 to 74, turned on its side. Columns from LPA[0].X to
                // LPA[1].X are stretched 4 times horizontally, and each row's offset comes from
                // this table indexed by y % 8.
                int[] DaX = new int[8] { 2, 3, 1, 3, 0, 2, 1, 0 };

                Color col_Pix = Color.Black;
                
                LPA = Size_Text();

                // The single | evaluates both comparisons but selects the same two codes that ||
                // would.
                if (Code_EffA == 75 | Code_EffA == 77)
                {
                    // A text span of 25 columns gives a width of 100 and a count of (100 +
                    // LPA[1].X)/Gam_A. Codes 76 and 78 add 4 columns for the three extra pixels
                    // painted to the right.
                    b_tmp_A = new Bitmap(((LPA[1].X - LPA[0].X)*4), bm_TXT.Height);
                    Num_A = ((((LPA[1].X - LPA[0].X) * 4) + LPA[1].X) / Gam_A);
                }

                if (Code_EffA == 76 || Code_EffA == 78)
                {
                    b_tmp_A = new Bitmap(((LPA[1].X - LPA[0].X) * 4)+4, bm_TXT.Height);
                    Num_A = ((((LPA[1].X - LPA[0].X) * 4) + 4 + LPA[1].X) / Gam_A);
                }
                for (int x = LPA[0].X; x < LPA[1].X; x++)
                {
                    for (int y = 0; y < bm_TXT.Height; y++)
                    {
                        col_Pix = bm_TXT.GetPixel(x, y);
                        if (col_Pix.B > 15 || col_Pix.R > 15 || col_Pix.G > 15)
                        {
                            // Column x = LPA[0].X+1 at row y = 9 goes to 1*4 + DaX[1] = 4 + 3 = 7.
                            b_tmp_A.SetPixel(((x - LPA[0].X) * 4) + DaX[y % 8], y, Color.White);

                            if (Code_EffA == 76 | Code_EffA == 78)
                            {
                                b_tmp_A.SetPixel(((x - LPA[0].X) * 4) + DaX[y % 8]+1, y, Color.White);
                                b_tmp_A.SetPixel(((x - LPA[0].X) * 4) + DaX[y % 8] + 2, y, Color.White);
                                b_tmp_A.SetPixel(((x - LPA[0].X) * 4) + DaX[y % 8] + 3, y, Color.White);
                            }
                        }

                    }
                }
            }



            if (Code_EffA == 79)//перемешивание→
            {
                LPA = Size_Text();
                // The count is four times the horizontal span of the text from Size_Text: a span
                // of 50 gives 200/Gam_A. Codes 81 and 82 use the vertical span in the same way.
                Num_A = (((LPA[1].X - LPA[0].X) * 4)) / Gam_A;
            }
            if (Code_EffA == 80)//перемешивание←
            {
                LPA = Size_Text();
                Num_A = (((LPA[1].X - LPA[0].X) * 4)) / Gam_A;
            }
            if (Code_EffA == 81)//перемешивание↑
            {
                LPA = Size_Text();
                Num_A = (((LPA[1].Y - LPA[0].Y) * 4)) / Gam_A;
            }
            if (Code_EffA == 82)//перемешивание↓
            {
                LPA = Size_Text();
                Num_A = (((LPA[1].Y - LPA[0].Y) * 4)) / Gam_A;
            }
            if (Code_EffA == 83)//wind→──
            {
                Num_A = CadrDisp.Width / Gam_A;
            }
            if (Code_EffA == 84)//ветер→
            {
                Num_A = CadrDisp.Width / Gam_A;
            }
            if (Code_EffA == 85)//ветер↓
            {
                Num_A = CadrDisp.Height / Gam_A;
            }
            if (Code_EffA == 86)//ветер↑
            {
                Num_A = CadrDisp.Height / Gam_A;
            }
            // The broom codes use half the width for 87 and 89 and half the height for 88 and 90:
            // a height of 64 with Gam_A 2 gives 16.
            if (Code_EffA == 87) { Num_A = CadrDisp.Width / 2 / Gam_A; }//метла→
            if (Code_EffA == 88) { Num_A = CadrDisp.Height / 2 / Gam_A; }//метла↓
             if (Code_EffA == 89) { Num_A = CadrDisp.Width / 2 / Gam_A; }//метла→
            if (Code_EffA == 90) { Num_A = CadrDisp.Height / 2 / Gam_A; }//метла↓

            // These three codes ignore Gam_A. For code 350, a width of 64 gives 64/16*40 = 160,
            // and codes 290 and 300 return the width unchanged.
            if (Code_EffA == 350) { Num_A = (CadrDisp.Width / 16 * 40); }
            if (Code_EffA == 290) { Num_A = CadrDisp.Width; }//Страница↓ сдвиг
            if (Code_EffA == 300) { Num_A = CadrDisp.Width; }//Страница↑ сдвиг
            return Num_A;
        }

        /// <summary>
        /// Same dispatch as Get_NumA, driven by Code_EffB and Gam_B. Code 0 and any unlisted code
        /// return 0. A Gam_B of 0 throws in every branch that divides by it, and for codes 6 to 9,
        /// 22 and 23 the division happens before the F_Sin call.
        /// </summary>
        public int Get_NumB()
        {

            int Num_B=0;

            if (Code_EffB == 0) { }
            if (Code_EffB == 1)//Затухание+Исчезание
            {
                Num_B = 100 / Gam_B;
            }
            if (Code_EffB == 2)//
            {

                Num_B = 64/Gam_B;
                // Both the count and the curve are built from a fixed 64, so the frame width plays
                // no part here; only the third F_Sin argument depends on the frame height.
                LPB=F_Sin(64, 16, CadrDisp.Height / 4);

            }
            if (Code_EffB == 3)//Скатывание+Исчезание
            { Num_B = 60/Gam_B; }
            if (Code_EffB == 4)//Смена→
            { Num_B = 180 / Gam_B; LPB = F_Sin(180, 4, 8); }
            if (Code_EffB == 5)//Смена↻+Исчезание
            {

                Num_B = 60/Gam_B;
                LPB = F_Sin(60, 16, CadrDisp.Height / 4);

            }
             if (Code_EffB == 6)//Синус→
            { 
                Num_B = CadrDisp.Width/Gam_B;
                // For codes 6 to 9 the second F_Sin argument is Gam_B*2, so the generated curve
                // changes with Gam_B as well as the count.
                LPB = F_Sin(CadrDisp.Width, (Gam_B * 2), CadrDisp.Height / 8);
            }
             if (Code_EffB == 7)//Колебание→
            { 
                Num_B = CadrDisp.Width/Gam_B;
                LPB = F_Sin(CadrDisp.Width, (Gam_B * 2), CadrDisp.Height / 4);
            }
            if (Code_EffB == 8)//Колебание↓
            { 
                Num_B = CadrDisp.Height/Gam_B;
                LPB = F_Sin(CadrDisp.Height, (Gam_B * 2), CadrDisp.Height / 15);
            }
            if (Code_EffB == 9)//Колебание↻
            { 
                Num_B = CadrDisp.Height/Gam_B;
                LPB = F_Sin(CadrDisp.Height, (Gam_B * 2), CadrDisp.Height / 8);
            }
            if(Code_EffB == 10)//ена→
            {
                Num_B = CadrDisp.Width/Gam_B; 
                LPB = F_Sin(CadrDisp.Width, 1, CadrDisp.Height);
            }

            if (Code_EffB == 11)//лиана
            {
                Num_B = CadrDisp.Height/Gam_B;
                LPB = F_Sin(CadrDisp.Height, 2, CadrDisp.Height / 2);
            }
            
            if (Code_EffB == 12)//прибой→
            { Num_B = CadrDisp.Width/Gam_B;
              LPB = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 4);
            }
            
            if (Code_EffB == 13)//прибой↓
            { Num_B  = CadrDisp.Height/Gam_B; 
            LPB = F_Sin(CadrDisp.Height, 8, CadrDisp.Height / 4);
            
            }
            if (Code_EffB == 14)//Круги+
            {
                Num_B = CadrDisp.Width/Gam_B;

                // Codes 14 and 15 fill LPD_2D from F_Bezier_2D and leave LPB unchanged.
                LPD_2D = F_Bezier_2D(CadrDisp.Width, CadrDisp.Height);
            }
            if (Code_EffB == 15)//Круги-
            { 
                Num_B = CadrDisp.Width/Gam_B;
                LPD_2D = F_Bezier_2D(CadrDisp.Height, CadrDisp.Height);
            }
            if (Code_EffB == 16)//Зеркало-↔
            {
                Num_B = CadrDisp.Width / Gam_B;
                LPB = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 8);
            }
            if (Code_EffB == 17)//Зеркало-↕
            {
                Num_B = CadrDisp.Height / Gam_B;
                LPB = F_Sin(CadrDisp.Height, 8, CadrDisp.Width / 8);
            }

            if (Code_EffB == 18)//Волны↻
            { 
                Num_B = 360/Gam_B;
            }
            if (Code_EffB == 19)//Волны↺
            { 
                Num_B = 360/Gam_B; 
            }
            if (Code_EffB == 20)//Жалюзи→
            { 
                Num_B = CadrDisp.Width/Gam_B;
                // The curve arguments are fixed at 64 and 16 whatever the frame size; only the
                // count follows the width or height.
                LPB = F_Bezier(64, 16);
            }
            if (Code_EffB == 21)//Жалюзи↓
            { Num_B = CadrDisp.Height/Gam_B;
            LPB = F_Bezier(64, 16);
            }
            if (Code_EffB == 22)//Страница_surf
            { 
                Num_B = CadrDisp.Width/Gam_B;
                LPB = F_Sin(CadrDisp.Width, (Gam_B * 8), CadrDisp.Height / 16);
            }
            if (Code_EffB == 23)//Страница_surf
            {
                Num_B = CadrDisp.Height/Gam_B;
                LPB = F_Sin(CadrDisp.Height, (Gam_B * 8), CadrDisp.Height / 16);
            }
            if (Code_EffB == 24)//Ромб+-
            {
                Num_B = 255 / Gam_B / 4;
                // LPB is allocated at exactly the count and is not filled here, so every element
                // starts as Point(0,0). Gam_B 1 gives 63 elements.
                LPB = new Point[Num_B];
            }
            if (Code_EffB == 25)//быстрая - медленная
            {
                Num_B = CadrDisp.Width / Gam_B;
                Point[] LP_X = new Point[64];
                LP_X =F_Bezier(64, 83);

                // LPB is sized to the full width while the loop fills only the first Num_B
                // entries, which stays in range for any Gam_B of 1 or more. The 64-point curve
                // repeats through xx % 64, with Y scaled by 4 and X left at 0: for a width of 128
                // and Gam_B 1, entries 64 to 127 reuse points 0 to 63.
                LPB = new Point[CadrDisp.Width];

                for (int xx = 0; xx < Num_B; xx++)
                {
                    LPB[xx].Y = LP_X[xx % 64].Y * 4;
                }


            }
            if (Code_EffB == 26)//быстрая - медленная
            {
                Num_B = CadrDisp.Height / Gam_B;
                Point[] LP_X = new Point[64];
                LP_X = F_Bezier(64, 83);

                // Same as code 25, but sized and counted by the height.
                LPB = new Point[CadrDisp.Height];

                for (int xx = 0; xx < Num_B; xx++)
                {
                    LPB[xx].Y = LP_X[xx % 64].Y*4 ;
                }


            }
            if (Code_EffB == 27 || Code_EffB == 28)//Гармошка
            {
                Num_B = 180 / Gam_B; 
                // The four loops build one cycle of a triangle wave with a peak of 45. Entries 0
                // to 44 rise from 0 to 44, entries 45 to 89 fall from 45 to 1, entries 90 to 134
                // go from 0 down to -44, and entries 135 to 179 climb from -45 to -1.
                LPB = new Point[180];
                for (int xx = 0; xx < 45; xx++){ LPB[xx].Y=xx; }
                for (int xx = 45; xx < 90; xx++) { LPB[xx].Y = 90-xx; }
                for (int xx = 90; xx < 135; xx++) { LPB[xx].Y = 90-xx; }
                for (int xx = 135; xx < 180; xx++) { LPB[xx].Y = -180+xx; }
           }

            if (Code_EffB == 29)//Медленная - быстрая - медленная
            { 
                Num_B = 360/Gam_B; 
            }
            if (Code_EffB == 30)//ширма↔ 
            {
                Num_B = CadrDisp.Width / Gam_B; 
                LPB = F_Sin(CadrDisp.Width, 8, CadrDisp.Height/ 4);
            }
            if (Code_EffB == 31)//ширма↕
            {
                Num_B = CadrDisp.Height / Gam_B; 
                LPB = F_Sin(CadrDisp.Height, 8, CadrDisp.Height /4);
            }
            if (Code_EffB == 32 || Code_EffB == 33 || Code_EffB == 34)//затухание с помощью скольжения
            {
                Num_B = 48 / Gam_B;

                // Same inverted mask as Get_NumA code 70, written to b_tmp: any channel above 30
                // becomes black, everything else white.
                b_tmp = new Bitmap(bm_TXT.Width, bm_TXT.Height);

                Color col_Pix = Color.Black;
                for (int x = CadrDisp.X; x < CadrDisp.Width; x++)
                {
                    for (int y = CadrDisp.Y; y < CadrDisp.Height; y++)
                    {
                        col_Pix = bm_TXT.GetPixel(x, y);
                        if (col_Pix.B > 30 || col_Pix.R > 30 || col_Pix.G > 30)
                        {
                            b_tmp.SetPixel(x, y, Color.Black);
                        }
                        else
                        {
                            b_tmp.SetPixel(x, y, Color.White);
                        }

                    }
                }
            }
            if (Code_EffB == 35 || Code_EffB == 36)//Сжатие-по края
            {
                Num_B = 60 / Gam_B;

                b_tmp = new Bitmap(bm_TXT.Width, bm_TXT.Height);

                // g_tmp stays attached to b_tmp after this method returns.
                g_tmp = Graphics.FromImage(b_tmp);
                if (Code_EffB == 35)//сжат-
                {
                    // bm_TXT is scaled into a box inset 2 pixels on each side: a 64x32 image is
                    // drawn as 60x28 at (2,2).
                    g_tmp.DrawImage(bm_TXT, new Rectangle(2, 2, bm_TXT.Width - 4, bm_TXT.Height - 4), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                }
                if (Code_EffB == 36)//сжат--
                {
                    // The inset is 4 pixels on each side: 64x32 becomes 56x24 at (4,4).
                    g_tmp.DrawImage(bm_TXT, new Rectangle(4, 4, bm_TXT.Width - 8, bm_TXT.Height - 8), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                }
                
            }
            if (Code_EffB == 37)//Сжатие вверх
            {
                Num_B = 48 / Gam_B;

                b_tmp = new Bitmap(bm_TXT.Width, bm_TXT.Height);

                g_tmp = Graphics.FromImage(b_tmp);

                // Code 37 builds the same 4-pixel inset image as code 36, but with a count of
                // 48/Gam_B instead of 60/Gam_B.
                g_tmp.DrawImage(bm_TXT, new Rectangle(4, 4, bm_TXT.Width - 8, bm_TXT.Height - 8), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 38)//Дробление
            {
                Num_B = 48 / Gam_B;

                b_tmp = new Bitmap(bm_TXT.Width, bm_TXT.Height);

                g_tmp = Graphics.FromImage(b_tmp);

                // b_tmp squeezes the left half into a box inset 5 pixels on the left, top and
                // bottom, and copies the right half one to one. For a 64x32 image, the left half
                // 32x32 is drawn into (5,5,27,22).
                g_tmp.DrawImage(bm_TXT, new Rectangle(5, 5, bm_TXT.Width/2-5, bm_TXT.Height-10), new Rectangle(0, 0, bm_TXT.Width/2, bm_TXT.Height), GraphicsUnit.Pixel);
                g_tmp.DrawImage(bm_TXT, new Rectangle(bm_TXT.Width/2, 0, bm_TXT.Width/2, bm_TXT.Height), new Rectangle(bm_TXT.Width/2, 0, bm_TXT.Width/2, bm_TXT.Height), GraphicsUnit.Pixel);

                b_tmp1 = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                g_tmp1 = Graphics.FromImage(b_tmp1);
                // b_tmp1 is the mirror of b_tmp: the right half is squeezed into an inset box
                // ending 5 pixels from the right edge, and the left half is copied unchanged.
                g_tmp1.DrawImage(bm_TXT, new Rectangle(bm_TXT.Width / 2, 5, bm_TXT.Width / 2-5, bm_TXT.Height-10), new Rectangle(bm_TXT.Width/2, 0, bm_TXT.Width/2, bm_TXT.Height), GraphicsUnit.Pixel);
                g_tmp1.DrawImage(bm_TXT, new Rectangle(0, 0, bm_TXT.Width / 2, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width/2, bm_TXT.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 39)//Дробление с середины
            {
                Num_B = 48 / Gam_B;

                b_tmp = new Bitmap(bm_TXT.Width, bm_TXT.Height);

                g_tmp = Graphics.FromImage(b_tmp);

                // Same split as code 38 but across the height. b_tmp squeezes the top half into a
                // box inset 5 pixels on the left, right and top, and copies the bottom half one to
                // one.
                g_tmp.DrawImage(bm_TXT, new Rectangle(5, 5, bm_TXT.Width-10, bm_TXT.Height/2-5), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height/2), GraphicsUnit.Pixel);
                g_tmp.DrawImage(bm_TXT, new Rectangle(0, bm_TXT.Height/2, bm_TXT.Width, bm_TXT.Height/2), new Rectangle(0, bm_TXT.Height/2, bm_TXT.Width, bm_TXT.Height/2), GraphicsUnit.Pixel);

                b_tmp1 = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                g_tmp1 = Graphics.FromImage(b_tmp1);
                // b_tmp1 squeezes the bottom half, ending 5 pixels above the bottom edge, and
                // keeps the top half unchanged.
                g_tmp1.DrawImage(bm_TXT, new Rectangle(5, bm_TXT.Height/2, bm_TXT.Width-10, bm_TXT.Height/2-5), new Rectangle(0, bm_TXT.Height/2, bm_TXT.Width, bm_TXT.Height/2), GraphicsUnit.Pixel);
                g_tmp1.DrawImage(bm_TXT, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height / 2), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height/2), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 500)//9 по кругу - 30
            {
                // A fixed count of 60 that ignores Gam_B.
                Num_B = 60;
            }
            return Num_B;
        }
    }
}
