/*
 * Draws a bitmap as if it were turned in 3-D about its vertical or its horizontal centre line.
 * Rotate.Horizontal and Rotate.Vertical follow the same steps. Each models the image axis as a
 * line of points turned by the angle and indexes those points by screen position. It then finds
 * the occupied span, scales the source into that span (mirrored past 90°), and redraws every pixel
 * column or row shortened or lengthened by its depth so that one edge looks nearer. The caller
 * owns the returned bitmap.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace QP_V4
{
    class QP_3D
    {
        // định nghĩa hằng số
        const double PIOVER180 = Math.PI / 180.0;
        public QP_3D()
        {
        }
        /// <summary>
        /// Holds no state, so one instance can be reused for every frame.
        /// </summary>
        public class Rotate
        {
            /// <summary>
            /// Requires C_CW to be "CW" or "C"; any other value leaves both angles at 0, which
            /// gives a flat, unrotated result.
            /// </summary>
            public Bitmap Horizontal(Bitmap bm_T, Rectangle CadrDisp, double degrees, int y, string C_CW)
            {
                int Width_bm = CadrDisp.Width;
                Point[] pnOld = new Point[Width_bm];           // mảng điểm trong hình gốc
                double angrad = 0;
                double angrad1 = 0;
                // The integer division runs before the conversion to double, so for a width of 100
                // dev is 6, not 6.25. Depth therefore spans about ±8·sin of the angle pixels at
                // each end.
                double dev = Width_bm/16;

                // angrad1 is angrad minus 180°, so the second half of the axis points the opposite
                // way from the first and the two halves form one straight line through the centre
                // column.
                if (C_CW == "CW")
                {
                    angrad = PIOVER180 * (360 - degrees);
                    angrad1 = PIOVER180 * (180 - degrees);
                }
                if (C_CW == "C")
                {
                    angrad = PIOVER180 * (360 + degrees);
                    angrad1 = PIOVER180 * (180 + degrees);
                }

                // tính toán vị trí các points sau khi biến đổi
                for (int i = 0; i < Width_bm / 2; i++)
                {
                    // Example for width 160, dev 10, 30° "CW": angrad is 330°, so at i = 79, X =
                    // 80 + 68 = 148 and Y = y − 3. The other half reaches X = 12 with Y = y + 3.
                    pnOld[i].Y = (int)((i /dev) * Math.Sin(angrad)) + y;
                    pnOld[i].X = (int)(i * Math.Cos(angrad)) + Width_bm / 2;
                }
                for (int i = 0; i < Width_bm / 2; i++)
                {
                    pnOld[Width_bm / 2 + i].Y = (int)((i/dev) * Math.Sin(angrad1)) + y;
                    pnOld[Width_bm / 2 + i].X = (int)(i * Math.Cos(angrad1)) + Width_bm / 2;
                }
               

                Point[] p = new Point[Width_bm];                // mảng điểm trên trục x sau khi biến đổi (đảm bào xếp theo thứ tự)

                // Re-indexes the points by their screen X so that the later scans read left to
                // right; points that land on the same column overwrite each other.
                for (int i = 0; i < Width_bm; i++)
                {
                    p[pnOld[i].X] = pnOld[i];
                }

                int x0 = 0;
                // Columns that no point reached keep Y = 0, so the first Y > 0 marks the left end
                // of the turned image.
                for (int i = 0; i < Width_bm; i++)
                {
                    if (p[i].Y > 0)
                    {
                        x0 = i;
                        break;
                    }
                }

                int x1 = 0;
                // Scans from the right for the last filled column, which marks the right end.
                for (int i = 0; i < Width_bm; i++)
                {
                    if (p[Width_bm - 1 - i].Y > 0)
                    {
                        x1 = Width_bm - 1 - i;
                        break;
                    }
                }

                int dogac = x1 - x0;
                
                Bitmap bm = new Bitmap(CadrDisp.Width,CadrDisp.Height);
                Graphics gp = Graphics.FromImage(bm);

                // Between 90° and 270° the back of the image faces the viewer, so a negative
                // destination width draws it mirrored.
                if (degrees > 90 && degrees < 270)
                {
                    gp.DrawImage(bm_T, new Rectangle(CadrDisp.Width-1-x0,0, -dogac,CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    gp.DrawImage(bm_T, new Rectangle(x0, 0, dogac, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                

                Bitmap bm1 = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                Graphics gp1 = Graphics.FromImage(bm1);

                // Each column's top is Y − 8 and its height is Height + 16 − 2Y, so it stays
                // centred vertically. With Height 100, Y = 8 gives the full 100 rows, and Y = 11
                // gives top 3 and height 94.
                for (int i = x0; i < x1; i++)
                {                   
                    gp1.DrawImage(bm, new Rectangle(p[i].X, p[i].Y - 8, 1, bm.Height + 16 - p[i].Y*2), new Rectangle(i, 0, 1, bm.Height), GraphicsUnit.Pixel);                  
                }

                // bm is only a work buffer; bm1 is not disposed here because it is returned.
                gp.Dispose();
                gp1.Dispose();
                bm.Dispose();

                return bm1;
            }
            /// <summary>
            /// Mirrors Horizontal with the axes swapped: Width_bm holds the height, the points give
            /// row positions, and the depth changes the width of each row.
            /// </summary>
            public Bitmap Vertical(Bitmap bm_T, Rectangle CadrDisp, double degrees, int y, string C_CW)
            {
                int Width_bm = CadrDisp.Height;
                Point[] pnOld = new Point[Width_bm];           // mảng điểm trong hình gốc
                double angrad = 0;
                double angrad1 = 0;

                if (C_CW == "CW")
                {
                    angrad = PIOVER180 * (360 - degrees);
                    angrad1 = PIOVER180 * (180 - degrees);
                }
                if (C_CW == "C")
                {
                    angrad = PIOVER180 * (360 + degrees);
                    angrad1 = PIOVER180 * (180 + degrees);
                }

                // tính toán vị trí các points sau khi biến đổi
                double dev = Width_bm / 16;
                for (int i = 0; i < Width_bm / 2; i++)
                {
                    pnOld[i].Y = (int)((i / dev) * Math.Sin(angrad)) + y;
                    pnOld[i].X = (int)(i * Math.Cos(angrad)) + Width_bm / 2;
                }
                for (int i = 0; i < Width_bm / 2; i++)
                {
                    pnOld[Width_bm / 2 + i].Y = (int)((i / dev) * Math.Sin(angrad1)) + y;
                    pnOld[Width_bm / 2 + i].X = (int)(i * Math.Cos(angrad1)) + Width_bm / 2;
                }

                Point[] p = new Point[Width_bm];                // mảng điểm trên trục x sau khi biến đổi (đảm bào xếp theo thứ tự)

                for (int i = 0; i < Width_bm; i++)
                {
                    p[pnOld[i].X] = pnOld[i];
                }

                int x0 = 0;
                for (int i = 0; i < Width_bm; i++)
                {
                    if (p[i].Y > 0)
                    {
                        x0 = i;
                        break;
                    }
                }

                int x1 = 0;
                for (int i = 0; i < Width_bm; i++)
                {
                    if (p[Width_bm - 1 - i].Y > 0)
                    {
                        x1 = Width_bm - 1 - i;
                        break;
                    }
                }

                int dogac = x1 - x0;
                
                Bitmap bm = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                Graphics gp = Graphics.FromImage(bm);

                if (degrees > 90 && degrees < 270)
                {
                    // A negative destination height flips the image vertically when its back faces
                    // the viewer.
                    gp.DrawImage(bm_T, new Rectangle(0, CadrDisp.Height - 1 - x0, CadrDisp.Width, -dogac), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    gp.DrawImage(bm_T, new Rectangle(0, x0, CadrDisp.Width, dogac), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
                }

                Bitmap bm1 = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                Graphics gp1 = Graphics.FromImage(bm1);

                for (int i = x0; i < x1; i++)
                {
                    // Each row is centred horizontally: it starts at Y − 8 and is Width + 16 − 2Y
                    // wide.
                    gp1.DrawImage(bm, new Rectangle(p[i].Y-8, p[i].X, bm.Width + 16 - p[i].Y*2, 1), new Rectangle(0, i, bm.Width, 1), GraphicsUnit.Pixel);
                }

                gp.Dispose();
                gp1.Dispose();
                bm.Dispose();
                return bm1;
            }
        }
    }
}
