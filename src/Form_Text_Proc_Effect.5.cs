/*
 * Builds one frame of a text transition: a new bitmap the size of CadrDisp is painted from the
 * text image bm_TXT according to the effect number in Code_EffA and the step number f. It is then
 * returned directly, or passed through bmp_3D when Mode_3D is non-zero. Most effects turn f*Gam_A
 * into a pixel distance that grows with f, and several also read offsets from the point array LPA
 * or alpha levels from Line_Fead. bm_TXT, CadrDisp, Gam_A, LPA, Line_Fead, Fead_Lock and Code_EffA
 * are form state and must be set before the call. Codes 034 and 043 to 057 stage the text in the
 * fields b_tmp_A and g_tmp_A, while codes 070 to 078 read whatever b_tmp_A already holds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using System.Drawing.Text;
using QP_V4.Properties;

namespace QP_V4
{
	public partial class Form_Text_Proc_Effect : Form
	{
        //----------------------------------------------------------------

        public Bitmap Get_BitmapA(int f)
        {
            //в набор A
            Bitmap bmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);

            // Every branch draws through this Graphics, which is disposed near the end. In the
            // plain path the bitmap itself is the return value.
            Graphics gr = Graphics.FromImage(bmp);

            // A new Bitmap starts fully transparent, so with Fead_Lock off any area an effect
            // leaves unpainted stays see-through. With it on, those areas become opaque black.
            if (Fead_Lock) { gr.Clear(Color.Black); }




            // The codes are tested with separate if statements, not else-if, but each value
            // appears only once and Code_EffA holds one value, so at most one block runs; pairs
            // such as 071 and 072 share a block. Leading zeros do not make these literals octal in
            // C#, so 010 is ten. Code 000 paints nothing and leaves the blank or black frame.
            if (Code_EffA == 000)
            {  //none


            }

            // Copies the top-left frame-sized area of bm_TXT with matching rectangles, so there is
            // no scaling.
            if (Code_EffA == 001)
            { //полный

                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
            }




            if (Code_EffA == 002)
            {  //Справа

                // The source window starts f*Gam_A+1 pixels left of bm_TXT's right edge. As f
                // grows the window moves left, so the content moves rightward in the frame and
                // enters from the left side. With bm_TXT 1440 wide and f*Gam_A = 100 the window
                // starts at x 1339; it reaches x 0 only when f*Gam_A equals bm_TXT.Width - 1.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(bm_TXT.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }



            if (Code_EffA == 003)
            {  //Слева

                // Here the destination moves instead. The text's left edge is placed f*Gam_A
                // pixels before the frame's right edge, and the part past the frame is clipped.
                // With a 720-wide frame and f*Gam_A = 100 it lands at x 620 and shows only the
                // first 100 columns of text; at f*Gam_A = 720 it sits at x 0.
                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }






            if (Code_EffA == 004)
            { //снизу

                // Same as code 003 on the vertical axis: the text's top is placed at Height -
                // f*Gam_A, so it rises from the bottom edge and settles at y 0 when f*Gam_A equals
                // the frame height.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
            }


            if (Code_EffA == 005)
            { //свеху

                // Mirrors code 002 vertically. The source window starts f*Gam_A+1 rows above
                // bm_TXT's bottom and moves up, so the content slides down into the frame from the
                // top.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, bm_TXT.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
            }



            if (Code_EffA == 006)
            { // с лева

                // A wipe rather than a move: identical source and destination rectangles expose
                // the first f*Gam_A columns in place, without scaling.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, f * Gam_A, CadrDisp.Height),
                new Rectangle(0, 0, f * Gam_A, CadrDisp.Height),
                GraphicsUnit.Pixel);
            }


            if (Code_EffA == 007)
            { //с права

                // Exposes the columns from Width - f*Gam_A - 1 to the right edge in place. The
                // rectangle is a full Width wide, and what lies past the frame is clipped.
                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
            }

            if (Code_EffA == 008)
            { // низ

                // Exposes the rows from Height - f*Gam_A - 1 downward, so the revealed band grows
                // upward from the bottom edge.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
            }

            if (Code_EffA == 009)
            { // с верху

                // Exposes the top f*Gam_A rows in place, growing downward.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A),
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A),
                GraphicsUnit.Pixel);
            }

            if (Code_EffA == 010)
            { //по вертикале

                // Opens a band 2*f*Gam_A wide, centred on the frame. With Width 720 and f*Gam_A =
                // 100 the band runs from x 260 to 460, and it covers the frame once f*Gam_A
                // reaches Width/2.
                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width / 2 - (f * Gam_A), 0, f * Gam_A * 2, CadrDisp.Height),
                new Rectangle(CadrDisp.Width / 2 - (f * Gam_A), 0, f * Gam_A * 2, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }


            if (Code_EffA == 011)
            { //по горизонтале

                // The horizontal counterpart: a band 2*f*Gam_A high, centred on Height/2.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height / 2 - f * Gam_A, CadrDisp.Width, f * Gam_A * 2),
                new Rectangle(0, CadrDisp.Height / 2 - f * Gam_A, CadrDisp.Width, f * Gam_A * 2),
                GraphicsUnit.Pixel);

            }



            if (Code_EffA == 012)
            { //По вертикале (с лева-направо, с право-налево)

                // Two wipes at once: the left strip of code 006 and the right strip of code 007,
                // which meet once each is about half the width.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, f * Gam_A, CadrDisp.Height),
                new Rectangle(0, 0, f * Gam_A, CadrDisp.Height),
                GraphicsUnit.Pixel);

                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
            }

            if (Code_EffA == 013)
            { //По горизонтале (Снизу-наверх, свеху-вниз)

                // Combines the top wipe of code 009 with the bottom wipe of code 008.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A),
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A),
                GraphicsUnit.Pixel);

                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }



            if (Code_EffA == 014)
            { //засвист (вертикальный)
                // i3 steps through the stripe origins 0, 32, 64 and so on across the width.
                int i3 = 0;
                while (i3 < CadrDisp.Width)
                {
                    // Each stripe is f*Gam_A+1 pixels wide from its origin, so all stripes grow
                    // together. At f*Gam_A = 31 each stripe is 32 wide and they join into the full
                    // image.
                    gr.DrawImage(bm_TXT,
                    new Rectangle(i3, 0, f * Gam_A + 1, CadrDisp.Height),
                    new Rectangle(i3, 0, f * Gam_A + 1, CadrDisp.Height),
                    GraphicsUnit.Pixel);
                    i3 = i3 + 32;
                }
            }




            if (Code_EffA == 015)
            { //засвист (горизонтальный)

                int i3 = 0;
                while (i3 < CadrDisp.Height)
                {
                    // Rows start every 16 pixels and are f*Gam_A+1 high, so they close up into the
                    // full text at f*Gam_A = 15.
                    gr.DrawImage(bm_TXT,
                   new Rectangle(0, i3, CadrDisp.Width, f * Gam_A + 1),
                   new Rectangle(0, i3, CadrDisp.Width, f * Gam_A + 1),
                   GraphicsUnit.Pixel);
                    i3 = i3 + 16;

                }


            }



            if (Code_EffA == 016)
            { //Окно вертикальное (расширение)

                // Stretches the first f*Gam_A columns of text over the whole frame. The image
                // starts as a smear of its left edge and relaxes to normal scale when f*Gam_A
                // reaches Width.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, f * Gam_A, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }

            if (Code_EffA == 017)
            { //Окно вертикальное (сужение)

                // Stretches a strip f*Gam_A wide, taken from near the right edge, over the frame.
                // The strip widens leftward as f grows until it spans the whole width.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, f * Gam_A, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }

            if (Code_EffA == 018)
            { //Окно горизонтальное (расширение)

                // Vertical counterpart of code 016: the top f*Gam_A rows are stretched to the full
                // height.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A),
                GraphicsUnit.Pixel);


            }





            if (Code_EffA == 019)
            { //Окно горизонтальное (сужение)

                // The f*Gam_A rows that end one row above the bottom are stretched over the full
                // height.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, f * Gam_A),
                GraphicsUnit.Pixel);


            }

            if (Code_EffA == 020)
            { //Окно вертикальное (Расширени к центру)

                // A centred slice 2*f*Gam_A wide is magnified into a destination wider than the
                // frame, so the slice fills the view and the picture zooms out as f grows. With
                // Width 720 and f*Gam_A = 100 the source is x 260 to 460 and the destination
                // starts at x -260 with width 1240, a 6.2x stretch. At f*Gam_A = 360 both become x
                // 0, width 720, and the text is shown one to one.
                gr.DrawImage(bm_TXT,
                new Rectangle(f * Gam_A - CadrDisp.Width / 2, 0, CadrDisp.Width * 2 - f * Gam_A * 2, CadrDisp.Height),
                new Rectangle(CadrDisp.Width / 2 - f * Gam_A, 0, f * Gam_A * 2, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }

            if (Code_EffA == 021)
            { //Окно горизонтальное (Расширени к центру)

                // The same zoom-out as code 020 on the vertical axis, with Height in place of
                // Width.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, f * Gam_A - CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height * 2 - f * Gam_A * 2),
                new Rectangle(0, CadrDisp.Height / 2 - f * Gam_A, CadrDisp.Width, f * Gam_A * 2),
                GraphicsUnit.Pixel);

            }

            //верикалки/горизонталки

            if (Code_EffA == 022)
            { //Окно вертикальное (Расширение)

                // The reverse of code 016: the whole frame of text is squeezed into a strip
                // f*Gam_A wide at the left, reaching normal scale at f*Gam_A = Width.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, f * Gam_A, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }

            if (Code_EffA == 023)
            { //Окно вертикальное (сужение)

                // The whole frame is squeezed into a strip f*Gam_A wide whose right edge sits one
                // pixel inside the frame's right edge.
                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, f * Gam_A, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }

            if (Code_EffA == 024)
            { //Окно горизонтальное (растяжение)

                // The whole frame is squeezed into the top f*Gam_A rows.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }

            if (Code_EffA == 025)
            { //Окно горизонтальное (сжатие)

                // The whole frame is squeezed into f*Gam_A rows that end one row above the bottom.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, f * Gam_A),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }

            if (Code_EffA == 026)
            { //Окно вертикальное (Расширени к центру)

                // The whole frame is squeezed into a centred band 2*f*Gam_A wide, which reaches
                // normal scale when f*Gam_A is Width/2.
                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width / 2 - f * Gam_A, 0, f * Gam_A * 2, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }

            if (Code_EffA == 027)
            { //Окно горизонтальное (Расширени к центру)

                // The whole frame is squeezed into a centred band 2*f*Gam_A high.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height / 2 - f * Gam_A, CadrDisp.Width, f * Gam_A * 2),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }


            if (Code_EffA == 028)
            { //Прямоугольники (расширение)

                //W H

                int sh1 = CadrDisp.Width / (CadrDisp.Height / 2);
                // sh1 is the integer ratio Width/(Height/2) and sh2 is 2, so the rectangle grows
                // from the top-left corner at a fixed shape. For a 720x576 frame, Height/2 is 288
                // and sh1 is 2, which gives a square 2*f*Gam_A on each side. A frame under 2
                // pixels high makes Height/2 zero, and the division throws.
                int sh2 = 2;

                // Rectangle
                // Source
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, f * Gam_A * sh1, f * Gam_A * sh2),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }


            if (Code_EffA == 029)
            { //Прямоугольники (сужение)

                // Here sh1 is half of code 028's ratio (1 for 720x576) and sh2 is 1. The rectangle
                // below is centred and grows by f*Gam_A*sh1 horizontally and f*Gam_A*sh2
                // vertically on each side.
                int sh1 = CadrDisp.Width / (CadrDisp.Height / 2) / 2;
                int sh2 = 1;

                // The whole text is scaled into that centred rectangle. For 720x576 and f*Gam_A =
                // 100 it spans x 260 to 460 and y 188 to 388.
                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width / 2 - f * Gam_A * sh1, CadrDisp.Height / 2 - f * Gam_A * sh2, f * Gam_A * 2 * sh1, f * Gam_A * 2 * sh2),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }



            // ЛП

            if (Code_EffA == 030)
            { //горизонтальное расширение слева

                // The width shrinks by LPA[f*Gam_A].Y, so the squeeze follows whatever sequence
                // LPA holds rather than a straight line. f*Gam_A is an array index, so it must
                // stay below LPA.Length or the lookup throws.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width - LPA[f * Gam_A].Y, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }

            if (Code_EffA == 031)
            { //горизонтальное расширение справа

                // The same squeeze as code 030, but the strip's left edge is pushed right by the
                // same LPA value, which keeps its right edge at Width.
                gr.DrawImage(bm_TXT,
                new Rectangle(LPA[f * Gam_A].Y, 0, CadrDisp.Width - LPA[f * Gam_A].Y, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }

            if (Code_EffA == 032)
            { //вертикальное расширение сверху

                // The height shrinks by LPA[f*Gam_A].Y while the top stays fixed.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - LPA[f * Gam_A].Y),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }

            if (Code_EffA == 033)
            { //вертикальное расширение снизу

                // The top is pushed down by the LPA value while the bottom stays at Height.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height - LPA[f * Gam_A].Y),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }


            if (Code_EffA == 034)
            { //Перелистываение страницы (налево)

                // b_tmp_A and g_tmp_A are form fields, not locals. The block near the end of the
                // method disposes them when g_tmp_A is set.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                Bitmap b2;

                // The angle passed to F_RotateImageByAngle falls by 5 for each unit of f*Gam_A:
                // 320 at f*Gam_A = 0, reaching 0 at 64. b2 is disposed as soon as it has been
                // drawn.
                b2 = F_RotateImageByAngle(b_tmp_A, 320 - (f * Gam_A * 5));

                // The division is done in integers before the result becomes a float, so a
                // 720-wide frame gives 11, not 11.25. The rotated image is squeezed into
                // f*Gam_A*d1 columns: 704 columns at f*Gam_A = 64 for that frame.
                float d1 = CadrDisp.Width / 64; //Ширина Сдвига

                gr.DrawImage(b2,
                new Rectangle(0, 0, (int)(f * Gam_A * d1), CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
                b2.Dispose();






            }



            // Two draws per frame, in 16-pixel columns. The first uses ((f*Gam_A) % 8)*16, since %
            // and * bind left to right, to pick one of eight columns counted in from the right
            // edge, so one flickering column moves through the last 128 pixels. The second exposes
            // the left part in whole 16-pixel steps. At f*Gam_A = 19, 19 % 8 = 3 puts the column
            // at Width - 48, and 19/8 = 2 exposes 32 pixels from the left.
            if (Code_EffA == 035)
            { //Попиксельное расширение (Справа)
                // W  H
                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - (f * Gam_A) % 8 * 16, 0, 16, CadrDisp.Height),
                new Rectangle(CadrDisp.Width - (f * Gam_A) % 8 * 16, 0, 16, CadrDisp.Height),
                GraphicsUnit.Pixel);

                // Integer division makes this width jump by 16 only once every 8 units of f*Gam_A.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, (f * Gam_A / 8) * 16, CadrDisp.Height),
                new Rectangle(0, 0, (f * Gam_A / 8) * 16, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }

            // Mirror of code 035: the flickering column walks the first 128 pixels from the left,
            // while the solid block grows inward from the right edge in 16-pixel steps.
            if (Code_EffA == 036)
            { //Попиксельное расширение (Слева)
                // W  H

                gr.DrawImage(bm_TXT,
                new Rectangle((f * Gam_A) % 8 * 16, 0, 16, CadrDisp.Height),
                new Rectangle((f * Gam_A) % 8 * 16, 0, 16, CadrDisp.Height),
                GraphicsUnit.Pixel);

                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - (f * Gam_A / 8) * 16, 0, (f * Gam_A / 8) * 16, CadrDisp.Height),
                new Rectangle(CadrDisp.Width - (f * Gam_A / 8) * 16, 0, (f * Gam_A / 8) * 16, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }

            // The row version, with 8-pixel bands: one band cycles through the bottom 64 rows
            // while the top block grows by 8 rows every 8 units of f*Gam_A.
            if (Code_EffA == 037)
            { //Попиксельное расширение (снизу)
                // W  H

                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - (f * Gam_A) % 8 * 8, CadrDisp.Width, 8),
                new Rectangle(0, CadrDisp.Height - (f * Gam_A) % 8 * 8, CadrDisp.Width, 8),
                GraphicsUnit.Pixel);

                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A / 8 * 8),
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A / 8 * 8),
                GraphicsUnit.Pixel);


            }


            // One 8-row band cycles through the top 64 rows while a solid block grows upward from
            // the bottom.
            if (Code_EffA == 038)
            { //Попиксельное расширение (сверху)
                // W  H

                gr.DrawImage(bm_TXT,
                new Rectangle(0, (f * Gam_A) % 8 * 8, CadrDisp.Width, 8),
                new Rectangle(0, (f * Gam_A) % 8 * 8, CadrDisp.Width, 8),
                GraphicsUnit.Pixel);

                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - f * Gam_A / 8 * 8, CadrDisp.Width, f * Gam_A / 8 * 8),
                new Rectangle(0, CadrDisp.Height - f * Gam_A / 8 * 8, CadrDisp.Width, f * Gam_A / 8 * 8),
                GraphicsUnit.Pixel);


            }


            // The text slides in from the left, with its left edge at f*Gam_A - Width. Its
            // vertical position is LPA[f*Gam_A].Y, so LPA can make the path bob or curve. It lines
            // up at x 0 when f*Gam_A equals Width, which needs LPA to hold more than Width
            // entries.
            if (Code_EffA == 039)
            { //Движение слева-направо
                // W  H

                gr.DrawImage(bm_TXT,
                new Rectangle(f * Gam_A - CadrDisp.Width, LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }

            // Slides in from the right, with the left edge at Width - f*Gam_A and the same LPA
            // vertical offset.
            if (Code_EffA == 040)
            { //Движение справа-налево
                // W  H

                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A, LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }

            // Drops in from above with its top at f*Gam_A - Height. Here LPA's Y value shifts the
            // text horizontally.
            if (Code_EffA == 041)
            { //Движение cверху-вниз
                // W  H

                gr.DrawImage(bm_TXT,
                new Rectangle(LPA[f * Gam_A].Y, f * Gam_A - CadrDisp.Height, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }

            // Rises from below with its top at Height - f*Gam_A, again using LPA's Y as the
            // horizontal offset.
            if (Code_EffA == 042)
            { //Движение cнизу-вврех
                // W  H

                gr.DrawImage(bm_TXT,
                new Rectangle(LPA[f * Gam_A].Y, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }


            if (Code_EffA == 043)
            { //Взлёт  (вниз)

                // The text is first staged in b_tmp_A, cropped the same way as in code 002, so the
                // loop below works on a frame-sized image.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(bm_TXT.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                // Each 1-pixel column is redrawn shifted down by LPA[i3].Y, bending the image
                // along LPA, so LPA needs at least Width entries. The shift depends on the column
                // index, not on f, so the bend stays fixed while the text scrolls through it.
                for (int i3 = 0; i3 < CadrDisp.Width; i3++)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(i3, LPA[i3].Y, 1, CadrDisp.Height),
                    new Rectangle(i3, 0, 1, CadrDisp.Height),
                    GraphicsUnit.Pixel);


                }


            }

            if (Code_EffA == 044)
            { //Взлёт  (вверх)

                // Stages the text placed as in code 003, then bends it column by column.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                for (int i3 = 0; i3 < CadrDisp.Width; i3++)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(i3, LPA[i3].Y, 1, CadrDisp.Height),
                    new Rectangle(i3, 0, 1, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }




            }



            if (Code_EffA == 045)
            { //Полёт по горизонтали  (налево)

                // Staged as in code 004, then each 1-pixel row is shifted right by LPA[i3].Y, so
                // LPA needs at least Height entries here.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                for (int i3 = 0; i3 < CadrDisp.Height; i3++)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(LPA[i3].Y, i3, CadrDisp.Width, 1),
                    new Rectangle(0, i3, CadrDisp.Width, 1),
                    GraphicsUnit.Pixel);

                }



            }





            if (Code_EffA == 046)
            { //Полёт по горизонтали (вправо)

                // Staged as in code 005, then bent row by row like code 045.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, bm_TXT.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                for (int i3 = 0; i3 < CadrDisp.Height; i3++)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(LPA[i3].Y, i3, CadrDisp.Width, 1),
                    new Rectangle(0, i3, CadrDisp.Width, 1),
                    GraphicsUnit.Pixel);

                }



            }


            if (Code_EffA == 047)
            { //Полёт по вертикале (вниз)

                // The same steps as code 043: staged as in code 002, then bent column by column.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(bm_TXT.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                for (int i3 = 0; i3 < CadrDisp.Width; i3++)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(i3, LPA[i3].Y, 1, CadrDisp.Height),
                    new Rectangle(i3, 0, 1, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }




            }

            if (Code_EffA == 048)
            { //Полёт по вертикале (вверх)

                // The same steps as code 044.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                for (int i3 = 0; i3 < CadrDisp.Width; i3++)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(i3, LPA[i3].Y, 1, CadrDisp.Height),
                    new Rectangle(i3, 0, 1, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }




            }

            if (Code_EffA == 049)
            { //Полёт по горизонтали  (налево)

                // The same steps as code 045.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                for (int i3 = 0; i3 < CadrDisp.Height; i3++)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(LPA[i3].Y, i3, CadrDisp.Width, 1),
                    new Rectangle(0, i3, CadrDisp.Width, 1),
                    GraphicsUnit.Pixel);

                }



            }





            if (Code_EffA == 050)
            { //Полёт по горизонтали (вправо)

                // The same steps as code 046.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, bm_TXT.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                for (int i3 = 0; i3 < CadrDisp.Height; i3++)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(LPA[i3].Y, i3, CadrDisp.Width, 1),
                    new Rectangle(0, i3, CadrDisp.Width, 1),
                    GraphicsUnit.Pixel);

                }



            }


            if (Code_EffA == 051)
            { //Полёт по вертикале (вниз)

                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(bm_TXT.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                // Unlike code 047, each column is also squeezed: it starts LPA[i3].Y down, and its
                // height loses twice that, so it shrinks evenly about the middle. With Height 576
                // and LPA[i3].Y = 40 the column spans y 40 to 536.
                for (int i3 = 0; i3 < CadrDisp.Width; i3++)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(i3, LPA[i3].Y, 1, CadrDisp.Height - (LPA[i3].Y * 2)),
                    new Rectangle(i3, 0, 1, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }




            }

            if (Code_EffA == 052)
            { //Полёт по вертикале (вверх)

                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                // The column squeeze of code 051, applied to the text staged as in code 003.
                for (int i3 = 0; i3 < CadrDisp.Width; i3++)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(i3, LPA[i3].Y, 1, CadrDisp.Height - (LPA[i3].Y * 2)),
                    new Rectangle(i3, 0, 1, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }




            }




            if (Code_EffA == 053)
            { //Полёт по горизонтали  (налево)

                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                for (int i3 = 0; i3 < CadrDisp.Height; i3++)
                {

                    // Row version of code 051: each row is indented by LPA[i3].Y and loses twice
                    // that in width, shrinking it about the vertical centre line.
                    gr.DrawImage(b_tmp_A,
                    new Rectangle(LPA[i3].Y, i3, CadrDisp.Width - (LPA[i3].Y * 2), 1),
                    new Rectangle(0, i3, CadrDisp.Width, 1),
                    GraphicsUnit.Pixel);

                }



            }





            if (Code_EffA == 054)
            { //Полёт по горизонтали (вправо)

                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, bm_TXT.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                for (int i3 = 0; i3 < CadrDisp.Height; i3++)
                {

                    // The row squeeze of code 053, applied to the text staged as in code 005.
                    gr.DrawImage(b_tmp_A,
                    new Rectangle(LPA[i3].Y, i3, CadrDisp.Width - (LPA[i3].Y * 2), 1),
                    new Rectangle(0, i3, CadrDisp.Width, 1),
                    GraphicsUnit.Pixel);

                }



            }


            if (Code_EffA == 055)
            { //Полёт в центр 

                // The staged copy is the unchanged top-left frame of bm_TXT.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                // The copy's top-left corner is placed at Width/2 - LPA[f*Gam_A].X, Height/2 -
                // LPA[f*Gam_A].Y. When the LPA point equals the frame centre, the text sits
                // exactly in place.
                gr.DrawImage(b_tmp_A,
                new Rectangle(CadrDisp.Width / 2 - LPA[f * Gam_A].X, CadrDisp.Height / 2 - LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);



            }


            if (Code_EffA == 056)
            { //Полёт из центра 

                // Before being positioned as in code 055, the text is squeezed horizontally, its
                // width shrinking by LPA.Length - f. That term uses f alone, not f*Gam_A, while
                // the positioning still indexes LPA with f*Gam_A.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width - (LPA.Length - f), CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                gr.DrawImage(b_tmp_A,
                new Rectangle(CadrDisp.Width / 2 - LPA[f * Gam_A].X, CadrDisp.Height / 2 - LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);



            }

            if (Code_EffA == 057)
            { //Полёт из центра 

                // The staged text is enlarged by LPA.Length - f*Gam_A in both width and height. It
                // starts large and shrinks toward frame size as f*Gam_A nears LPA.Length, and
                // whatever falls past the staging bitmap is clipped.
                b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp_A = Graphics.FromImage(b_tmp_A);
                // Rectangle
                // Source
                g_tmp_A.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width + (LPA.Length - (f * Gam_A)), CadrDisp.Height + (LPA.Length - (f * Gam_A))),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                gr.DrawImage(b_tmp_A,
                new Rectangle(CadrDisp.Width / 2 - LPA[f * Gam_A].X, CadrDisp.Height / 2 - LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);



            }



            if (Code_EffA == 058)
            { //мерцание-2 (полное)

                // A blink with a period of 8 units of f*Gam_A: remainders 4 to 7 show the text,
                // and 0 to 3 leave the frame empty or black. If Gam_A is a multiple of 8 the
                // remainder stays 0, and nothing is drawn.
                if ((f * Gam_A) % 8 > 3)
                {

                    gr.DrawImage(bm_TXT,
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    GraphicsUnit.Pixel);
                }

            }

            if (Code_EffA == 059)
            { //мерцание-2 (Вертикаль)

                // The same timing as code 058, but the two phases alternate between the left half
                // and the right half of the text.
                if ((f * Gam_A) % 8 > 3)
                {

                    gr.DrawImage(bm_TXT,
                    new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }
                else
                {
                    // The rectangle starts at Width/2 but is a full Width wide, and clipping
                    // leaves exactly the right half.
                    gr.DrawImage(bm_TXT,
                    new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }

            }

            if (Code_EffA == 060)
            { //мерцание-2 (горизонталь)

                // The top half on remainders 4 to 7, the bottom half otherwise.
                if ((f * Gam_A) % 8 > 3)
                {

                    gr.DrawImage(bm_TXT,
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2),
                    GraphicsUnit.Pixel);

                }
                else
                {
                    gr.DrawImage(bm_TXT,
                    new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }

            }



            if (Code_EffA == 061)
            { //от центра до края (вертикаль)

                // The left half of the text slides in from the left edge, its left side at f*Gam_A
                // - Width/2, and reaches its place at f*Gam_A = Width/2.
                gr.DrawImage(bm_TXT,
                new Rectangle(-CadrDisp.Width / 2 + (f * Gam_A), 0, CadrDisp.Width / 2, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height),
                GraphicsUnit.Pixel);

                // The right half slides in from the right edge, starting at Width - f*Gam_A. It
                // also lands at Width/2 when f*Gam_A = Width/2, so the halves meet in the middle.
                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width / 2, CadrDisp.Height),
                new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width / 2, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }




            if (Code_EffA == 062)
            { //от центра до края (горизонталь)

                // The top half drops from above while the bottom half rises from below, and both
                // settle when f*Gam_A = Height/2.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, -CadrDisp.Height / 2 + (f * Gam_A), CadrDisp.Width, CadrDisp.Height / 2),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2),
                GraphicsUnit.Pixel);

                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - (f * Gam_A), CadrDisp.Width, CadrDisp.Height / 2),
                new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height / 2),
                GraphicsUnit.Pixel);
            }


            if (Code_EffA == 063)
            { //растоврениe "нечетко"

                // F_Fead receives f*4*Gam_A, so this effect runs four times faster than the
                // f*Gam_A scale used elsewhere. The result replaces b_tmp_A, but g_tmp_A is not
                // set here, and the disposal at the end only runs when g_tmp_A is set.
                b_tmp_A = F_Fead(bm_TXT, f * 4 * Gam_A);
                gr.DrawImage(b_tmp_A,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
            }





            if (Code_EffA == 064)
            { //Прямоугольники (сужение)

                //W H

                int sh1 = CadrDisp.Width / (CadrDisp.Height / 2) / 2;

                int sh2 = 1;

                Bitmap b2;

                // QP_Rotat.Horizontal receives the text, the frame size, f*LPA.Length, 8 and "CW".
                // Its result is scaled into the same growing centred rectangle as code 029, then
                // disposed straight away.
                b2 = QP_Rotat.Horizontal(bm_TXT, CadrDisp, (f * LPA.Length), 8, "CW");


                gr.DrawImage(b2,
                new Rectangle(CadrDisp.Width / 2 - f * Gam_A * sh1, CadrDisp.Height / 2 - f * Gam_A * sh2, f * Gam_A * 2 * sh1, f * Gam_A * 2 * sh2),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
                b2.Dispose();






            }


            if (Code_EffA == 065)
            { //Прямоугольники (сужение)

                //W H

                int sh1 = CadrDisp.Width / (CadrDisp.Height / 2) / 2;

                int sh2 = 1;

                Bitmap b2;

                // Same as code 064, with QP_Rotat.Vertical in place of Horizontal.
                b2 = QP_Rotat.Vertical(bm_TXT, CadrDisp, (f * LPA.Length), 8, "CW");


                gr.DrawImage(b2,
                new Rectangle(CadrDisp.Width / 2 - f * Gam_A * sh1, CadrDisp.Height / 2 - f * Gam_A * sh2, f * Gam_A * 2 * sh1, f * Gam_A * 2 * sh2),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
                b2.Dispose();


            }



            if (Code_EffA == 066)
            { //Вертикална (Слева-Справа)

                // Top half: the source window slides as in code 002, so the upper text moves
                // rightward into place.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2),
                new Rectangle(bm_TXT.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height / 2),
                GraphicsUnit.Pixel);

                // Bottom half: placed at Width - f*Gam_A as in code 003, so it moves leftward,
                // opposite to the top half.
                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }


            if (Code_EffA == 067)
            { //Вертикална (Справа-слева)

                // The left half rises from the bottom, placed at Height - f*Gam_A.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width / 2, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height),
                GraphicsUnit.Pixel);

                // The right half's source window moves up from bm_TXT's bottom as in code 005, so
                // it slides down while the left half rises.
                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(CadrDisp.Width / 2, bm_TXT.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

            }

            if (Code_EffA == 068)
            { //Зебра 2 (В лева)

                // Rows are handled in groups of 4: rows k and k+1 move rightward as in code 002,
                // and rows k+2 and k+3 move leftward as in code 003. This interleaves 2-pixel
                // stripes travelling in opposite directions.
                int k = 0;
                while (k < CadrDisp.Height)
                {

                    gr.DrawImage(bm_TXT,
                    new Rectangle(0, k, CadrDisp.Width, 2),
                    new Rectangle(bm_TXT.Width - f * Gam_A - 1, k, CadrDisp.Width, 2),
                    GraphicsUnit.Pixel);

                    gr.DrawImage(bm_TXT,
                    new Rectangle(CadrDisp.Width - f * Gam_A, k + 2, CadrDisp.Width, 2),
                    new Rectangle(0, k + 2, CadrDisp.Width, 2),
                    GraphicsUnit.Pixel);

                    k = k + 4;
                }

            }

            if (Code_EffA == 069)
            { //Зебра 2 (В верх)


                // Columns in groups of 4: columns k and k+1 rise as in code 004, and k+2 and k+3
                // drop as in code 005.
                int k = 0;
                while (k < CadrDisp.Width)
                {

                    gr.DrawImage(bm_TXT,
                    new Rectangle(k, CadrDisp.Height - f * Gam_A, 2, CadrDisp.Height),
                    new Rectangle(k, 0, 2, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                    gr.DrawImage(bm_TXT,
                    new Rectangle(k + 2, 0, 2, CadrDisp.Height),
                    new Rectangle(k + 2, bm_TXT.Height - f * Gam_A - 1, 2, CadrDisp.Height),
                    GraphicsUnit.Pixel);


                    k = k + 4;
                }

            }

            if (Code_EffA == 070)
            { //мерцание-2 (случайно)

                // Period 12: remainders 6 to 11 show bm_TXT, and 0 to 5 show b_tmp_A as it stands
                // when the call starts. This block never fills b_tmp_A, so what appears depends on
                // whatever last set it.
                if ((f * Gam_A) % 12 > 5)
                {
                    gr.DrawImage(bm_TXT,
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }
                else
                {
                    gr.DrawImage(b_tmp_A,
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }

            }


            if (Code_EffA == 071 || Code_EffA == 072)
            { //Расширение / сужение (мясо)  VARIANT 1 vertical

                // Codes 071 and 072 share this block, which has two phases split at f = LPA[1].Y /
                // Gam_A. Up to that point the image in b_tmp_A slides down as in code 005, with
                // the window measured from b_tmp_A's own height.
                if (!(f > LPA[1].Y / Gam_A))
                {

                    gr.DrawImage(b_tmp_A,
               new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
               new Rectangle(0, b_tmp_A.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
               GraphicsUnit.Pixel);
                }

                // Past the split, the top LPA[1].Y rows of the b_tmp_A view are drawn shifted up
                // by a quarter of the overshoot, and a band of bm_TXT that high opens just above
                // row LPA[1].Y. With LPA[1].Y = 200, Gam_A = 4 and f = 60, f*Gam_A is 240 and the
                // overshoot is 40. The first draw then lands at y -10, and the text band covers y
                // 190 to 200, growing by one row per 4 units.
                if (f > LPA[1].Y / Gam_A)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(0, (LPA[1].Y - (f * Gam_A)) / 4, CadrDisp.Width, LPA[1].Y),
                    new Rectangle(0, b_tmp_A.Height - f * Gam_A, CadrDisp.Width, LPA[1].Y),
                    GraphicsUnit.Pixel);

                    gr.DrawImage(bm_TXT,
                    new Rectangle(0, LPA[1].Y - (f * Gam_A - LPA[1].Y) / 4, CadrDisp.Width, (f * Gam_A - LPA[1].Y) / 4),
                    new Rectangle(0, LPA[1].Y - (f * Gam_A - LPA[1].Y) / 4, CadrDisp.Width, (f * Gam_A - LPA[1].Y) / 4),
                    GraphicsUnit.Pixel);

                }

            }


            if (Code_EffA == 073 || Code_EffA == 074)
            { //Расширение / сужение (мясо)  VARIANT 1 vertical

                // Codes 073 and 074 split at f = (Height - LPA[0].Y) / Gam_A. Before the split,
                // b_tmp_A rises from the bottom as in code 004, so its top reaches row LPA[0].Y
                // just at the split.
                if (!(f > (CadrDisp.Height - LPA[0].Y) / Gam_A))
                {

                    gr.DrawImage(b_tmp_A,
                new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
                }

                // After the split, b_tmp_A's rows from the overshoot onward are pushed down by a
                // quarter of the overshoot, and a band of bm_TXT opens below row LPA[0].Y. With
                // Height 576, LPA[0].Y = 376 and Gam_A = 4, the split comes at f = 50. At f = 60
                // the overshoot is 40: the b_tmp_A block starts at y 386, and if bm_TXT is 576
                // high the text band covers y 376 to 386.
                if (f > (CadrDisp.Height - LPA[0].Y) / Gam_A)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(0, LPA[0].Y + (f * Gam_A - (CadrDisp.Height - LPA[0].Y)) / 4, CadrDisp.Width, CadrDisp.Height - LPA[0].Y),
                    new Rectangle(0, f * Gam_A - (CadrDisp.Height - LPA[0].Y), CadrDisp.Width, CadrDisp.Height - LPA[0].Y),
                    GraphicsUnit.Pixel);

                    gr.DrawImage(bm_TXT,
                    new Rectangle(0, LPA[0].Y, CadrDisp.Width, (f * Gam_A - (bm_TXT.Height - LPA[0].Y)) / 4),
                    new Rectangle(0, LPA[0].Y, CadrDisp.Width, (f * Gam_A - (bm_TXT.Height - LPA[0].Y)) / 4),
                    GraphicsUnit.Pixel);

                }

            }



            if (Code_EffA == 075 || Code_EffA == 076)
            { //Расширение / сужение (мясо)  VARIANT 1 horisintal

                // Horizontal version of codes 071 and 072, split at f = LPA[1].X / Gam_A. Before
                // the split b_tmp_A slides as in code 002. After it, the left LPA[1].X columns
                // shift left by a quarter of the overshoot, and a text band opens just left of
                // column LPA[1].X.
                if (!(f > LPA[1].X / Gam_A))
                {

                    gr.DrawImage(b_tmp_A,
               new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
               new Rectangle(b_tmp_A.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
               GraphicsUnit.Pixel);
                }

                if (f > LPA[1].X / Gam_A)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle((LPA[1].X - (f * Gam_A)) / 4, 0, LPA[1].X, CadrDisp.Height),
                    new Rectangle(b_tmp_A.Width - (f * Gam_A), 0, LPA[1].X, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                    gr.DrawImage(bm_TXT,
                    new Rectangle(LPA[1].X - (f * Gam_A - LPA[1].X) / 4, 0, (f * Gam_A - LPA[1].X) / 4, CadrDisp.Height),
                    new Rectangle(LPA[1].X - (f * Gam_A - LPA[1].X) / 4, 0, (f * Gam_A - LPA[1].X) / 4, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }

            }





            if (Code_EffA == 077 || Code_EffA == 078)
            { //Расширение / сужение (мясо)  VARIANT 1 horisintal

                // Horizontal version of codes 073 and 074, using LPA[0].X and Width. b_tmp_A first
                // enters from the right edge. Past the split it is pushed right by a quarter of
                // the overshoot, while a text band opens at column LPA[0].X.
                if (!(f > (CadrDisp.Width - LPA[0].X) / Gam_A))
                {

                    gr.DrawImage(b_tmp_A,
               new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width, CadrDisp.Height),
               new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
               GraphicsUnit.Pixel);
                }

                if (f > (CadrDisp.Width - LPA[0].X) / Gam_A)
                {

                    gr.DrawImage(b_tmp_A,
                    new Rectangle(LPA[0].X + (f * Gam_A - (CadrDisp.Width - LPA[0].X)) / 4, 0, CadrDisp.Width - LPA[0].X, CadrDisp.Height),
                    new Rectangle(f * Gam_A - (CadrDisp.Width - LPA[0].X), 0, CadrDisp.Width - LPA[0].X, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                    gr.DrawImage(bm_TXT,
                    new Rectangle(LPA[0].X, 0, (f * Gam_A - (bm_TXT.Width - LPA[0].X)) / 4, CadrDisp.Height),
                    new Rectangle(LPA[0].X, 0, (f * Gam_A - (bm_TXT.Width - LPA[0].X)) / 4, CadrDisp.Height),
                    GraphicsUnit.Pixel);

                }


            }


            // Locals shared by codes 079 to 082: x is the edge position, y picks which quarter
            // band is processed, c2 holds the sampled pixel, and ji is the band size.
            int x, y; Color c2; int ji;

            // f is first advanced by LPA[0].X*4/Gam_A, so the edge x = f*Gam_A/4 starts near
            // LPA[0].X and then moves one pixel per 4 units of f*Gam_A. The change to f lasts only
            // for this call.
            if (Code_EffA == 079)
            {
                //Планки (Слева-Направо)

                f = f + LPA[0].X * 4 / Gam_A; // +0,3 сек
                x = (f * Gam_A) / 4;
                // f % 4 picks one of four bands in turn, so each band is processed on every fourth
                // value of f.
                y = f % 4;

                // The text left of column x is shown in place.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, x, CadrDisp.Height),
                new Rectangle(0, 0, x, CadrDisp.Height),
                GraphicsUnit.Pixel);

                c2 = Color.Black;
                ji = CadrDisp.Height / 4;
                // For each row of band y, one pixel of the text at column x is sampled. With
                // Height 576, ji is 144, and y = 2 covers rows 288 to 431. Column x must lie
                // inside bm_TXT, or GetPixel throws.
                for (int i = (ji * y); i < (ji * (y + 1)); i++)
                {
                    c2 = bm_TXT.GetPixel(x, i);
                    // Any channel above 15 counts as text, so near-black pixels produce no bar.
                    if (c2.B > 15 || c2.R > 15 || c2.G > 15)
                    {
                        // Draws a white bar from x to the right border in each row where the edge
                        // column holds text.
                        gr.DrawLine(new Pen(Brushes.White, 1), new Point(x, i), new Point(CadrDisp.Width, i));
                    }

                }

            }


            // Mirror of code 079: the shown part lies right of Width - x - 1, and the bars run
            // from that column to the left border.
            if (Code_EffA == 080)
            {
                //Планки (Cправа-налево)

                f = f + LPA[0].X * 4 / Gam_A; // +0,3 сек
                x = (f * Gam_A) / 4;
                y = f % 4;

                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - x - 1, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(CadrDisp.Width - x - 1, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);






                c2 = Color.Black;
                ji = CadrDisp.Height / 4;
                for (int i = ji * y; i < ji * (y + 1); i++)
                {
                    c2 = bm_TXT.GetPixel(CadrDisp.Width - x - 1, i);
                    if (c2.B > 15 || c2.R > 15 || c2.G > 15)
                    {
                        gr.DrawLine(new Pen(Brushes.White, 1), new Point(CadrDisp.Width - x - 1, i), new Point(0, i));
                    }

                }


            }




            // Vertical version: f is advanced by LPA[0].Y*4/Gam_A, the top x rows are shown, and
            // bars drop from row x to the bottom within one of four column bands, with ji =
            // Width/4.
            if (Code_EffA == 081)
            { //Планки вертикаль  (свеху-вниз)

                f = f + LPA[0].Y * 4 / Gam_A; // +0,3 сек
                x = (f * Gam_A) / 4;
                y = f % 4;

                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, x),
                new Rectangle(0, 0, CadrDisp.Width, x),
                GraphicsUnit.Pixel);

                c2 = Color.Black;
                ji = CadrDisp.Width / 4;
                for (int i = (ji * y); i < (ji * (y + 1)); i++)
                {
                    c2 = bm_TXT.GetPixel(i, x);
                    if (c2.B > 15 || c2.R > 15 || c2.G > 15)
                    {
                        gr.DrawLine(new Pen(Brushes.White, 1), new Point(i, x), new Point(i, CadrDisp.Height));
                    }

                }


            }




            // Bottom-up version: the bottom x rows are shown, and bars rise from row Height - x -
            // 1 to the top.
            if (Code_EffA == 082)
            { //Планки вертикаль  (снизу-вверх)


                f = f + LPA[0].Y * 4 / Gam_A; // +0,3 сек
                x = (f * Gam_A) / 4;
                y = f % 4;

                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - x, CadrDisp.Width, x),
                new Rectangle(0, CadrDisp.Height - x, CadrDisp.Width, x),
                GraphicsUnit.Pixel);

                c2 = Color.Black;
                ji = CadrDisp.Width / 4;
                for (int i = (ji * y); i < (ji * (y + 1)); i++)
                {
                    c2 = bm_TXT.GetPixel(i, CadrDisp.Height - x - 1);
                    if (c2.B > 15 || c2.R > 15 || c2.G > 15)
                    {
                        gr.DrawLine(new Pen(Brushes.White, 1), new Point(i, CadrDisp.Height - x - 1), new Point(i, 0));
                    }

                }

            }

            // Loop counter for the 16 fade lines of codes 083 to 090. Line_Fead needs at least 16
            // entries, and each value used must be 0 to 255, since Color.FromArgb rejects any
            // other alpha.
            int i2;


            if (Code_EffA == 083)
            { //Сплошная штора (Слева-Направо) (с растушевкой на 16 пиксель)

                // The left f*Gam_A columns are shown in place.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, f * Gam_A, CadrDisp.Height),
                new Rectangle(0, 0, f * Gam_A, CadrDisp.Height),
                GraphicsUnit.Pixel);


                i2 = 0;
                while (i2 < 16)
                {
                    // Sixteen white lines, at columns f*Gam_A down to f*Gam_A - 15, soften the
                    // edge. The line at the edge gets alpha Line_Fead[15] and the innermost gets
                    // Line_Fead[0], drawn over the text already there.
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i2], 255, 255, 255))), new Point(f * Gam_A - i2, 0), new Point(f * Gam_A - i2, CadrDisp.Height));
                    i2 = i2 + 1;
                }



            }

            if (Code_EffA == 084)
            { //Сплошная штора (Cправа-Налево) (с растушевкой на 16 пиксель)

                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);


                i2 = 0;
                while (i2 < 16)
                {
                    // The lines fall at columns x0 + 14 down to x0 - 1, where x0 = Width -
                    // f*Gam_A. i2 = 15 lands on the text's edge at x0 - 1 with Line_Fead[15], and
                    // i2 = 0 lies 15 columns inside with Line_Fead[0]: code 083's gradient, facing
                    // the other way.
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i2], 255, 255, 255))), new Point(CadrDisp.Width - f * Gam_A - i2 + 16 - 2, 0), new Point(CadrDisp.Width - f * Gam_A - i2 + 16 - 2, CadrDisp.Height));
                    i2 = i2 + 1;
                }
            }


            if (Code_EffA == 085)
            { //Сплошная штора вертикаль (Свеху-вниз) (с растушевкой на 16 пиксель)

                // Shows the bottom band from row Height - f*Gam_A - 1 down, so it grows upward.
                // Its top edge is faded with the same layout as code 084.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                i2 = 0;
                while (i2 < 16)
                {
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i2], 255, 255, 255))), new Point(0, CadrDisp.Height - f * Gam_A - i2 + 16 - 2), new Point(CadrDisp.Width, CadrDisp.Height - f * Gam_A - i2 + 16 - 2));
                    i2 = i2 + 1;
                }



            }


            if (Code_EffA == 086)
            { //Сплошная штора вертикаль (Снизу-вверх) (с растушевкой на 16 пиксель)

                // Shows the top f*Gam_A rows, growing downward, with the bottom edge faded as in
                // code 083.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A),
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A),
                GraphicsUnit.Pixel);


                i2 = 0;
                while (i2 < 16)
                {
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i2], 255, 255, 255))), new Point(0, f * Gam_A - i2), new Point(CadrDisp.Width, f * Gam_A - i2));
                    i2 = i2 + 1;
                }




            }



            if (Code_EffA == 087)
            { //Сплошная штора (Вертикаль)
                // A centre band as in code 010, faded on both edges: the right edge uses code
                // 083's layout and the left edge uses code 084's.
                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width / 2 - f * Gam_A, 0, f * Gam_A * 2, CadrDisp.Height),
                new Rectangle(CadrDisp.Width / 2 - f * Gam_A, 0, f * Gam_A * 2, CadrDisp.Height),
                GraphicsUnit.Pixel);

                i2 = 0;
                while (i2 < 16)
                {
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i2], 255, 255, 255))), new Point(CadrDisp.Width / 2 + f * Gam_A - i2, 0), new Point(CadrDisp.Width / 2 + f * Gam_A - i2, CadrDisp.Height));

                    i2 = i2 + 1;
                }


                i2 = 0;
                while (i2 < 16)
                {
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i2], 255, 255, 255))), new Point(CadrDisp.Width / 2 - f * Gam_A - i2 + 16 - 2, 0), new Point(CadrDisp.Width / 2 - f * Gam_A - i2 + 16 - 2, CadrDisp.Height));
                    i2 = i2 + 1;
                }


            }



            if (Code_EffA == 088)
            { //Сплошная штора (горизонталь)

                // A centre band as in code 011, faded on its top edge like code 085 and on its
                // bottom edge like code 086.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height / 2 - f * Gam_A, CadrDisp.Width, f * Gam_A * 2),
                new Rectangle(0, CadrDisp.Height / 2 - f * Gam_A, CadrDisp.Width, f * Gam_A * 2),
                GraphicsUnit.Pixel);

                i2 = 0;
                while (i2 < 16)
                {
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i2], 255, 255, 255))), new Point(0, CadrDisp.Height / 2 - f * Gam_A - i2 + 16 - 2), new Point(CadrDisp.Width, CadrDisp.Height / 2 - f * Gam_A - i2 + 16 - 2));
                    i2 = i2 + 1;
                }

                i2 = 0;
                while (i2 < 16)
                {
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i2], 255, 255, 255))), new Point(0, CadrDisp.Height / 2 + f * Gam_A - i2), new Point(CadrDisp.Width, CadrDisp.Height / 2 + f * Gam_A - i2));
                    i2 = i2 + 1;
                }



            }


            if (Code_EffA == 089)
            { //Сплошная штора (Внутрь)

                // Left and right strips as in code 012, each faded on its inner edge, so the two
                // curtains close toward the centre.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, f * Gam_A, CadrDisp.Height),
                new Rectangle(0, 0, f * Gam_A, CadrDisp.Height),
                GraphicsUnit.Pixel);


                gr.DrawImage(bm_TXT,
                new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);


                i2 = 0;
                while (i2 < 16)
                {
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i2], 255, 255, 255))), new Point(f * Gam_A - i2, 0), new Point(f * Gam_A - i2, CadrDisp.Height));
                    i2 = i2 + 1;
                }

                i2 = 0;
                while (i2 < 16)
                {
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i2], 255, 255, 255))), new Point(CadrDisp.Width - f * Gam_A - i2 + 16 - 2, 0), new Point(CadrDisp.Width - f * Gam_A - i2 + 16 - 2, CadrDisp.Height));
                    i2 = i2 + 1;
                }


            }



            if (Code_EffA == 090)
            { //Сплошная штора (Наружу)

                // Top and bottom strips as in code 013, each faded on its inner edge.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A),
                new Rectangle(0, 0, CadrDisp.Width, f * Gam_A),
                GraphicsUnit.Pixel);


                gr.DrawImage(bm_TXT,
                new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                i2 = 0;
                while (i2 < 16)
                {
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[i2], 255, 255, 255))), new Point(0, CadrDisp.Height - f * Gam_A - i2 + 16 - 2), new Point(CadrDisp.Width, CadrDisp.Height - f * Gam_A - i2 + 16 - 2));
                    i2 = i2 + 1;
                }

                i2 = 0;
                while (i2 < 16)
                {
                    gr.DrawLine(new Pen(new SolidBrush(Color.FromArgb(Line_Fead[15 - i2], 255, 255, 255))), new Point(0, f * Gam_A - i2), new Point(CadrDisp.Width, f * Gam_A - i2));
                    i2 = i2 + 1;
                }




            }

            if (Code_EffA == 350)
            {


                // Progress uses f alone, not f*Gam_A: f/40 is the index of the current 16-pixel
                // column and f % 40 its phase. That column is drawn stretched in height, starting
                // at (phase - 40)/2 and Height + 40 - phase tall, so it shrinks back to its real
                // size as the phase nears 40. At f = 85 this gives column 2 at x 32, phase 5,
                // destination y -17 (integer division truncates toward zero) and height Height +
                // 35.
                gr.DrawImage(bm_TXT,
                new Rectangle((f / 40) / 1 * 16, (f % 40 - 40) / 2, 16, CadrDisp.Height + 40 - (f % (40))),
                new Rectangle((f / 40) / 1 * 16, 0, 16, CadrDisp.Height),
                GraphicsUnit.Pixel);


                // Columns left of the current one are shown unscaled, and a new column starts
                // every 40 steps of f.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, 0, (f / 40) / 1 * 16, CadrDisp.Height),
                new Rectangle(0, 0, (f / 40) / 1 * 16, CadrDisp.Height),
                GraphicsUnit.Pixel);


            }

            if (Code_EffA == 290)
            {


                // A sine of f with a period of Width steps is shifted to the range 0 to 2 and
                // scaled by (Height/2 - 1)/2, giving a vertical offset from 0 to Height/2 - 1. For
                // Height 576 that is 0 to 287: 143 at f = 0, peaking at f = Width/4. The cast
                // truncates.
                int f4 = (int)(((Math.Sin((f * 2d) * Math.PI / CadrDisp.Width) + 1) * (CadrDisp.Height / 2 - 1)) / 2);

                // The whole text moves down by that offset, and the rows above it stay empty or
                // black.
                gr.DrawImage(bm_TXT,
                new Rectangle(0, f4, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);
            }









            if (Code_EffA == 300)
            {
                // A scratch bitmap the size of bm_TXT, disposed together with g3 at the end of
                // this block.
                Bitmap b2 = new Bitmap(bm_TXT.Width, bm_TXT.Height);
                Graphics g3 = Graphics.FromImage(b2);


                // The text is shifted right by f pixels, using f itself rather than f*Gam_A.
                g3.DrawImage(bm_TXT,
                new Rectangle(f, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Width; i++)
                {


                    // Here the offset depends on the column i, not on f, so the columns trace one
                    // full sine wave across the width. For a 576-high frame it is 143 at the left
                    // edge, 287 at a quarter of the width and 0 at three quarters. The shift by f
                    // moves the text through this fixed wave.
                    int f4 = (int)(((Math.Sin((i * 2d) * Math.PI / CadrDisp.Width) + 1) * (CadrDisp.Height / 2 - 1)) / 2);

                    gr.DrawImage(b2,
                    new Rectangle(i, f4, 1, CadrDisp.Height),
                    new Rectangle(i, 0, 1, CadrDisp.Height),
                    GraphicsUnit.Pixel);
                }
                g3.Dispose();
                b2.Dispose();

            }


            // Codes 034 and 043 to 057 made b_tmp_A and g_tmp_A for this frame alone.
            if (g_tmp_A != null) { g_tmp_A.Dispose(); g_tmp_A = null; b_tmp_A.Dispose(); }
            // Releases only the drawing surface; bmp stays valid and is what gets returned or
            // passed on.
            gr.Dispose();
            //------------------------------------------------------------------


            //---------------------------VR----------------

            if (Mode_3D == 0)
            {
                // With Mode_3D at 0 the plain frame is returned. Any other value passes the frame,
                // CadrDisp and the mode to bmp_3D, and its result is returned instead.
                return bmp;

            }
            else { return bmp_3D(bmp, CadrDisp, Mode_3D); }


        }
    }
}
