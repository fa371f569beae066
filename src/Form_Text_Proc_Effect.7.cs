/*
 * Renders one frame of a text transition effect. It creates a new bitmap the size of CadrDisp and
 * draws the prepared text image bm_TXT into it by one of many numbered recipes chosen by
 * Code_EffC, with the step number f scaled by Gam_C as the pixel offset for that step. Most
 * recipes only move, crop, stretch or squeeze bm_TXT with DrawImage. Others read per-step amounts
 * from the point table LPC or alpha values from Line_Fead, or draw a second image b_tmp_C; some
 * codes build b_tmp_C inside the call and others expect it to be ready beforehand. Fead_Lock
 * decides whether the frame starts black, and Mode_3D decides whether the frame is returned as is
 * or passed through bmp_3D. The only fields it writes are b_tmp_C and g_tmp_C.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenzokuSource;
using System.Media;
using System.Drawing.Imaging;

namespace QP_V4
{
    public partial class Form_Text_Proc_Effect : Form
    {
        /// <summary>
        /// Returns a new bitmap that the caller owns. f is the step number and f*Gam_C is the
        /// offset most codes use, so f*Gam_C must stay inside the range each code allows, such as
        /// below LPC.Length wherever LPC is indexed by it. Code_EffC is never changed here, so at
        /// most one of the separate if blocks below runs.
        /// </summary>
        public Bitmap Get_BitmapC(int f)
        {
            // The frame is sized from CadrDisp, not from bm_TXT, and every source rectangle below
            // uses the same CadrDisp sizes.
            Bitmap bm = new Bitmap(CadrDisp.Width, CadrDisp.Height);
            Graphics g = Graphics.FromImage(bm);

            // With Fead_Lock set, the frame starts opaque black, so any area a recipe leaves
            // undrawn comes out black; otherwise those areas keep the new bitmap's initial pixels.
            if (Fead_Lock == true)
                g.Clear(Color.Black);

            // Code 0 draws nothing, so the returned frame is just the blank or black start.
            if (Code_EffC == 0)
            {

            }

            // Code 1 copies bm_TXT unchanged, one source pixel to one frame pixel.
            if (Code_EffC == 1)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            // Codes 2 to 5 slide the whole image by f*Gam_C: 2 moves it right, 3 left, 4 up and 5
            // down. With Gam_C 2 and f 5 the shift is 10 pixels, and the 10 columns pushed past
            // the edge fall outside the frame.
            if (Code_EffC == 2)
                g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            if (Code_EffC == 3)
                g.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            if (Code_EffC == 4)
                g.DrawImage(bm_TXT, new Rectangle(0, -(f * Gam_C), CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            if (Code_EffC == 5)
                g.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            // Codes 6 to 9 are in-place wipes: source and destination rectangles match, so pixels
            // never move and only the visible part shrinks. Code 6 hides the columns left of
            // f*Gam_C, so at offset 10 only columns 10 onward remain.
            if (Code_EffC == 6)
                g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

            // Code 7 keeps columns 0 to Width-f*Gam_C and erases from the right; the visible width
            // reaches zero when f*Gam_C equals Width.
            if (Code_EffC == 7)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width-f*Gam_C, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width-f*Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
            // Code 8 erases rows from the bottom and code 9 erases them from the top.
            if (Code_EffC == 8)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height-f*Gam_C),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height-f*Gam_C), GraphicsUnit.Pixel);
            if (Code_EffC == 9)
                g.DrawImage(bm_TXT, new Rectangle(0,f* Gam_C, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0,f* Gam_C, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

            // Code 10 opens a gap at the centre: the right piece starts at Width/2+f*Gam_C and the
            // left piece ends at Width/2-f*Gam_C. With Width 128 and offset 10, the gap spans
            // columns 54 to 74.
            if (Code_EffC == 10)
            {
                g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2+f*Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(CadrDisp.Width / 2 + f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width / 2-f*Gam_C, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width / 2- f * Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            // Code 11 opens the same gap along rows.
            if (Code_EffC == 11)
            {
                g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2 + f * Gam_C, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, CadrDisp.Height / 2 + f * Gam_C, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2 - f * Gam_C),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2 - f * Gam_C), GraphicsUnit.Pixel);
            }
            // Code 12 closes toward the centre: each half keeps Width/2-f*Gam_C columns next to
            // the middle. With Width 128 and offset 10, the visible columns are 10 to 64 and 64 to
            // 118.
            if (Code_EffC == 12)
            {
                g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width / 2-f*Gam_C, CadrDisp.Height),
                    new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width / 2-f*Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);

                g.DrawImage(bm_TXT, new Rectangle(f*Gam_C, 0, CadrDisp.Width / 2-f*Gam_C, CadrDisp.Height),
                    new Rectangle(f*Gam_C, 0, CadrDisp.Width / 2-f*Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            // Code 13 does the same toward the middle row.
            if (Code_EffC == 13)
            {
                g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height/2, CadrDisp.Width, CadrDisp.Height / 2-f*Gam_C),
                    new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height / 2-f*Gam_C), GraphicsUnit.Pixel);

                g.DrawImage(bm_TXT, new Rectangle(0, f*Gam_C, CadrDisp.Width, CadrDisp.Height / 2-f*Gam_C),
                    new Rectangle(0,f*Gam_C, CadrDisp.Width, CadrDisp.Height / 2-f*Gam_C), GraphicsUnit.Pixel);
            }

            // Code 14 cuts the image into 32-column bands and shows the first 31-f*Gam_C columns
            // of each band, so all bands shrink together. At offset 10, the band starting at
            // column 64 shows columns 64 to 84.
            if (Code_EffC == 14)
            {
                for (int i = 0; i < CadrDisp.Width; i += 32)
                {
                    g.DrawImage(bm_TXT, new Rectangle(i, 0, 31 - f * Gam_C, CadrDisp.Height),
                        new Rectangle(i, 0,31- f * Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            // Code 15 does the same with 16-row bands that are 15-f*Gam_C rows high.
            if (Code_EffC == 15)
            {
                for (int i = 0; i < CadrDisp.Height; i += 16)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, i, CadrDisp.Width, 15-f*Gam_C),
                        new Rectangle(0, i, CadrDisp.Width, 15-f*Gam_C), GraphicsUnit.Pixel);
                }
            }

            // Codes 16 to 21 stretch a shrinking source rectangle over the whole frame. Code 16
            // takes Width-f*Gam_C columns from the left, so with Width 128 and offset 10 the first
            // 118 columns are widened to 128.
            if (Code_EffC == 16)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width-f*Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
            // Code 17 takes the columns from f*Gam_C to the right edge, which anchors the stretch
            // on the right; codes 18 and 19 do the same along rows.
            if (Code_EffC == 17)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(f*Gam_C, 0, CadrDisp.Width-f*Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
            if (Code_EffC == 18)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height-f*Gam_C), GraphicsUnit.Pixel);
            if (Code_EffC == 19)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, f*Gam_C, CadrDisp.Width, CadrDisp.Height-f*Gam_C), GraphicsUnit.Pixel);

            // Codes 20 and 21 trim f*Gam_C from both sides before stretching, which zooms in about
            // the centre; the source width reaches zero when f*Gam_C is Width/2.
            if (Code_EffC == 20)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(f*Gam_C, 0, CadrDisp.Width-f*Gam_C*2, CadrDisp.Height), GraphicsUnit.Pixel);
            if (Code_EffC == 21)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, f*Gam_C, CadrDisp.Width, CadrDisp.Height-f*Gam_C*2), GraphicsUnit.Pixel);
            // Codes 22 to 27 are the reverse: the whole source is squeezed into a shrinking
            // destination. Code 22 keeps it on the left, 23 on the right, 24 at the top and 25 at
            // the bottom; 26 and 27 keep it centred.
            if (Code_EffC == 22)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width-f*Gam_C, CadrDisp.Height),
                    new Rectangle(0,0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            if (Code_EffC == 23)
                g.DrawImage(bm_TXT, new Rectangle(f*Gam_C, 0, CadrDisp.Width-f*Gam_C, CadrDisp.Height),
                    new Rectangle(0,0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            if (Code_EffC == 24)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height-f*Gam_C),
                    new Rectangle(0,0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            if (Code_EffC == 25)
                g.DrawImage(bm_TXT, new Rectangle(0, f*Gam_C, CadrDisp.Width, CadrDisp.Height-f*Gam_C),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            if (Code_EffC == 26)
                g.DrawImage(bm_TXT, new Rectangle(f*Gam_C, 0, CadrDisp.Width-f*Gam_C*2, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            if (Code_EffC == 27)
                g.DrawImage(bm_TXT, new Rectangle(0, f*Gam_C, CadrDisp.Width, CadrDisp.Height-f*Gam_C*2),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

            // Code 28 shrinks the image toward the top-left corner while keeping the frame's
            // shape.
            if (Code_EffC == 28)
            {
                // h is 2*Width/Height in whole numbers and k is 2, so h/k matches the
                // width-to-height ratio. With Width 128 and Height 32, h is 8 and each step
                // removes 8 columns for every 2 rows; the height reaches 0 at offset 16. Height
                // below 2 makes Height/2 zero, and the division throws.
                int h = CadrDisp.Width / (CadrDisp.Height / 2);
                int k = 2;
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width - f * Gam_C*h, CadrDisp.Height - f * Gam_C*k),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffC == 29)
            {
                // Code 29 shrinks toward the centre. Here h is about Width/Height, 4 for 128 by
                // 32. The inset is f*Gam_C*h on each side horizontally and f*Gam_C on each side
                // vertically, so at offset 10 the image is 48 by 12.
                int h = CadrDisp.Width / (CadrDisp.Height / 2)/2;
                int k = 1;
                g.DrawImage(bm_TXT, new Rectangle(f * Gam_C*h, f * Gam_C*k, CadrDisp.Width -f*Gam_C*2*h, CadrDisp.Height -f*Gam_C*2*k),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            // Codes 30 to 33 squeeze like codes 22 to 25, but they take the amount from LPC
            // instead of the linear offset. They read the table backwards as f grows, so f*Gam_C
            // must not exceed LPC.Length-1.
            if (Code_EffC == 30)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width - LPC[LPC.Length - 1 - f * Gam_C].Y, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

            if (Code_EffC == 31)
                g.DrawImage(bm_TXT, new Rectangle(LPC[LPC.Length - 1 - f * Gam_C].Y, 0, CadrDisp.Width - LPC[LPC.Length - 1 - f * Gam_C].Y, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

            if (Code_EffC == 32)
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - LPC[LPC.Length - 1 - f * Gam_C].Y),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

            if (Code_EffC == 33)
                g.DrawImage(bm_TXT, new Rectangle(0, LPC[LPC.Length - 1 - f * Gam_C].Y, CadrDisp.Width, CadrDisp.Height - LPC[LPC.Length - 1 - f * Gam_C].Y),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

            // Code 34 copies bm_TXT into b_tmp_C, rotates that copy, and squeezes the rotated
            // image horizontally.
            if (Code_EffC == 34)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                // The angle passed starts at 320 and drops by 5*Gam_C per step, so offset 10 gives
                // 270. bm_ttt is disposed right after it is drawn.
                Bitmap bm_ttt = F_RotateImageByAngle(b_tmp_C, 320 - f * Gam_C * 5);
                // Width/64 is integer division done before the cast, so Width 128 gives 2.0 and
                // Width 100 gives 1.0. The frame then narrows by f*Gam_C*pr_n columns.
                float pr_n = CadrDisp.Width / 64;

                g.DrawImage(bm_ttt, new Rectangle(0, 0, CadrDisp.Width - (int)((float)(f * Gam_C*pr_n)), CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                bm_ttt.Dispose();
            }

            // Code 35 erases from the right in 16-column blocks while one extra 16-column block
            // cycles through eight positions. C# reads f*Gam_C%8*16 as ((f*Gam_C)%8)*16, so at
            // offset 10 the extra block covers columns 32 to 48 and the kept part is 112 columns
            // wide.
            if (Code_EffC == 35)
            {
                g.DrawImage(bm_TXT, new Rectangle(f * Gam_C % 8 * 16, 0, 16,CadrDisp.Height),
                    new Rectangle(f * Gam_C % 8 * 16, 0, 16, CadrDisp.Height), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width - f * Gam_C/8*16, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width - f * Gam_C/8*16, CadrDisp.Height), GraphicsUnit.Pixel);


            }
            // Code 36 mirrors code 35 from the right. The extra block sits at
            // Width-((f*Gam_C)%8)*16, which is off the frame when the remainder is 0, and the kept
            // part starts at ((f*Gam_C)/8)*16.
            if (Code_EffC == 36)
            {
                g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_C % 8 * 16, 0, 16, CadrDisp.Height),
                    new Rectangle(CadrDisp.Width - f * Gam_C % 8 * 16, 0, 16, CadrDisp.Height), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(f * Gam_C/8 * 16, 0, CadrDisp.Width - f * Gam_C/8 * 16, CadrDisp.Height),
                  new Rectangle(f * Gam_C/8 * 16, 0, CadrDisp.Width - f * Gam_C/8 * 16, CadrDisp.Height), GraphicsUnit.Pixel);

            }
            // Code 37 is the row version with 8-row bands: one band cycles up from the bottom
            // while rows are erased from the bottom in blocks of 8.
            if (Code_EffC == 37)
            {
                g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_C % 8 * 8, CadrDisp.Width, 8),
                    new Rectangle(0, CadrDisp.Height - f * Gam_C % 8 * 8, CadrDisp.Width, 8), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - f * Gam_C / 8 * 8),
                   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - f * Gam_C / 8 * 8), GraphicsUnit.Pixel);

            }
            // Code 38 grows a region at the bottom that is ((f*Gam_C)/8)*8 rows high, while a
            // single 8-row band cycles down from the top. At offset 10, the band is rows 16 to 24
            // and the bottom 8 rows show.
            if (Code_EffC == 38)
            {
                g.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C % 8 * 8, CadrDisp.Width, 8),
                    new Rectangle(0, f * Gam_C % 8 * 8, CadrDisp.Width, 8), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_C / 8 * 8, CadrDisp.Width, f * Gam_C / 8 * 8),
                   new Rectangle(0, CadrDisp.Height - f * Gam_C / 8 * 8, CadrDisp.Width, f * Gam_C / 8 * 8), GraphicsUnit.Pixel);

            }

            // Codes 39 to 42 move the image along a path: one axis uses the linear offset and the
            // other uses LPC[f*Gam_C].Y, so LPC needs more than f*Gam_C entries.
            if (Code_EffC == 39)
            {
                g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, LPC[f * Gam_C].Y, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffC == 40)
            {
                // Code 40 shifts the image left by cropping the source at f*Gam_C, not by moving
                // the destination.
                g.DrawImage(bm_TXT, new Rectangle(0, LPC[f * Gam_C].Y, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffC == 41)
            {
                g.DrawImage(bm_TXT, new Rectangle(LPC[f * Gam_C].Y, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffC == 42)
            {
                g.DrawImage(bm_TXT, new Rectangle(LPC[f * Gam_C].Y, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            // Codes 43 to 54 first shift bm_TXT into b_tmp_C by f*Gam_C: 43 shifts right, 44 left,
            // 45 up and 46 down. They then redraw that copy one column or row at a time, each
            // moved by its own LPC entry, which lays the table across the image as a wave.
            if (Code_EffC == 43)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                // One DrawImage runs per column, and column i moves down by LPC[i].Y, so LPC must
                // hold at least Width entries.
                for (int i = 0; i < CadrDisp.Width; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(i, LPC[i].Y, 1, CadrDisp.Height),
                        new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffC == 44)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Width; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(i, LPC[i].Y, 1, CadrDisp.Height),
                        new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffC == 45)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, -(f * Gam_C), CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                // In this row loop, row i moves right by LPC[i].Y, so LPC must hold at least
                // Height entries.
                for (int i = 0; i < CadrDisp.Height; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(LPC[i].Y, i, CadrDisp.Width, 1),
                        new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffC == 46)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, f* Gam_C, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Height; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(LPC[i].Y, i, CadrDisp.Width, 1),
                        new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }
            }

            // Codes 47 to 50 repeat the drawing of codes 43 to 46 step for step.
            if (Code_EffC == 47)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Width; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(i, LPC[i].Y, 1, CadrDisp.Height),
                        new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffC == 48)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Width; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(i, LPC[i].Y, 1, CadrDisp.Height),
                        new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffC == 49)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, -(f * Gam_C), CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Height; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(LPC[i].Y, i, CadrDisp.Width, 1),
                        new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffC == 50)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Height; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(LPC[i].Y, i, CadrDisp.Width, 1),
                        new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }
            }


            // Codes 51 to 54 also squeeze each column or row. Column i is drawn into
            // Height-2*LPC[i].Y rows starting at LPC[i].Y, so with Height 32 and LPC[i].Y 4 its 32
            // source rows land in rows 4 to 28.
            if (Code_EffC == 51)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Width; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(i, LPC[i].Y, 1, CadrDisp.Height- LPC[i].Y*2),
                        new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffC == 52)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Width; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(i, LPC[i].Y, 1, CadrDisp.Height-LPC[i].Y*2),
                        new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffC == 53)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, -(f * Gam_C), CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Height; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(LPC[i].Y, i, CadrDisp.Width-LPC[i].Y*2, 1),
                        new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffC == 54)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Height; i++)
                {

                    g.DrawImage(b_tmp_C, new Rectangle(LPC[i].Y, i, CadrDisp.Width - LPC[i].Y * 2, 1),
                        new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }
            }

            // Codes 55 to 57 place the whole copy with its origin at the frame centre minus
            // LPC[LPC.Length-f*Gam_C-1], walking the table backwards. Code 55 copies bm_TXT as is,
            // 56 first narrows it by f*Gam_C, and 57 first enlarges it by f*Gam_C in both
            // directions, cut to b_tmp_C's size.
            if (Code_EffC == 55)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(0,0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                g.DrawImage(b_tmp_C, new Rectangle(
                    CadrDisp.Width / 2 - LPC[LPC.Length - f * Gam_C - 1].X,
                    CadrDisp.Height / 2 - LPC[LPC.Length - f * Gam_C - 1].Y, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffC == 56)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width-f*Gam_C, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                g.DrawImage(b_tmp_C, new Rectangle(
                    CadrDisp.Width / 2 - LPC[LPC.Length - f * Gam_C - 1].X,
                    CadrDisp.Height / 2 - LPC[LPC.Length - f * Gam_C - 1].Y, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            if (Code_EffC == 57)
            {
                b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_C = Graphics.FromImage(b_tmp_C);

                g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width+f*Gam_C, CadrDisp.Height+f*Gam_C),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                g.DrawImage(b_tmp_C, new Rectangle(
                    CadrDisp.Width / 2 - LPC[LPC.Length - f * Gam_C-1].X,
                    CadrDisp.Height / 2 - LPC[LPC.Length - f * Gam_C-1].Y, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            // Codes 58 to 60 switch on an 8-step cycle, where the test is true for remainders 4 to
            // 7. With Gam_C 1, f 0 to 3 is off and f 4 to 7 is on; with Gam_C 2, the image changes
            // every two frames.
            if (Code_EffC == 58)
            {
                if (f * Gam_C % 8 > 3)
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                        new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            // Code 59 alternates halves: the left half shows on remainders 4 to 7 and the right
            // half otherwise. The right-hand rectangles are Width wide, and only the part inside
            // the frame appears.
            if (Code_EffC == 59)
            {
                if (f * Gam_C % 8 > 3)
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width/2, CadrDisp.Height),
                        new Rectangle(0, 0, CadrDisp.Width/2, CadrDisp.Height), GraphicsUnit.Pixel);
                else
                     g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width/2, 0, CadrDisp.Width, CadrDisp.Height),
                        new Rectangle(CadrDisp.Width/2, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffC == 60)
            {
                if (f * Gam_C % 8 > 3)
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height/2),
                        new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height/2), GraphicsUnit.Pixel);
                else
                    g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height/2, CadrDisp.Width, CadrDisp.Height),
                        new Rectangle(0, CadrDisp.Height/2, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            // Codes 61 and 62 push the two halves apart by f*Gam_C each, leaving a gap of
            // 2*f*Gam_C in the middle.
            if (Code_EffC == 61)
            {
                g.DrawImage(bm_TXT, new Rectangle(-(f*Gam_C), 0, CadrDisp.Width/2, CadrDisp.Height),
                    new Rectangle(0,0, CadrDisp.Width/2, CadrDisp.Height), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width/2+f*Gam_C, 0, CadrDisp.Width/2, CadrDisp.Height),
                    new Rectangle(CadrDisp.Width/2,0, CadrDisp.Width/2, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffC == 62)
            {
                g.DrawImage(bm_TXT, new Rectangle(0, -(f*Gam_C), CadrDisp.Width, CadrDisp.Height/2),
                    new Rectangle(0,0, CadrDisp.Width, CadrDisp.Height/2), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height/2+f*Gam_C, CadrDisp.Width, CadrDisp.Height/2),
                    new Rectangle(0, CadrDisp.Height/2, CadrDisp.Width, CadrDisp.Height/2), GraphicsUnit.Pixel);
            }
            // Code 63 draws the result of F_Fead with a level that starts at 255 and drops 4*Gam_C
            // per step. With Gam_C 2 and f 10 the level is 175, and it falls below zero once
            // f*Gam_C passes 63.
            if (Code_EffC == 63)
                g.DrawImage(F_Fead(bm_TXT, 255-f*4*Gam_C), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);



            // Codes 64 and 65 get an image from QP_Rotat, passing f*LPC.Length rather than the
            // Gam_C offset, and shrink it toward the centre with the same insets as code 29.
            if (Code_EffC == 64)
            {
                int h = CadrDisp.Width / (CadrDisp.Height / 2) / 2;
                int k = 1;

                g.DrawImage(QP_Rotat.Horizontal(bm_TXT, CadrDisp, f * LPC.Length,8, "CW"),
                    new Rectangle(f * Gam_C * h, f * Gam_C * k, CadrDisp.Width - f * Gam_C * 2 * h, CadrDisp.Height - f * Gam_C * 2 * k),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffC == 65)
            {
                int h = CadrDisp.Width / (CadrDisp.Height / 2) / 2;
                int k = 1;

                g.DrawImage(QP_Rotat.Vertical(bm_TXT, CadrDisp, f * LPC.Length,8, "CW"),
                    new Rectangle(f * Gam_C * h, f * Gam_C * k, CadrDisp.Width - f * Gam_C * 2 * h, CadrDisp.Height - f * Gam_C * 2 * k),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            // Code 66 moves the top half right and the bottom half left by f*Gam_C; code 67 moves
            // the left half up and the right half down.
            if (Code_EffC == 66)
            {
                g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height / 2),
                   new Rectangle(0, 0, CadrDisp.Width , CadrDisp.Height / 2), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height),
               new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

            }
            if (Code_EffC == 67)
            {
                g.DrawImage(bm_TXT, new Rectangle(0, -(f * Gam_C), CadrDisp.Width/2, CadrDisp.Height),
                   new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
               new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
 
            }

            if (Code_EffC == 68)
            {
                // Code 68 works in 4-row groups: rows i and i+1 move right and rows i+2 and i+3
                // move left, so the image splits into interleaved combs. Code 69 does the same
                // with columns moving up and down.
                for (int i = 0; i < CadrDisp.Height; i += 4)
                {
                    g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, i, CadrDisp.Width, 2),
                         new Rectangle(0, i, CadrDisp.Width, 2), GraphicsUnit.Pixel);
                    g.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), i + 2, CadrDisp.Width, 2),
            new Rectangle(0, i + 2, CadrDisp.Width, 2), GraphicsUnit.Pixel);

                }

            }
            if (Code_EffC == 69)
            {
                for (int i = 0; i < CadrDisp.Width; i += 4)
                {
                    g.DrawImage(bm_TXT, new Rectangle(i, -(f * Gam_C), 2, CadrDisp.Height),
                         new Rectangle(i, 0, 2, CadrDisp.Height), GraphicsUnit.Pixel);
                    g.DrawImage(bm_TXT, new Rectangle(i + 2, f * Gam_C, 2, CadrDisp.Height),
            new Rectangle(i + 2, 0, 2, CadrDisp.Height), GraphicsUnit.Pixel);

                }

            }

            // Code 70 flashes between bm_TXT and b_tmp_C on a 12-step cycle, showing bm_TXT for
            // remainders 6 to 11. No code from 70 to 78 creates b_tmp_C, so it must already hold
            // an image. The cleanup below disposes b_tmp_C whenever g_tmp_C is non-null.
            if (Code_EffC == 70)
            {
                if (f * Gam_C % 12 > 5)
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                else
                    g.DrawImage(b_tmp_C, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            if (Code_EffC == 71 || Code_EffC == 72)
            {
                // Codes 71 to 78 treat LPC[2].X as the step count and turn f around, so the f used
                // below counts down from it as the caller's f rises.
                f = LPC[2].X - f;
                // In the first phase, while f is at most LPC[1].Y/Gam_C, a frame-sized window of
                // b_tmp_C is drawn starting f*Gam_C+1 rows above its bottom. The integer division
                // means that with LPC[1].Y 21 and Gam_C 2, f 10 is still in this phase and f 11 is
                // not.
                if (f <= LPC[1].Y / Gam_C)
                    g.DrawImage(b_tmp_C, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                        new Rectangle(0, b_tmp_C.Height - f * Gam_C - 1, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                if (f > LPC[1].Y / Gam_C)
                {
                    // In the second phase, the LPC[1].Y-row strip of b_tmp_C moves by a quarter of
                    // the excess over LPC[1].Y, and a bm_TXT band ending at row LPC[1].Y grows by
                    // the same quarter. With LPC[1].Y 20, Gam_C 2 and f 14 the offset is 28, the
                    // strip starts at row -2, and the band covers rows 18 to 20.
                    g.DrawImage(b_tmp_C, new Rectangle(0, (LPC[1].Y - f * Gam_C) / 4, CadrDisp.Width, LPC[1].Y),
                        new Rectangle(0, b_tmp_C.Height - f * Gam_C, CadrDisp.Width, LPC[1].Y), GraphicsUnit.Pixel);
                    g.DrawImage(bm_TXT, new Rectangle(0, LPC[1].Y - (f * Gam_C - LPC[1].Y) / 4, CadrDisp.Width, (f * Gam_C - LPC[1].Y) / 4),
                        new Rectangle(0, LPC[1].Y - (f * Gam_C - LPC[1].Y) / 4, CadrDisp.Width, (f * Gam_C - LPC[1].Y) / 4), GraphicsUnit.Pixel);


                }


            }
            if (Code_EffC ==73||Code_EffC==74)
            {
                f = LPC[2].X - f;
                // Codes 73 and 74 work from the bottom. While f*Gam_C is at most Height-LPC[0].Y,
                // b_tmp_C is drawn with its top at row Height-f*Gam_C.
                if (f <= (CadrDisp.Height - LPC[0].Y) / Gam_C)
                    g.DrawImage(b_tmp_C, new Rectangle(0, CadrDisp.Height-f * Gam_C, CadrDisp.Width, CadrDisp.Height),
                        new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                if (f > (CadrDisp.Height - LPC[0].Y) / Gam_C)
                {
                    // Past that point, the strip sits at LPC[0].Y plus a quarter of the excess,
                    // read from the excess row of b_tmp_C, and a bm_TXT band a quarter of the
                    // excess high opens at row LPC[0].Y. The band size uses bm_TXT.Height, while
                    // the test uses CadrDisp.Height.
                    g.DrawImage(b_tmp_C, new Rectangle(0, LPC[0].Y + (f * Gam_C - (CadrDisp.Height - LPC[0].Y)) / 4, CadrDisp.Width, CadrDisp.Height-LPC[0].Y),
                        new Rectangle(0, f * Gam_C - (CadrDisp.Height - LPC[0].Y), CadrDisp.Width, CadrDisp.Height - LPC[0].Y), GraphicsUnit.Pixel);
                    g.DrawImage(bm_TXT, new Rectangle(0, LPC[0].Y, CadrDisp.Width, (f * Gam_C - (bm_TXT.Height-LPC[0].Y))/4),
                        new Rectangle(0, LPC[0].Y, CadrDisp.Width, (f * Gam_C - (bm_TXT.Height - LPC[0].Y)) / 4), GraphicsUnit.Pixel);


                }


            }

            // Codes 75 and 76 are code 71 turned sideways. LPC[1].X is the split column, the
            // window is read from b_tmp_C.Width-f*Gam_C-1, and the bm_TXT band ends at column
            // LPC[1].X.
            if (Code_EffC == 75 || Code_EffC == 76)
            {
                f = LPC[2].X - f;
                if (f <= LPC[1].X/ Gam_C)
                    g.DrawImage(b_tmp_C, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                        new Rectangle(b_tmp_C.Width- f * Gam_C - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                if (f > LPC[1].X / Gam_C)
                {
                    g.DrawImage(b_tmp_C,
                        new Rectangle((LPC[1].X - f * Gam_C) / 4, 0, LPC[1].X,CadrDisp.Height),
                        new Rectangle(b_tmp_C.Width- f * Gam_C, 0, LPC[1].X, CadrDisp.Height), GraphicsUnit.Pixel);
                    g.DrawImage(bm_TXT, new Rectangle(LPC[1].X - (f * Gam_C - LPC[1].X) / 4, 0,
                        (f * Gam_C - LPC[1].X) / 4, CadrDisp.Height),
                        new Rectangle(LPC[1].X - (f * Gam_C - LPC[1].X) / 4, 0 , (f * Gam_C - LPC[1].X) / 4, CadrDisp.Height), GraphicsUnit.Pixel);


                }


            }

            // Codes 77 and 78 are code 73 turned sideways, working from the right edge with
            // LPC[0].X as the split column.
            if (Code_EffC == 77 || Code_EffC == 78)
            {
                f = LPC[2].X - f;
                if (f <= (CadrDisp.Width - LPC[0].X) / Gam_C)
                    g.DrawImage(b_tmp_C, new Rectangle(CadrDisp.Width-f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
                        new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                if (f > (CadrDisp.Width - LPC[0].X) / Gam_C)
                {
                    g.DrawImage(b_tmp_C, new Rectangle(LPC[0].X + (f * Gam_C - (CadrDisp.Width - LPC[0].X)) / 4, 0, CadrDisp.Width - LPC[0].X, CadrDisp.Height),
                        new Rectangle(f*Gam_C - (CadrDisp.Width - LPC[0].X), 0,
                        CadrDisp.Width - LPC[0].X, CadrDisp.Height), GraphicsUnit.Pixel);
                    g.DrawImage(bm_TXT, new Rectangle(LPC[0].X, 0,
                        (f * Gam_C - (bm_TXT.Width - LPC[0].X))/4, CadrDisp.Height),
                        new Rectangle(LPC[0].X, 0, (f * Gam_C - (bm_TXT.Width - LPC[0].X)) / 4, CadrDisp.Height), GraphicsUnit.Pixel);


                }


            }

            // Codes 79 to 82 show bm_TXT up to a moving edge and draw white streaks from that edge
            // to the frame border wherever the edge pixel is not near black.
            if (Code_EffC == 79)
            {
                int i_tmo = LPC[2].X - f;
                // f is rebased so the edge starts at LPC[0].X: when LPC[2].X-f is 0, f becomes
                // LPC[0].X*4/Gam_C and fead becomes LPC[0].X. With Gam_C 2, LPC[0].X 16, LPC[2].X
                // 100 and f 10, f becomes 122 and fead becomes 61.
                f = i_tmo+LPC[0].X*4/Gam_C;
                int fead = (f * Gam_C) / 4;
                // ddd picks which quarter of the rows gets streaks this step, so each row is
                // revisited every four steps. In the example above ddd is 2, which with Height 32
                // means rows 16 to 23.
                int ddd = f % 4;


                g.DrawImage(bm_TXT, new Rectangle(0, 0, fead, CadrDisp.Height), new Rectangle(0, 0, fead, CadrDisp.Height), GraphicsUnit.Pixel);


                Color cc = Color.Black;

                int gg = CadrDisp.Height / 4;
                for (int i = gg * ddd; i < gg * (ddd + 1); i++)
                {

                    // GetPixel reads bm_TXT at the edge column, so fead must be a valid column of
                    // bm_TXT or GetPixel throws.
                    cc = bm_TXT.GetPixel(fead, i);
                    // A pixel counts as lit when any of its channels exceeds 15, and only lit
                    // pixels start a streak, which runs to the right border.
                    if (cc.B > 15 || cc.R > 15 || cc.G > 15)
                        g.DrawLine(new Pen(Brushes.White, 1), new Point(fead, i), new Point(CadrDisp.Width, i));
                }
            }
            // Code 80 works from the right: bm_TXT is kept from column Width-fead-1 onward, and
            // streaks run left to column 0.
            if (Code_EffC == 80)
            {

                int i_tmo = LPC[2].X - f;
                f = i_tmo + LPC[0].X * 4 / Gam_C;

                int fead = (f * Gam_C) / 4;
                int ddd = f % 4;


                g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - fead - 1, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(CadrDisp.Width - fead - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);


                Color cc = Color.Black;

                int gg = CadrDisp.Height / 4;
                for (int i = gg * ddd; i < gg * (ddd + 1); i++)
                {

                    cc = bm_TXT.GetPixel(CadrDisp.Width - fead - 1, i);
                    if (cc.B > 15 || cc.R > 15 || cc.G > 15)
                        g.DrawLine(new Pen(Brushes.White, 1), new Point(CadrDisp.Width - fead - 1, i), new Point(0, i));
                }
            }

            // Code 81 works on rows, taking its step count from LPC[2].Y and its start from
            // LPC[0].Y; the columns are split into quarters, and streaks run down to the bottom.
            if (Code_EffC == 81)
            {
                int i_tmo = LPC[2].Y - f;
                f = i_tmo + LPC[0].Y * 4 / Gam_C;
                int fead = (f * Gam_C) / 4;

                int ddd = f % 4;


                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, fead), new Rectangle(0, 0, CadrDisp.Width, fead), GraphicsUnit.Pixel);


                Color cc = Color.Black;

                int gg = CadrDisp.Width / 4;
                for (int i = gg*ddd; i < gg*(ddd+1); i++)
                {

                    cc = bm_TXT.GetPixel(i, fead);
                    if (cc.B > 15 || cc.R > 15 || cc.G > 15)
                        g.DrawLine(new Pen(Brushes.White, 1), new Point(i, fead), new Point(i, CadrDisp.Height));
                }


            }
            // Code 82 keeps the bottom fead rows and sends streaks up to row 0 from row
            // Height-fead-1.
            if (Code_EffC == 82)
            {
                int i_tmo = LPC[2].Y - f;
                f = i_tmo + LPC[0].Y * 4 / Gam_C;
                int fead = (f * Gam_C) / 4;

                int ddd = f % 4;

                g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - fead, CadrDisp.Width, fead),
                    new Rectangle(0, CadrDisp.Height - fead, CadrDisp.Width, fead), GraphicsUnit.Pixel);



                Color cc = Color.Black;

                int gg = CadrDisp.Width / 4;
                for (int i = gg * ddd; i < gg * (ddd + 1); i++)
                {

                    cc = bm_TXT.GetPixel(i, CadrDisp.Height - fead - 1);
                    if (cc.B > 15 || cc.R > 15 || cc.G > 15)
                        g.DrawLine(new Pen(Brushes.White, 1), new Point(i, CadrDisp.Height - fead - 1), new Point(i, 0));
                }
            }

            // Codes 83 to 90 are the wipes of codes 6 to 13 with a soft edge of 16 one-pixel white
            // lines. The alpha of each line comes from Line_Fead, which needs 16 entries within
            // the 0 to 255 range that Color.FromArgb accepts.
            if (Code_EffC == 83)
            {
                g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                // Line i sits at x = f*Gam_C+15-i, so Line_Fead[15] lands on the first kept column
                // and Line_Fead[0] lands 15 columns further in. At offset 10 the lines cover
                // columns 10 to 25.
                for (int i = 0; i < 16; i++)
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i], 255, 255, 255))), new Point((f * Gam_C) - i + 15, 0),
                        new Point((f * Gam_C) - i + 15, CadrDisp.Height));
            }
            // Code 84 reads Line_Fead from the other end: index 15 lands at column Width-f*Gam_C,
            // and the lower indices step left into the kept part.
            if (Code_EffC == 84)
            {
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width - (f * Gam_C), CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width - (f * Gam_C), CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < 16; i++)
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i], 255, 255, 255))), (CadrDisp.Width - (f * Gam_C)) - i, 0,
                        (CadrDisp.Width - (f * Gam_C)) - i, CadrDisp.Height);
            }
            // Code 85 is the bottom-edge version of code 84, and code 86 is the top-edge version
            // of code 83.
            if (Code_EffC == 85)
            {
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - (f * Gam_C)),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - (f * Gam_C)), GraphicsUnit.Pixel);

                for (int i = 0; i < 16; i++)
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i], 255, 255, 255))), 0, (CadrDisp.Height - (f * Gam_C)) - i,
                        CadrDisp.Width, (CadrDisp.Height - (f * Gam_C)) - i);
            }
            if (Code_EffC == 86)
            {
                g.DrawImage(bm_TXT, new Rectangle(0, (f * Gam_C), CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, (f * Gam_C), CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < 16; i++)
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i], 255, 255, 255))), 0, (f * Gam_C) - i + 15,
                        CadrDisp.Width, (f * Gam_C) - i + 15);
            }
            // Code 87 is the opening gap of code 10 with a soft edge on each side of the gap; code
            // 88 is its row version.
            if (Code_EffC == 87)
            {
                g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2 + (f * Gam_C), 0, CadrDisp.Width, CadrDisp.Height),
                     new Rectangle(CadrDisp.Width / 2 + (f * Gam_C), 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(0, 0, (CadrDisp.Width / 2) - (f * Gam_C), CadrDisp.Height),
                     new Rectangle(0, 0, (CadrDisp.Width / 2) - (f * Gam_C), CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < 16; i++)
                {
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i], 255, 255, 255))), (CadrDisp.Width / 2 + (f * Gam_C)) - i + 15, 0,
                        (CadrDisp.Width / 2 + (f * Gam_C)) - i + 15, CadrDisp.Height);
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i], 255, 255, 255))), (CadrDisp.Width / 2 - (f * Gam_C)) - i, 0,
                        (CadrDisp.Width / 2 - (f * Gam_C)) - i, CadrDisp.Height);
                }
            }
            if (Code_EffC == 88)
            {
                g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2 + (f * Gam_C), CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, CadrDisp.Height / 2 + (f * Gam_C), CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, (CadrDisp.Height / 2) - (f * Gam_C)), new Rectangle(0, 0, CadrDisp.Width, (CadrDisp.Height / 2) - (f * Gam_C)),
                    GraphicsUnit.Pixel);

                for (int i = 0; i < 16; i++)
                {
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i], 255, 255, 255))), 0, (CadrDisp.Height / 2 - (f * Gam_C)) - i,
                        CadrDisp.Width, (CadrDisp.Height / 2 - (f * Gam_C)) - i);
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i], 255, 255, 255))), 0, (CadrDisp.Height / 2 + (f * Gam_C)) - i + 15,
                        CadrDisp.Width, (CadrDisp.Height / 2 + (f * Gam_C)) - i + 15);
                }
            }
            // Code 89 is the closing wipe of code 12 with soft edges at columns f*Gam_C and
            // Width-f*Gam_C; code 90 is its row version.
            if (Code_EffC == 89)
            {
                g.DrawImage(bm_TXT, new Rectangle((CadrDisp.Width / 2), 0, (CadrDisp.Width / 2) - (f * Gam_C),
                    CadrDisp.Height), new Rectangle((CadrDisp.Width / 2), 0, (CadrDisp.Width / 2) - (f * Gam_C), CadrDisp.Height),
                    GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle((f * Gam_C), 0, (CadrDisp.Width / 2) - (f * Gam_C), CadrDisp.Height),
                    new Rectangle((f * Gam_C), 0, (CadrDisp.Width / 2) - (f * Gam_C), CadrDisp.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < 16; i++)
                {
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i], 255, 255, 255))), (f * Gam_C) - i + 15, 0,
                        (f * Gam_C) - i + 15, CadrDisp.Height);
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i], 255, 255, 255))), (CadrDisp.Width - (f * Gam_C)) - i, 0,
                        (CadrDisp.Width - (f * Gam_C)) - i, CadrDisp.Height);
                }
            }
            if (Code_EffC == 90)
            {
                g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, (CadrDisp.Height / 2) - (f * Gam_C)),
                    new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, (CadrDisp.Height / 2) - (f * Gam_C)),
                    GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(0, (f * Gam_C), CadrDisp.Width, (CadrDisp.Height / 2) - (f * Gam_C)),
                    new Rectangle(0, (f * Gam_C), CadrDisp.Width, (CadrDisp.Height / 2) - (f * Gam_C)), GraphicsUnit.Pixel);

                for (int i = 0; i < 16; i++)
                {
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i], 255, 255, 255))), 0, (CadrDisp.Height - (f * Gam_C)) - i,
                        CadrDisp.Width, (CadrDisp.Height - (f * Gam_C)) - i);
                    g.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i], 255, 255, 255))), 0, (f * Gam_C) - i + 15,
                        CadrDisp.Width, (f * Gam_C) - i + 15);
                }
            }

            // Code 350 reveals bm_TXT in 16-column strips and ignores Gam_C: f/40 is the strip
            // number and f%40 the step within it. The current strip is stretched to Height+40-f%40
            // rows and raised by half the excess, so it settles to normal size as f%40 nears 40.
            // With f 85 the strip is columns 32 to 48, drawn from row -17 over Height+35 rows.
            if (Code_EffC == 350)
            {
                // Анимация вкл телевика

                g.DrawImage(bm_TXT, new Rectangle(f / 40 * 16, (f % 40 - 40) / 2, 16, CadrDisp.Height + 40 - f % 40),
                    new Rectangle(f / 40 * 16, 0, 16, CadrDisp.Height), GraphicsUnit.Pixel);
                // Finished strips, columns 0 to (f/40)*16, are drawn unscaled; with Width 128, all
                // eight strips are done after 320 steps.
                g.DrawImage(bm_TXT, new Rectangle(0, 0, f / 40 * 16, CadrDisp.Height), new Rectangle(0, 0, f / 40 * 16, CadrDisp.Height),
                   GraphicsUnit.Pixel);
            }
            // Code 290 moves the whole image up and down on a sine of f with a period of Width
            // steps. The offset runs from 0 to Height/2-1: with Height 32 it is 7 at f 0 (7.5
            // truncated) and 15 a quarter period later. Rows above the offset stay blank.
            if (Code_EffC == 290)
            {
                // Заморожвание жирное
                int yyy = (int)((Math.Sin((double)(f * 2 * Math.PI) / CadrDisp.Width) + 1) * (CadrDisp.Height / 2 - 1) / 2);

                g.DrawImage(bm_TXT, new Rectangle(0, yyy, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffC == 300)
            {
                // Заморожвание

                Bitmap bmm = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                // Code 300 uses its own temporary bitmap sized from bm_TXT, so b_tmp_C is left
                // untouched.
                Graphics ggg_tmp_C = Graphics.FromImage(bmm);

                // The copy is shifted right by f itself, not by f*Gam_C.
                ggg_tmp_C.DrawImage(bm_TXT, new Rectangle(f, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Width; i++)
                {
                    // Column i drops by a sine of its position that completes one cycle across the
                    // width, from 0 to Height/2-1 rows. With Width 128 and Height 32, column 32
                    // drops 15 rows and column 96 does not drop.
                    int yyy = (int)((Math.Sin((double)(i * 2 * Math.PI) / CadrDisp.Width) + 1) * (CadrDisp.Height / 2 - 1) / 2);

                    g.DrawImage(bmm, new Rectangle(i, yyy, 1, CadrDisp.Height), new Rectangle(i, 0, 1, CadrDisp.Height),
                        GraphicsUnit.Pixel);
                }
                // Both are disposed here because the shared cleanup below handles only g_tmp_C and
                // b_tmp_C.
                ggg_tmp_C.Dispose();
                bmm.Dispose();
            }
            // Codes 34 and 43 to 57 made b_tmp_C and g_tmp_C for this frame alone.
            if (g_tmp_C != null) { g_tmp_C.Dispose(); g_tmp_C = null; b_tmp_C.Dispose(); }
            // g is released here, after the last drawing and before bm leaves the method.
            g.Dispose();
            // Mode_3D 0 returns the flat frame; any other value hands bm, CadrDisp and the mode to
            // bmp_3D and returns its result instead.
            if (Mode_3D == 0)
                return bm;
            else

                return bmp_3D(bm, CadrDisp, Mode_3D);
        }
    }
}
