/*
 * Renders one frame of an animated text effect: the method copies the bitmap bm_TXT into a new
 * bitmap the size of CadrDisp, using the transform that Code_EffB selects and the frame number f.
 * Most effects compute an index or offset from f times Gam_B and read the Y of an LPB entry (or of
 * LPD_2D) as a pixel shift, a stretch or a rotation angle. Several effects rotate LPB one place to
 * the left on every call, so their pattern depends on how many frames were rendered before, not
 * only on f. Some effects only switch between bm_TXT and the shared bitmaps b_tmp and b_tmp1,
 * which this method reads but never fills for those codes. The finished frame is returned as is,
 * or passed through bmp_3D when Mode_3D is non-zero.
 */
using System.Drawing;
using System.Windows.Forms;
using WMPLib;


namespace QP_V4
{
    public partial class Form_Text_Proc_Effect : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds and returns a new bitmap for frame f, which the caller then owns. Each effect is
        /// a separate if on Code_EffB, and no two test the same value, so at most one branch draws.
        /// A code with no branch, such as 0, returns a frame with nothing drawn on it.
        /// </summary>
        public Bitmap Get_BitmapB(int f)
        {

            Bitmap bmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);

            Graphics g = Graphics.FromImage(bmp);
            // When Fead_Lock is false, pixels that an effect does not cover keep the initial
            // contents of the new bitmap instead of becoming black.
            if (Fead_Lock) g.Clear(Color.Black);

            if (Code_EffB == 0) { }//по умолчанию

            if (Code_EffB == 1)//Offset
            {
                // The source and destination rectangles are the same size, so this is a one-to-one
                // copy of the top-left CadrDisp area.
                g.DrawImage(bm_TXT, new Rectangle(0,  0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            if (Code_EffB == 2)//Offset Height
            {
                // The index wraps at 64, so LPB needs at least 64 entries. Example: f=10, Gam_B=7
                // gives 70 % 64 = 6, and LPB[6].Y is added to both width and height, which
                // stretches the image while its top-left corner stays fixed.
                g.DrawImage(bm_TXT, new Rectangle(0, 0 , CadrDisp.Width + LPB[(f * Gam_B) % 64].Y, CadrDisp.Height + LPB[(f * Gam_B) % 64].Y),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            if (Code_EffB == 3)//Screw_1
            {
              // The text is first copied into a fresh b_tmp of frame size, so the rotation works
              // on a bitmap exactly CadrDisp in size. Both temporaries and the rotated result are
              // disposed at the end of the branch.
              b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
              g_tmp = Graphics.FromImage(b_tmp);

              g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                     new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel); 


              // The angle falls by 6 degrees per unit of f*Gam_B. Example: f=5, Gam_B=2 gives 360
              // - 60 = 300.
              Bitmap bmp_st = F_RotateImageByAngle(b_tmp, 360 - (f * Gam_B * 6));
              g.DrawImage(bmp_st, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
              g_tmp.Dispose(); b_tmp.Dispose(); bmp_st.Dispose();
            }

            if (Code_EffB == 4)//Screw
            {
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);

                g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                       new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);


                // LPB is indexed by f*Gam_B with no wrap here, so this effect needs f*Gam_B to
                // stay below LPB.Length.
                Bitmap bmp_st = F_RotateImageByAngle(b_tmp, 360 - (LPB[f * Gam_B].Y));
                g.DrawImage(bmp_st, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                      new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                g_tmp.Dispose(); b_tmp.Dispose(); bmp_st.Dispose();
            }


            if (Code_EffB == 5)//Screw_Height
            {
                 b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);

                g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                       new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);


                Bitmap bmp_st = F_RotateImageByAngle(b_tmp, 360 - (f * Gam_B *6));
                // The rotation angle is the same as in code 3. The destination also grows by
                // LPB[f*Gam_B].Y in both directions from the top-left corner, so the image spins
                // and swells at once.
                g.DrawImage(bmp_st, new Rectangle(0,  0, CadrDisp.Width + LPB[f * Gam_B].Y, CadrDisp.Height+ LPB[f * Gam_B].Y),
                      new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                g_tmp.Dispose(); b_tmp.Dispose(); bmp_st.Dispose();
            }


            if (Code_EffB == 6 || Code_EffB == 7)//горизонт streak strip 
            {
                // Each one-pixel column y is copied down by LPB[y].Y pixels, so the Y values trace
                // a wave across the text. LPB must hold at least CadrDisp.Width entries.
                for (int y = 0; y < CadrDisp.Width; y++)
                {  g.DrawImage(bm_TXT,
                        new Rectangle(y, LPB[y].Y, 1, CadrDisp.Height),
                        new Rectangle(y, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);  }

                // The first CadrDisp.Width entries of LPB rotate left by one, so on the next call
                // every column takes the offset of its right neighbour and the wave moves one
                // pixel left per frame. Example: Y values [a,b,c] with width 3 become [b,c,a].
                System.Drawing.Point tmpP = LPB[0]; //Экран точек
                for (int i = 0; i < CadrDisp.Width - 1; i++)
                {
                    LPB[i] = LPB[i + 1];
                }
                LPB[CadrDisp.Width - 1] = tmpP;
            }

            if (Code_EffB == 8 || Code_EffB == 9)//вертикаль streak strip 
            {
                for (int x = 0; x < CadrDisp.Height; x++)
                {
                    // Each one-pixel row x is shifted right by LPB[x].Y. LPB must hold at least
                    // CadrDisp.Height entries, and those entries are rotated below in the same way
                    // as the columns.
                    g.DrawImage(bm_TXT,
                        new Rectangle(LPB[x].Y, x, CadrDisp.Width, 1),
                       new Rectangle(0, x, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }

                System.Drawing.Point tmpP = LPB[0]; //Экран точек
                for (int i = 0; i < CadrDisp.Height - 1; i++)
                {
                    LPB[i] = LPB[i + 1];
                }
                LPB[CadrDisp.Height - 1] = tmpP;
            }


            if (Code_EffB == 10)//горизонталь Height
            {
                for (int y = 0; y < CadrDisp.Width; y++)
                {
                    // The full-height source column is squeezed or stretched into LPB[y].Y pixels
                    // from the top edge, so column heights follow the LPB values.
                    g.DrawImage(bm_TXT,
                        new Rectangle(y, 0, 1, LPB[y].Y),
                        new Rectangle(y, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                }

                System.Drawing.Point tmpP = LPB[0]; //Экран точек
                for (int i = 0; i < CadrDisp.Width - 1; i++)
                {
                    LPB[i] = LPB[i + 1];
                }
                LPB[CadrDisp.Width - 1] = tmpP;
            }



            if (Code_EffB == 11)//вертикаль Width
            {
                for (int x = 0; x < CadrDisp.Height; x++)
                {
                    // Each row keeps its left edge and is widened by LPB[x].Y pixels, so the
                    // stretch varies from row to row.
                    g.DrawImage(bm_TXT,
                        new Rectangle(0,x, CadrDisp.Width + LPB[x].Y,1),
                        new Rectangle(0, x, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }

                System.Drawing.Point tmpP = LPB[0]; //Экран точек
                for (int i = 0; i < CadrDisp.Height - 1; i++)
                {
                    LPB[i] = LPB[i + 1];
                }
                LPB[CadrDisp.Height - 1] = tmpP;
            }



            if (Code_EffB == 12)//WHupUD
            {
                // The destination starts Y pixels to the left and is 2*Y wider, which stretches
                // the image around its horizontal centre. Example: Width 100, Y 10 gives x = -10
                // and width 120.
                g.DrawImage(bm_TXT, new Rectangle(-LPB[(f * Gam_B)].Y, 0, CadrDisp.Width+ LPB[(f * Gam_B)].Y*2, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            if (Code_EffB == 13)//OffsetWHupUD
            {
                // Same centred stretch as code 12, applied along the vertical axis.
                g.DrawImage(bm_TXT, new Rectangle(0, -LPB[(f * Gam_B)].Y, CadrDisp.Width , CadrDisp.Height + LPB[(f * Gam_B)].Y * 2),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }


            if (Code_EffB == 14)//wh_step
            {
                for (int y = 0; y < CadrDisp.Width; y++)
                {
                    // The LPD_2D row is chosen by (f*Gam_B) % Height, and its entry for column y
                    // both moves the column down by Y and shortens it by 2*Y, which squeezes it
                    // toward the middle. Example: Height 64, Y 8 draws the column from 8 to 56.
                    g.DrawImage(bm_TXT, new Rectangle(y,
                        LPD_2D[(f * Gam_B) % CadrDisp.Height, y].Y, 1, CadrDisp.Height - LPD_2D[(f * Gam_B) % CadrDisp.Height, y].Y * 2),
                        new Rectangle(y, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }

            if (Code_EffB == 15)//wh_step v
            {
                for (int y = 0; y < CadrDisp.Height; y++)
                {
                    // Rows are squeezed horizontally toward the centre by the LPD_2D values. The
                    // first index still wraps at CadrDisp.Height, and the row y is the second
                    // index.
                    g.DrawImage(bm_TXT, new Rectangle(LPD_2D[(f * Gam_B) % CadrDisp.Height, y].Y, y,
                        CadrDisp.Width - LPD_2D[(f * Gam_B) % CadrDisp.Height, y].Y * 2, 1),
                        new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }
            }

            if (Code_EffB == 16)//wh_step ofset
            {
                // The whole image shifts right by the Y of LPB[(f*Gam_B) % Width]. Code 17 below
                // does the same downward, wrapping at Height.
                g.DrawImage(bm_TXT, new Rectangle(LPB[(f * Gam_B) % CadrDisp.Width].Y,
                        0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            if (Code_EffB == 17)//wh_step ofset v
            {
                g.DrawImage(bm_TXT, new Rectangle(0, LPB[(f * Gam_B) % CadrDisp.Height].Y,
                       CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }


            if (Code_EffB == 18)//Rotate W
            {
                // QP_Rotat.Vertical returns a new bitmap, which is drawn at frame size and then
                // disposed. Code 19 follows the same pattern with QP_Rotat.Horizontal.
                Bitmap rotate_W = QP_Rotat.Vertical(bm_TXT, CadrDisp, (f * Gam_B), 8, "CW");
                g.DrawImage(rotate_W, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                     new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                rotate_W.Dispose();
            }

            if (Code_EffB == 19)//Rotate H
            {
                Bitmap rotate_H = QP_Rotat.Horizontal(bm_TXT, CadrDisp, f * Gam_B, 8, "CW");
                g.DrawImage(rotate_H, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                     new Rectangle(0, 0, CadrDisp.Width,  CadrDisp.Height), GraphicsUnit.Pixel);
                rotate_H.Dispose();
            }


            if (Code_EffB == 20)//Stretch Offset_W
            {
                // The step wraps at LPB.Length, so any non-negative f*Gam_B gives a valid index.
                int Step = (f * Gam_B) % LPB.Length;
                // The left half moves left by Y and the right half moves right by Y, which opens a
                // gap of 2*Y in the middle. Example: Width 128, Y 5 puts the left half at -5 and
                // the right half at 69.
                g.DrawImage(bm_TXT, new Rectangle(0 - LPB[Step].Y, 0, CadrDisp.Width / 2, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2 + LPB[Step].Y, 0, CadrDisp.Width / 2, CadrDisp.Height),
                    new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            if (Code_EffB == 21)//Stretch Offset_H
            {
                int Step2 = (f * Gam_B) % LPB.Length;
                // Same split as code 20 along the height: the top half moves up and the bottom
                // half moves down by LPB[Step2].Y.
                g.DrawImage(bm_TXT, new Rectangle(0, 0 - LPB[Step2].Y, CadrDisp.Width, CadrDisp.Height / 2),
                     new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
                g.DrawImage(bm_TXT, new Rectangle(0, (CadrDisp.Height / 2) + LPB[Step2].Y, CadrDisp.Width, CadrDisp.Height / 2),
                    new Rectangle(0, (CadrDisp.Height / 2), CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
            }


            if (Code_EffB == 22)//вертикаль streak strip Reverse Height
            {
                for (int y = 0; y < CadrDisp.Width; y++)
                {
                    g.DrawImage(bm_TXT,
                        new Rectangle(y, LPB[y].Y, 1, CadrDisp.Height),
                        new Rectangle(y, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);

                }

                System.Drawing.Point tmpP = LPB[0]; //Экран точек
                for (int i = 0; i < CadrDisp.Width - 1; i++)
                {
                    LPB[i] = LPB[i + 1];
                }
                LPB[CadrDisp.Width - 1] = tmpP;
            }

            if (Code_EffB == 23)//горизонталь streak strip Reverse Width
            {
                for (int x = 0; x < CadrDisp.Height; x++)
                {
                    g.DrawImage(bm_TXT,
                        new Rectangle(LPB[x].Y, x, CadrDisp.Width, 1),
                       new Rectangle(0, x, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                }

                System.Drawing.Point tmpP = LPB[0]; //Экран точек
                for (int i = 0; i < CadrDisp.Height - 1; i++)
                {
                    LPB[i] = LPB[i + 1];
                }
                LPB[CadrDisp.Height - 1] = tmpP;
            }

            if (Code_EffB == 24)//Fead in out everSecond
            {
                // For f below half of LPB.Length, F_Fead gets a rising value. Example: f=10,
                // Gam_B=1 gives 70.
                if (f < LPB.Length / 2) b_tmp = F_Fead(bm_TXT, f * 7 * Gam_B);
                // For f above half, the value falls from 255. Example: LPB.Length 64, f=40,
                // Gam_B=1 gives 255 - 56 = 199. When f equals exactly half, neither line runs and
                // b_tmp keeps whatever it already held.
                if (f > LPB.Length / 2) b_tmp = F_Fead(bm_TXT, 255 - ((f - (LPB.Length / 2)) * 7) * Gam_B);

                g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }


            if (Code_EffB == 25)//Fead in Offset Width
            {
                // The branch then draws the shared b_tmp, so whatever F_Fead_WH leaves in b_tmp is
                // what appears in the frame.
                F_Fead_WH(bm_TXT, LPB, "Width");

                g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                // LPB rotates left Gam_B times over its first Width entries, so the pattern
                // advances Gam_B places per frame. The work grows as Gam_B*Width.
                for (int i = 0; i < Gam_B; i++)
                {
                    System.Drawing.Point tmpP = LPB[0]; //Экран точек
                    for (int ii = 0; ii < CadrDisp.Width - 1; ii++)
                    {
                        LPB[ii] = LPB[ii + 1];
                    }
                    LPB[CadrDisp.Width - 1] = tmpP;
                }
            }

            if (Code_EffB == 26)//Fead in Offset Height
            {
                F_Fead_WH(bm_TXT, LPB, "Height");

                g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                 new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                // Same per-frame advance as code 25, but over the first CadrDisp.Height entries.
                for (int i = 0; i < Gam_B; i++)
                {
                    System.Drawing.Point tmpP = LPB[0]; //Экран точек
                    for (int ii = 0; ii < CadrDisp.Height - 1; ii++)
                    {
                        LPB[ii] = LPB[ii + 1];
                    }
                    LPB[CadrDisp.Height - 1] = tmpP;
                }
            }


            if (Code_EffB == 27)//Rotate_H Reverse
            {
                // The step given to the rotation comes from LPB[f*Gam_B].Y instead of from f, so
                // f*Gam_B must stay below LPB.Length.
                Bitmap rotate_H = QP_Rotat.Horizontal(bm_TXT, CadrDisp, LPB[(f * Gam_B)].Y, 8, "CW");
                g.DrawImage(rotate_H, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                     new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                rotate_H.Dispose();
            }


            if (Code_EffB == 28)//Rotate_W Reverse
            {
                Bitmap rotate_W = QP_Rotat.Vertical(bm_TXT, CadrDisp, LPB[(f * Gam_B)].Y, 8, "CW");
                g.DrawImage(rotate_W, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                     new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                rotate_W.Dispose();
            }

            if (Code_EffB == 29)//Rotate_H_W Reverse
            {
                // The horizontal result is stored in b_tmp and then fed to the vertical rotation,
                // so both transforms apply. The source rectangle is read from b_tmp's size before
                // b_tmp is disposed.
                b_tmp = QP_Rotat.Horizontal(bm_TXT, CadrDisp, (f * Gam_B), 8, "CW");
                Bitmap rotate_HW = QP_Rotat.Vertical(b_tmp, CadrDisp, (f * Gam_B), 8, "CW");
                g.DrawImage(rotate_HW, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                     new Rectangle(0, 0, b_tmp.Width, b_tmp.Height), GraphicsUnit.Pixel);
                b_tmp.Dispose(); rotate_HW.Dispose();
            }

            if (Code_EffB == 30)//Screw Width
            {
                 b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);

                g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                       new Rectangle(0, 0, CadrDisp.Width,  CadrDisp.Height), GraphicsUnit.Pixel);


                // The angle comes from LPB instead of growing with f. The destination then widens
                // by Y on each side, which stretches the result around the vertical centre.
                Bitmap bmp_st = F_RotateImageByAngle(b_tmp, 360-(LPB[f * Gam_B].Y));
                g.DrawImage(bmp_st, new Rectangle(0 - LPB[f * Gam_B].Y, 0, CadrDisp.Width + LPB[f * Gam_B].Y*2,  CadrDisp.Height),
                      new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                g_tmp.Dispose(); b_tmp.Dispose(); bmp_st.Dispose();
            }

            if (Code_EffB == 31)//Screw Height
            {
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);

                g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width,  CadrDisp.Height),
                       new Rectangle(0, 0, CadrDisp.Width,  CadrDisp.Height), GraphicsUnit.Pixel);


                Bitmap bmp_st = F_RotateImageByAngle(b_tmp, 360 - (LPB[f * Gam_B].Y));
                // Rotates like code 30, then stretches the result around the horizontal centre by
                // Y above and below.
                g.DrawImage(bmp_st, new Rectangle(0, 0- LPB[f * Gam_B].Y, CadrDisp.Width,  CadrDisp.Height+ LPB[f * Gam_B].Y * 2),
                      new Rectangle(0, 0,  CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                g_tmp.Dispose(); b_tmp.Dispose(); bmp_st.Dispose();
            }

            if (Code_EffB == 32)//ShineHard
            {
                // * and % have equal precedence and evaluate left to right, so this is (f*Gam_B) %
                // 12. Steps 6–11 show the text and steps 0–5 show b_tmp. Example: Gam_B=3, f=2
                // gives 6, so the text shows.
                int Step = f * Gam_B % 12;
                if (Step > 5)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }

            if (Code_EffB == 33)//ShineHard Curtain
            {
                int Step = f * Gam_B % 12;
                // For steps 6–11 the left half is text and the right half is b_tmp; for steps 0–5
                // the halves swap. The right-half rectangles extend past the frame edge, and only
                // the part inside the bitmap appears.
                if (Step > 5)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height),
                           new Rectangle(0, 0, CadrDisp.Width / 2,  CadrDisp.Height), GraphicsUnit.Pixel);
                    g.DrawImage(b_tmp, new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width,  CadrDisp.Height),
                                new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }


            if (Code_EffB == 34)//ShineHard H Curtain
            {
                int Step = f * Gam_B % 12;
                // The same alternation as code 33, split into top and bottom halves.
                if (Step > 5)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2),
                              new Rectangle(0, 0, CadrDisp.Width,  CadrDisp.Height / 2), GraphicsUnit.Pixel);
                    g.DrawImage(b_tmp, new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width,  CadrDisp.Height),
                                    new Rectangle(0,  CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
                }
            }

            if (Code_EffB == 35 || Code_EffB == 36)//TwinkleRandom
            {
                // This is a 60-step cycle: text for steps 0–7, b_tmp for 8–15, text for 16–23,
                // b_tmp for 24–31, then text for 32–59. If f*Gam_B is negative, C# % returns a
                // negative step, no case matches, and nothing is drawn.
                int Step=(f * Gam_B) % 60; 
                if (Step >= 0 && Step < 8)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                if (Step >= 8 && Step < 16)
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                if (Step >= 16 && Step < 24)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                if (Step >= 24 && Step < 32)
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                if (Step >= 32 && Step < 60)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }


            if (Code_EffB == 37)//Fade in Fade out
            {
                int Step = f * Gam_B % 12;
                if (Step > 5)
                {
                    g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0,  CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }

            if (Code_EffB == 38)//Super Shine
            {
                int Step = f * Gam_B % 12;
                // Codes 38 and 39 alternate every six steps between b_tmp and b_tmp1 and never
                // draw bm_TXT, so both bitmaps must be prepared before this call.
                if (Step > 5)
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0,  CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(b_tmp1, new Rectangle(0, 0,  CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }

            if (Code_EffB == 39)//Circle Bilboard
            {
                int Step = f * Gam_B % 12;
                if (Step > 5)
                {
                    g.DrawImage(b_tmp, new Rectangle(0, 0,  CadrDisp.Width,  CadrDisp.Height),
                    new Rectangle(0, 0,  CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(b_tmp1, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                    new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
            }

            if (Code_EffB == 500)//Image  3 кадра
            {
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
               g_tmp = Graphics.FromImage(b_tmp);

                g_tmp.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
                       new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

                // The left half of the copy is stretched to width Width-f and height Height+f,
                // starting at x = f/2. Example: Width 100, Height 50, f=10 gives x 5, width 90 and
                // height 60.
                for (int w = 0; w < CadrDisp.Width / 2; w++)
                {
                        g.DrawImage(b_tmp, new Rectangle(f/2, 0, CadrDisp.Width -f,  CadrDisp.Height+f),
                        new Rectangle(0, 0, CadrDisp.Width/2, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                g_tmp.Dispose(); b_tmp.Dispose();
            }

            // Only the Graphics object is released here; bmp goes to the caller.
            g.Dispose();

            if (Mode_3D == 0)
            {
                return bmp;
            }
            else// Видеть 3D
            {
                // When Mode_3D is non-zero, the caller receives whatever bmp_3D builds from the
                // finished frame, not bmp itself.
                return bmp_3D(bmp, CadrDisp, Mode_3D);
            }

        }
    }
}
