/*
 * Builds one frame of a surface effect: Get_BitmapB takes a frame number f, creates a canvas the
 * size of CadrDisp and draws bm_TXT onto it in the way Code_EffB selects. Gam_B scales how far f
 * moves each effect, and the offset tables LPB and LPD_2D supply per-frame or per-line values.
 * Several effects rotate LPB in place on every call, so their motion depends on how many times
 * this method runs rather than on f. Others replace the b_tmp and g_tmp fields, and the blink
 * effects only read b_tmp and b_tmp1. The finished frame is returned directly, or passed through
 * bmp_3D when Mode_3D is non-zero.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QP_V4
{
    public partial class Form_Cadr_Proc_Effect : Form
    {
        //**************************************************************************
        //                ОБРАБОТКА КАДРА ДЛЯ ПОВЕРХНОСТЕЙ
        //**************************************************************************        
        public Bitmap Get_BitmapB(int f)
        {
            // The canvas always matches CadrDisp's size, and every effect draws into it from
            // (0,0). Each block below tests distinct Code_EffB values, so at most one of them runs
            // per call.
            Bitmap b = new Bitmap(CadrDisp.Width, CadrDisp.Height);
            Graphics g = Graphics.FromImage(b);
            // Without Fead_Lock the canvas keeps the transparent pixels of a new 32-bit ARGB
            // bitmap. Any area an effect leaves uncovered, such as the centre gap of 20/21 or the
            // edges exposed by 12–17, then stays transparent instead of black.
            if (Fead_Lock == true)
            {
                g.Clear(Color.Black);
            }
            // Code 0, and any code that no block matches, leaves the canvas untouched: blank, or
            // black when Fead_Lock is set.
            if (Code_EffB == 0)
            {
            }
            //**********************************************************************
            //                     ЭФФЕКТЫ ДЛЯ ПОВЕРХНОСТЕЙ
            //**********************************************************************;
            //************************** Без вращения ********************************
            if (Code_EffB == 1)
            {
                // Source and destination rectangles are the same size, so the top-left
                // CadrDisp-sized area of bm_TXT is copied 1:1.
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 2)
            {
                // The destination grows by LPB[i].Y in both directions while the source stays
                // fixed, so the frame zooms about its top-left corner, and a negative value
                // shrinks it. The index wraps at 64, so LPB needs at least 64 entries here; for
                // example f=70, Gam_B=1 reads LPB[6].
                g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width + LPB[(f * Gam_B) % 64].Y, CadrDisp.Height + LPB[(f * Gam_B) % 64].Y), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
            }
            //**************************Вращения************************************
            if (Code_EffB == 3)
            {
                // b_tmp is a field. Effects 3–5, 24, 29–31 and 500 overwrite it, and the blink
                // effects 32–39 draw whatever it last held. Switching effects therefore changes
                // what a later blink shows.
                // The last frame's canvas and its Graphics are released before they are replaced.
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Only the CadrDisp-sized area of bm_TXT is copied into b_tmp, so that is all the
                // rotation works on.
                g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
                //***********************************************
                Bitmap koef_fon_1 = F_RotateImageByAngle(b_tmp, 360 - f * Gam_B * 6);
                // The rotation's angle argument falls by 6 per unit of f*Gam_B: f=10, Gam_B=1
                // gives 360-60=300, and past f*Gam_B=60 it drops below zero.
                g.DrawImage(koef_fon_1, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
                // The rotated bitmap exists only for this call and is disposed right after it is
                // drawn.
                koef_fon_1.Dispose();
            }
            if (Code_EffB == 4)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
                //***********************************************
                Bitmap koef_fon_2 = F_RotateImageByAngle(b_tmp, 360 - LPB[(f * Gam_B)].Y);
                // Here the angle comes from the table rather than from f directly: LPB[f*Gam_B].Y
                // is read without any wrap, so f*Gam_B must stay below LPB.Length. A table value
                // of 30 gives an argument of 330.
                g.DrawImage(koef_fon_2, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
                koef_fon_2.Dispose();
            }
            if (Code_EffB == 5)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
                //***********************************************
                Bitmap koef_fon_3 = F_RotateImageByAngle(b_tmp, 360 - f * Gam_B * 6);
                // Combines effect 3's steady rotation with effect 2's top-left zoom. Unlike effect
                // 2, it indexes LPB without the %64 wrap, so f*Gam_B must stay below LPB.Length.
                g.DrawImage(koef_fon_3, new Rectangle(0, 0, CadrDisp.Width + LPB[(f * Gam_B)].Y, CadrDisp.Height + LPB[(f * Gam_B)].Y), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
                koef_fon_3.Dispose();
            }
            //******************************************************************************
            if (Code_EffB == 6 | Code_EffB == 7)  /**** Формирование горизонтальной строки b ****/
            {
                for (int xx = 0; (xx < CadrDisp.Width); xx += 1)
                {
                    // Each one-pixel column xx is copied to its own x and lowered by LPB[xx].Y
                    // pixels, so LPB needs at least CadrDisp.Width entries.
                    g.DrawImage(bm_TXT, new Rectangle(xx, LPB[xx].Y, 1, CadrDisp.Height), new Rectangle(xx, 0, 1, CadrDisp.Height),
                      GraphicsUnit.Pixel);
                }
                // Rotating the first Width entries left by one means column xx gets, on the next
                // call, the offset column xx+1 had, so the wave moves one pixel left per call.
                // Entries past Width are never touched, and LPB stays shifted after the effect
                // changes.
                Point tmp = LPB[0];
                for (int xx = 0; xx < CadrDisp.Width - 1; xx++) LPB[xx] = LPB[xx + 1];
                LPB[(CadrDisp.Width) - 1] = tmp;
            }
            //******************************************************************************
            if (Code_EffB == 8 | Code_EffB == 9) /**** Формирование вертикальной строки b ****/
            {
                for (int yy = 0; (yy < CadrDisp.Height); yy += 1)
                {
                    // Each one-pixel row yy is shifted right by LPB[yy].Y, so LPB needs at least
                    // CadrDisp.Height entries here.
                    g.DrawImage(bm_TXT, new Rectangle(LPB[yy].Y, yy, CadrDisp.Width, 1),
                       new Rectangle( 0, yy, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }
                // The same one-step left rotation, over the first Height entries, moves the offset
                // pattern up one row per call.
                Point tmp = LPB[0];
                for (int yy = 0; yy < CadrDisp.Height - 1; yy++) LPB[yy] = LPB[yy + 1];
                LPB[(CadrDisp.Height) - 1] = tmp;
            }
            //******************************************************************************
            if (Code_EffB == 10) /**** Формирование горизонтальной строки с растяжением по вертикали ****/
            {
                for (int xx = 0; (xx < CadrDisp.Width); xx += 1)
                {
                    // Each column is scaled vertically to height LPB[xx].Y, anchored at the top;
                    // for example Y=120 with Height=240 draws that column at half height.
                    g.DrawImage(bm_TXT, new Rectangle(xx, 0, 1, LPB[xx].Y), new Rectangle(xx, 0, 1, CadrDisp.Height),
                      GraphicsUnit.Pixel);
                }
                // Advances the height pattern one column left per call, as in effects 6/7.
                Point tmp = LPB[0];
                for (int xx = 0; xx < CadrDisp.Width - 1; xx++) LPB[xx] = LPB[xx + 1];
                LPB[(CadrDisp.Width) - 1] = tmp;
            }
            //******************************************************************************
            if (Code_EffB == 11) /**** Формирование вертикальной строки с растяжением по горизонтали ****/
            {
                for (int yy = 0; (yy < CadrDisp.Height); yy += 1)
                {
                    // Each row is stretched to Width+LPB[yy].Y, anchored at the left edge, so a
                    // positive value pushes the row's right part off the canvas.
                    g.DrawImage(bm_TXT, new Rectangle(0, yy, CadrDisp.Width + LPB[yy].Y, 1),
                      new Rectangle(0, yy, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }
                // Moves the width pattern up one row per call.
                Point tmp = LPB[0];
                for (int yy = 0; yy < CadrDisp.Height - 1; yy++) LPB[yy] = LPB[yy + 1];
                LPB[(CadrDisp.Height) - 1] = tmp;
            }
            //******************************************************************************
            if (Code_EffB == 12)
            {
                // The destination starts Y pixels to the left and is 2Y wider, so the stretch is
                // symmetric about the centre. Y=10 with Width=320 spans x=-10..330, and both edges
                // are cropped. The index has no wrap.
                g.DrawImage(bm_TXT, new Rectangle(-LPB[f * Gam_B].Y, 0, CadrDisp.Width + (LPB[f * Gam_B].Y * 2), CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                  CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 13)
            {
                // Vertical counterpart of 12: the frame is stretched symmetrically about its
                // horizontal midline, and the LPB index again has no wrap.
                g.DrawImage(bm_TXT, new Rectangle(0, -LPB[f * Gam_B].Y, CadrDisp.Width, CadrDisp.Height + (LPB[f * Gam_B].Y * 2)), new Rectangle(0, 0, CadrDisp.Width,
                  CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 14)
            {
                for (int xx = 0; (xx < CadrDisp.Width); xx += 1)
                {
                    // For each column the top moves down by the table value and the height shrinks
                    // by twice that, squeezing the column toward the vertical centre. Y=20 with
                    // Height=240 draws it in rows 20..220. The first index wraps at
                    // CadrDisp.Height, so LPD_2D needs at least Height rows and Width columns
                    // here.
                    g.DrawImage(bm_TXT, new Rectangle(xx, LPD_2D[(f * Gam_B) % CadrDisp.Height, xx].Y, 1, CadrDisp.Height - (LPD_2D[(f * Gam_B)% CadrDisp.Height, xx].Y * 2)), new Rectangle(xx, 0, 1, CadrDisp.Height),
                      GraphicsUnit.Pixel);
                }
            }
            if (Code_EffB == 15)
            {
                for (int yy = 0; (yy < CadrDisp.Height); yy += 1)
                {
                    // Row version of 14. The first index still wraps at Height while the second
                    // runs over rows, so LPD_2D needs at least Height entries in both dimensions
                    // for this effect.
                    g.DrawImage(bm_TXT, new Rectangle(LPD_2D[(f * Gam_B) % CadrDisp.Height, yy].Y, yy, CadrDisp.Width - (LPD_2D[(f * Gam_B) % CadrDisp.Height, yy].Y * 2), 1),
                      new Rectangle(0, yy, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }
            }
            //******************************************************************************
            if (Code_EffB == 16)
            {
                // The whole frame slides sideways by the table value. The index wraps at Width, so
                // Width entries of LPB make up one cycle.
                g.DrawImage(bm_TXT, new Rectangle(LPB[(f * Gam_B) % CadrDisp.Width].Y, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                  CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 17)
            {
                // Vertical slide, with the index wrapping at Height.
                g.DrawImage(bm_TXT, new Rectangle(0, LPB[(f * Gam_B) % CadrDisp.Height].Y, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                  CadrDisp.Height), GraphicsUnit.Pixel);
            }
            //******************************************************************************
            if (Code_EffB == 18)
            {
                // The step count f*Gam_B is passed unwrapped. The image that QP_Rotat returns is
                // drawn over the whole frame.
                g.DrawImage(QP_Rotat.Vertical(bm_TXT, CadrDisp, f * Gam_B, 8, "CW"), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                  new Rectangle(0, 0, CadrDisp.Width,  CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 19)
            {
                g.DrawImage(QP_Rotat.Horizontal(bm_TXT, CadrDisp, f * Gam_B, 8, "CW"), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 20)
            {
                // Wrapping by LPB.Length keeps any non-negative f in range. The left half moves
                // left by Y and the right half moves right by Y, opening a centre gap. Width=320
                // and Y=20 put the halves at -20..140 and 180..340, leaving x=140..180 uncovered.
                int i1 = (f * Gam_B) % LPB.Length;
                g.DrawImage(bm_TXT, new Rectangle((-LPB[i1].Y), 0, CadrDisp.Width / 2, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle((CadrDisp.Width / 2 + LPB[i1].Y), 0, CadrDisp.Width / 2, CadrDisp.Height), new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 21)
            {
                int i1 = (f * Gam_B) % LPB.Length;
                // Same split along the horizontal midline: the top half moves up and the bottom
                // half moves down by the same table value.
                g.DrawImage(bm_TXT, new Rectangle(0, (-LPB[i1].Y), CadrDisp.Width, CadrDisp.Height / 2), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(0, (CadrDisp.Height / 2 + LPB[i1].Y), CadrDisp.Width, CadrDisp.Height / 2), new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
            }
            // Same column wave as effects 6/7, again shifting LPB by one entry per call.
            if (Code_EffB == 22) /**** Формирование горизонтальной строки b ****/
            {
                for (int xx = 0; (xx < CadrDisp.Width); xx += 1)
                {
                    g.DrawImage(bm_TXT, new Rectangle(xx, LPB[xx].Y, 1, CadrDisp.Height), new Rectangle(xx, 0, 1, CadrDisp.Height),
                      GraphicsUnit.Pixel);
                }
                Point tmp = LPB[0];
                for (int xx = 0; xx < CadrDisp.Width - 1; xx++) LPB[xx] = LPB[xx + 1];
                LPB[(CadrDisp.Width) - 1] = tmp;
            }
            // Same row wave as effects 8/9.
            if (Code_EffB == 23) /**** Формирование вертикальной строки b ****/
            {
                for (int yy = 0; (yy < CadrDisp.Height); yy += 1)
                {
                    g.DrawImage(bm_TXT, new Rectangle(LPB[yy].Y, yy, CadrDisp.Width, 1),
                       new Rectangle(0, yy, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }
                Point tmp = LPB[0];
                for (int yy = 0; yy < CadrDisp.Height - 1; yy++) LPB[yy] = LPB[yy + 1];
                LPB[(CadrDisp.Height) - 1] = tmp;
            }
            if (Code_EffB == 24)
            {
                // The fade spans LPB.Length frames. Its value rises by 7*Gam_B per frame in the
                // first half and falls from 255 in the second. With LPB.Length=64 and Gam_B=1,
                // f=10 gives 70 and f=40 gives 255-56=199. Nothing here clamps the value: Gam_B=2
                // with f=20 gives 280. At f exactly at half, neither branch runs, and b_tmp keeps
                // whatever it held.
                if (f < LPB.Length / 2)
                {
                    b_tmp = F_Fead(bm_TXT, f * 7 * Gam_B);  //кадр будет сохраняться и для тени
                }
                if (f > LPB.Length / 2)
                {
                    b_tmp = F_Fead(bm_TXT, 255 - ((f - LPB.Length / 2) * 7 * Gam_B));//кадр будет сохраняться и для тени
                }
                g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                   GraphicsUnit.Pixel);
            }
            if (Code_EffB == 25)
            {
                // The return value is not used. What gets drawn is whatever b_tmp holds after the
                // call, with LPB passed as the per-column table.
                F_Fead_WH(bm_TXT, LPB, "Width");
                g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                  CadrDisp.Height), GraphicsUnit.Pixel);
                // LPB's first Width entries are rotated left Gam_B times, so Gam_B sets how many
                // columns the pattern advances per call. With Gam_B=3 the entry at index 3 moves
                // to index 0, and a Gam_B of zero or less leaves the pattern still.
                for (int xx = 0; xx < Gam_B; xx++)
                {
                    Point tmp = LPB[0];
                    for (int i = 0; i < CadrDisp.Width - 1; i++) LPB[i] = LPB[i + 1];
                    LPB[(CadrDisp.Width) - 1] = tmp;
                }
            }
            if (Code_EffB == 26)
            {
                // Row version of 25: the call gets "Height", and the drawn frame is again b_tmp as
                // the call leaves it.
                F_Fead_WH(bm_TXT, LPB, "Height");
                g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                  CadrDisp.Height), GraphicsUnit.Pixel);                
                // Rotates the first Height entries Gam_B times, so the pattern advances Gam_B rows
                // per call.
                for (int xx = 0; xx < Gam_B; xx++)
                {
                    Point tmp = LPB[0];
                    for (int i = 0; i < CadrDisp.Height - 1; i++) LPB[i] = LPB[i + 1];
                    LPB[(CadrDisp.Height) - 1] = tmp;
                }
            }
            //******************************************************************************
            if (Code_EffB == 27)
            {
                // Unlike 19, the third argument is looked up in LPB at f*Gam_B with no wrap. The
                // motion follows the table's curve, and f*Gam_B must stay below LPB.Length.
                g.DrawImage(QP_Rotat.Horizontal(bm_TXT, CadrDisp, LPB[f * Gam_B].Y, 8, "CW"), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 28)
            {
                // Vertical counterpart of 27, with the same unwrapped table lookup.
                g.DrawImage(QP_Rotat.Vertical(bm_TXT, CadrDisp, LPB[f * Gam_B].Y, 8, "CW"), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            if (Code_EffB == 29)
            {
                // The Horizontal result is stored in the b_tmp field and then fed to Vertical with
                // the same step, chaining both. The source rectangle takes b_tmp's size, so the
                // final image is read at the size Horizontal produced and scaled to the frame.
                b_tmp = QP_Rotat.Horizontal(bm_TXT, CadrDisp, f * Gam_B, 8, "CW");
                g.DrawImage(QP_Rotat.Vertical(b_tmp, CadrDisp, f * Gam_B, 8, "CW"), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                   new Rectangle(0, 0, b_tmp.Width, b_tmp.Height), GraphicsUnit.Pixel);
            }
            //*****************************************************************************************************
            if (Code_EffB == 30)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
                //***********************************************
                Bitmap koef_fon_2 = F_RotateImageByAngle(b_tmp, 360 - LPB[f * Gam_B].Y);
                // Effect 4's table-driven rotation combined with effect 12's symmetric horizontal
                // stretch, both driven by the same LPB value.
                g.DrawImage(koef_fon_2, new Rectangle(-LPB[f * Gam_B].Y, 0, CadrDisp.Width + (LPB[f * Gam_B].Y * 2), CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
                koef_fon_2.Dispose();
            }
            if (Code_EffB == 31)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
                //***********************************************
                Bitmap koef_fon_2 = F_RotateImageByAngle(b_tmp, 360 - LPB[f * Gam_B].Y);
                // The same rotation combined with effect 13's symmetric vertical stretch.
                g.DrawImage(koef_fon_2, new Rectangle(0, -LPB[f * Gam_B].Y, CadrDisp.Width, CadrDisp.Height+ (LPB[f * Gam_B].Y * 2)), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);
                koef_fon_2.Dispose();
            }
            if (Code_EffB == 32)
            {
                // Two-image blink with a period of 12 steps of f*Gam_B. Gam_B=1 shows b_tmp for
                // f=0..5 and bm_TXT for f=6..11. Gam_B=6 alternates every frame, and Gam_B=12
                // keeps the remainder at 0, so only b_tmp is shown.
                if ((f * Gam_B) % 12 > 5)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffB == 33)
            {
                if ((f * Gam_B) % 12 > 5)
                {
                    // Same timing as 32, but the frame is split down the middle, and the halves of
                    // bm_TXT and b_tmp swap sides every six steps.
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width / 2,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                    // Equal source and destination rectangles mean no scaling; whatever lies past
                    // the right edge of b is not kept.
                    g.DrawImage(b_tmp, new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width / 2,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffB == 34)
            {
                if ((f * Gam_B) % 12 > 5)
                {
                    // Same timing as 33, with the split across the horizontal midline instead.
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height/2), GraphicsUnit.Pixel);
                    g.DrawImage(b_tmp, new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height / 2), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffB == 35 | Code_EffB == 36)
            {
                // A 60-step cycle: bm_TXT for 0..7, b_tmp for 8..15, bm_TXT for 16..23, b_tmp for
                // 24..31, then bm_TXT for 32..59. That gives two short flashes followed by a long
                // hold. A negative f*Gam_B yields a negative remainder in C#, no range matches,
                // and the frame is left blank.
                int yy = ((f * Gam_B) % (60));
                if (yy >= 0 & yy < 8)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
                if (yy >= 8 & yy < 16)
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
                if (yy >= 16 & yy < 24)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
                if (yy >= 24 & yy < 32)
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
                if (yy >= 32 & yy < (60))
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffB == 37)
            {
                // Same timing and images as effect 32.
                if ((f * Gam_B) % 12 > 5)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffB == 38)
            {
                // Alternates b_tmp1 (remainder 0..5) and b_tmp (6..11) and never reads bm_TXT, so
                // it shows only what those two fields already hold.
                if ((f * Gam_B) % 12 > 5)
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(b_tmp1, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            if (Code_EffB == 39)
            {
                // Same as effect 38.
                if ((f * Gam_B) % 12 > 5)
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(b_tmp1, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                       CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }
            //***********************************************************************
            if (Code_EffB == 500)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // b_tmp gets a fresh 1:1 copy of the visible area, replacing whatever an earlier
                // effect left there.
                g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width,
                   CadrDisp.Height), GraphicsUnit.Pixel);                
                for (int i = 0; i < (CadrDisp.Width / 2); i++) //************Блик приближение
                {
                    // The left half of b_tmp is stretched into a box that narrows by f and grows
                    // taller by f. Width=320, Height=240 and f=40 give x=20, width 280 and height
                    // 280, magnifying the 160-pixel source half 1.75 times horizontally. The
                    // bottom 40 pixels fall off the canvas.
                    g.DrawImage(b_tmp, new Rectangle((f) / 2, 0, CadrDisp.Width - (f), CadrDisp.Height + (f)),
                          new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }

            // Only the drawing surface is released here; b is either returned or handed to bmp_3D.
            g.Dispose();
            // Mode_3D of 0 returns the flat frame. Any other value passes b, the frame size and
            // the mode to bmp_3D and returns its result instead.
            if (Mode_3D == 0)
            {
                return b;
            }
            else
            {
                return bmp_3D(b, CadrDisp, Mode_3D);
            }
        }
    }
}
