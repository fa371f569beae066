/*
 * Builds one animation frame of a text effect. Get_BitmapD takes a frame number f, picks one
 * drawing routine by the value of Code_EffD, and places the pre-rendered text bitmap bm_TXT onto a
 * new frame the size of CadrDisp. Most effects move the text by f * Gam_D pixels per frame. Many
 * of them first draw the text into the shared scratch fields b_tmp and g_tmp, then copy that
 * scratch image into the frame one pixel column or row at a time, shifted or resized by offsets
 * from the point arrays LPD, LPD_2D and LPB, or they pass it to helper methods. The scratch fields
 * are released before returning, and when Mode_3D is non-zero the finished frame goes through
 * bmp_3D.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace QP_V4
{
	public partial class Form_Text_Proc_Effect : Form
	{
		/// <summary>
		/// Returns frame f of the effect chosen by Code_EffD. The tests are separate ifs, but each
		/// value from 0 to 78 matches exactly one block, so at most one effect draws per call. Code
		/// 0, and any value outside 0 to 78, returns the frame as prepared above it. LPD, LPD_2D
		/// and LPB must already hold enough points for the frame size and, in some codes, for f.
		/// Several blocks index them by pixel position or by f, and an index past their end throws
		/// IndexOutOfRangeException.
		/// </summary>
		public Bitmap Get_BitmapD(int f)
		{
			// A new frame is made on every call. It is sized to CadrDisp, not to bm_TXT, so text
			// that slides past the frame edges is clipped.
			Bitmap bmpD = new Bitmap(CadrDisp.Width, CadrDisp.Height);
			// gD draws only into bmpD and is disposed just before the method returns.
			Graphics gD = Graphics.FromImage(bmpD);
			// With Fead_Lock set, the frame starts opaque black. Otherwise it keeps the state of a
			// new Bitmap in the default 32-bit ARGB format, with every pixel transparent, so areas
			// the effect leaves untouched stay see-through.
			if (Fead_Lock == true)
				gD.Clear(Color.Black);
			//Plain text
			if (Code_EffD == 0)
			{
			}
			//Plain text 2
			if (Code_EffD == 1)
			{
				// Code 1 copies the top-left CadrDisp-sized area of bm_TXT without scaling. Code 0
				// just above draws nothing, so it returns the blank frame.
				gD.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//GoTo Right
			if (Code_EffD == 2)
			{
				// Slide in from the left. x = f * Gam_D - bm_TXT.Width, so at f = 0 the text lies
				// wholly left of the frame, and its right edge advances Gam_D pixels per frame.
				// Example: Gam_D = 4, text width 100, f = 10 gives x = -60, so the rightmost 40
				// pixels show. The vertical position comes from OffsetLoc.X, as in most horizontal
				// codes below.
				gD.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//GoTo Left
			if (Code_EffD == 3)
			{
				// Mirror of code 2. x = CadrDisp.Width - f * Gam_D, so the text's left edge starts
				// at the right border and moves left. Example: frame width 320, Gam_D = 4, f = 10
				// gives x = 280.
				gD.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//GoTo Down
			if (Code_EffD == 4)
			{
				// Vertical counterpart of code 2. y = f * Gam_D - bm_TXT.Height brings the text
				// down from above the frame, and OffsetLoc.X fixes the horizontal position.
				gD.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//GoTo Up
			if (Code_EffD == 5)
			{
				// The text rises from the bottom border with y = CadrDisp.Height - f * Gam_D.
				// Example: height 240, Gam_D = 6, f = 20 gives y = 120.
				gD.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//GoTo Right with bounces
			if (Code_EffD == 6)
			{
				// b_tmp and g_tmp are fields, not locals. Each strip effect replaces them with a
				// new frame-sized scratch image, and the block after the last effect disposes
				// them. The moving text is placed here first, so the loop below can cut it into
				// 1-pixel columns.
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				// d runs over every column and indexes LPD directly, so LPD needs at least
				// CadrDisp.Width points.
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					// Column d is copied at full height but pushed down by LPD[d].Y, so the
					// offsets in LPD bend the text into a wave. A negative Y lifts the column, and
					// its top is clipped. Example: LPD[5].Y = 12 draws column 5 twelve pixels
					// lower than it sits in b_tmp.
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[d].Y, 1, CadrDisp.Height), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//GoTo Left with bounces
			if (Code_EffD == 7)
			{
				// Same column wave as code 6, applied to text entering from the right.
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[d].Y, 1, CadrDisp.Height), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//GoTo Down with bounces
			if (Code_EffD == 8)
			{
				// Row variant of the wave. The scratch holds text moving downward, and the loop
				// below shifts each 1-pixel row sideways instead of moving each column up or down.
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				// Here d runs over rows, so LPD needs at least CadrDisp.Height points.
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					// Row d keeps its full width but starts at x = LPD[d].Y. A positive value
					// moves it right and a negative one moves it left, which ripples the text
					// horizontally.
					gD.DrawImage(b_tmp, new Rectangle(LPD[d].Y, d, CadrDisp.Width, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//GoTo Up with bounces
			if (Code_EffD == 9)
			{
				// Same row ripple as code 8, for text rising from the bottom.
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(LPD[d].Y, d, CadrDisp.Width, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//GoTo Right with bounces strength 2
			if (Code_EffD == 10)
			{
				// Codes 10 to 13 run the same statements as codes 6 to 9, so with the same LPD
				// contents and other fields they produce the same frames.
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[d].Y, 1, CadrDisp.Height), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//GoTo Left with bounces strength 2
			if (Code_EffD == 11)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[d].Y, 1, CadrDisp.Height), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//GoTo Down with bounces strength 2
			if (Code_EffD == 12)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(LPD[d].Y, d, CadrDisp.Width, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//GoTo Up with bounces strength 2
			if (Code_EffD == 13)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(LPD[d].Y, d, CadrDisp.Width, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//With compressed
			if (Code_EffD == 14)
			{
				// Text enters from the left into the scratch image; the loop below squeezes it
				// column by column.
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					// Column d is placed at y = LPD[d].Y with height CadrDisp.Height - 2 *
					// LPD[d].Y, so the full column is scaled down evenly toward the vertical
					// middle. Example: height 100 and LPD[d].Y = 10 draw the 100-pixel column into
					// rows 10 to 89.
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[d].Y, 1, CadrDisp.Height - LPD[d].Y * 2), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//With compressed 2
			if (Code_EffD == 15)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[d].Y, 1, CadrDisp.Height - LPD[d].Y * 2), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//With compressed 3
			if (Code_EffD == 16)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					// Row form of the squeeze. Row d starts at x = LPD[d].Y and is narrowed by
					// twice that, so it is pulled in equally from both sides.
					gD.DrawImage(b_tmp, new Rectangle(LPD[d].Y, d, CadrDisp.Width - LPD[d].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//With compressed 4
			if (Code_EffD == 17)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				// Same row squeeze as code 16, for text rising from the bottom.
				g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(LPD[d].Y, d, CadrDisp.Width - LPD[d].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//Horizontal Central with compressed
			if (Code_EffD == 18 || Code_EffD == 19)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				// One scratch setup serves both directions: 18 places the text entering from the
				// left, and 19 places it entering from the right.
				if (Code_EffD == 18)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 19)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				// The left half of the columns reads LPD in order, so only the first
				// CadrDisp.Width / 2 entries are used.
				for (int d = 0; d < CadrDisp.Width / 2; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[d].Y, 1, CadrDisp.Height - LPD[d].Y * 2), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				// The right half mirrors the left. Column d reads LPD[CadrDisp.Width - d - 1], so
				// the squeeze is symmetric about the centre. Example: width 320, column 319 uses
				// LPD[0] like column 0, and column 160 uses LPD[159] like column 159. With an odd
				// width, the middle column falls in this loop.
				for (int d = CadrDisp.Width / 2; d < CadrDisp.Width; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[CadrDisp.Width - d - 1].Y, 1, CadrDisp.Height - LPD[CadrDisp.Width - d - 1].Y * 2),
					new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//Vertical Central with compressed
			if (Code_EffD == 20 || Code_EffD == 21)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 20)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 21)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				// The top half of the rows reads LPD in order, pulling each row in from both
				// sides.
				for (int d = 0; d < CadrDisp.Height / 2; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(LPD[d].Y, d, CadrDisp.Width - LPD[d].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
				// Rows in the lower half read LPD[CadrDisp.Height - d - 1], mirroring the top half
				// about the horizontal middle. Example: height 240, row 239 uses LPD[0] like row
				// 0.
				for (int d = CadrDisp.Height / 2; d < CadrDisp.Height; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(LPD[CadrDisp.Height - d - 1].Y, d,
					CadrDisp.Width - LPD[CadrDisp.Height - d - 1].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//Horizontal + Vertical Central with compressed
			if (Code_EffD == 22 || Code_EffD == 23)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				// The text moves vertically here, while the mirrored squeeze below works on
				// columns, so the motion and the distortion are on different axes.
				if (Code_EffD == 22)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 23)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Width / 2; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[d].Y, 1, CadrDisp.Height - LPD[d].Y * 2), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				for (int d = CadrDisp.Width / 2; d < CadrDisp.Width; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[CadrDisp.Width - d - 1].Y, 1, CadrDisp.Height - LPD[CadrDisp.Width - d - 1].Y * 2),
					new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//Horizontal + Vertical Central with compressed 2
			if (Code_EffD == 24 || Code_EffD == 25)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				// Counterpart of codes 22/23. The text moves horizontally, and the mirrored
				// squeeze below works on rows.
				if (Code_EffD == 24)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 25)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Height / 2; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(LPD[d].Y, d, CadrDisp.Width - LPD[d].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
				for (int d = CadrDisp.Height / 2; d < CadrDisp.Height; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(LPD[CadrDisp.Height - d - 1].Y, d,
					CadrDisp.Width - LPD[CadrDisp.Height - d - 1].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//Horizontal + Vertical Central with compressed 3
			if (Code_EffD == 26 || Code_EffD == 27)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 26)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 27)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Width / 2; d++)
				{
					// The left half reads LPD from its far end, LPD[LPD.Length - 1 - d]. Column 0
					// takes the last point, and the offsets run backward toward the centre.
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[LPD.Length - 1 - d].Y, 1,
					CadrDisp.Height - LPD[LPD.Length - 1 - d].Y * 2), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				for (int d = CadrDisp.Width / 2; d < CadrDisp.Width; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[d - LPD.Length].Y, 1,
					CadrDisp.Height - LPD[d - LPD.Length].Y * 2), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//Vertical + Horizontal Central with compressed 3
			if (Code_EffD == 28 || Code_EffD == 29)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 28)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 29)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Height / 2; d++)
				{
					// Row form of codes 26/27. Row 0 takes LPD's last point, and the upper half
					// walks LPD backward toward the middle.
					gD.DrawImage(b_tmp, new Rectangle(LPD[LPD.Length - 1 - d].Y, d,
					CadrDisp.Width - LPD[LPD.Length - 1 - d].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
				for (int d = CadrDisp.Height / 2; d < CadrDisp.Height; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(LPD[d - LPD.Length].Y, d,
					CadrDisp.Width - LPD[d - LPD.Length].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//Horizontal Central with compressed 2
			if (Code_EffD == 30 || Code_EffD == 31)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 30)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 31)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				// Unlike 18/19, every column reads LPD[d] directly with no mirroring, so any
				// symmetry comes only from the values stored in LPD.
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[d].Y, 1, CadrDisp.Height - LPD[d].Y * 2), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//Vertical Central with compressed 2
			if (Code_EffD == 32 || Code_EffD == 33)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 32)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 33)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					// Row squeeze over the whole height with LPD[d] read in order, as in code 16.
					gD.DrawImage(b_tmp, new Rectangle(LPD[d].Y, d, CadrDisp.Width - LPD[d].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//Horizontal + Vertical Central with compressed 4
			if (Code_EffD == 34 || Code_EffD == 35)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 34)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 35)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					// Stretching form of the squeeze. The column starts at y = -LPD[d].Y and is
					// taller by twice that, so positive offsets enlarge it past both frame edges,
					// where it is clipped. Example: height 100 and LPD[d].Y = 10 map the column
					// onto rows -10 to 109.
					gD.DrawImage(b_tmp, new Rectangle(d, -LPD[d].Y, 1, CadrDisp.Height + LPD[d].Y * 2), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//Vertical + Horizontal Central with compressed 4
			if (Code_EffD == 36 || Code_EffD == 37)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 36)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 37)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					// Row stretch: row d starts at x = -LPD[d].Y and is wider by twice that, so
					// positive offsets spill it past both side edges.
					gD.DrawImage(b_tmp, new Rectangle(-LPD[d].Y, d, CadrDisp.Width + LPD[d].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//Horizontal Chaos
			if (Code_EffD == 38)
			{
				// The chaos codes index LPD by the frame number, so f must be a valid LPD index.
				// The text keeps its slide position along x, but its vertical position becomes
				// OffsetLoc.Y + LPD[f].Y, so it jumps from frame to frame by the stored offset.
				gD.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.Y + LPD[f].Y, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Horizontal Chaos2
			if (Code_EffD == 39)
			{
				// Same per-frame vertical jump as code 38, for text entering from the right.
				gD.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.Y + LPD[f].Y, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}

			//Vertical Chaos
			if (Code_EffD == 40)
			{
				// Here the per-frame offset moves the horizontal position, x = OffsetLoc.Y +
				// LPD[f].Y, while the text slides down.
				gD.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y + LPD[f].Y, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Vertical Chaos2
			if (Code_EffD == 41)
			{
				// Same per-frame sideways jump as code 40, for text rising from the bottom.
				gD.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y + LPD[f].Y, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Horizontal Chaos with compress-extension
			if (Code_EffD == 42)
			{
				// The drawn size grows by LPD[f].Y in both width and height, or shrinks if it is
				// negative. y moves up by half of that, so the height change is split above and
				// below while the left edge stays on the slide path. Example: LPD[f].Y = 20 draws
				// 100×40 text as 120×60, starting 10 pixels higher. Integer division truncates, so
				// an odd offset splits unevenly.
				gD.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.Y - LPD[f].Y / 2, bm_TXT.Width + LPD[f].Y, bm_TXT.Height + LPD[f].Y),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Horizontal Chaos with compress-extension2
			if (Code_EffD == 43)
			{
				// Same per-frame scaling as code 42, for text entering from the right.
				gD.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.Y - LPD[f].Y / 2, bm_TXT.Width + LPD[f].Y, bm_TXT.Height + LPD[f].Y),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}

			//Vertical Chaos with compress-extension
			if (Code_EffD == 44)
			{
				// Vertical form. x moves left by half the offset while the text slides down and
				// grows or shrinks by LPD[f].Y.
				gD.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y - LPD[f].Y / 2, f * Gam_D - bm_TXT.Height, bm_TXT.Width + LPD[f].Y, bm_TXT.Height + LPD[f].Y),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Vertical Chaos with compress-extension2
			if (Code_EffD == 45)
			{
				// Same scaling as code 44, for text rising from the bottom.
				gD.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y - LPD[f].Y / 2, CadrDisp.Height - f * Gam_D, bm_TXT.Width + LPD[f].Y, bm_TXT.Height + LPD[f].Y),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Horizontal Chaos with compress2
			if (Code_EffD == 46 || Code_EffD == 47)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 46)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 47)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					// LPD_2D supplies a different row of offsets for each frame. The row index is
					// f % CadrDisp.Height, so the rows cycle every Height frames. Example: height
					// 100 and f = 230 use row 30. Column d then gets the symmetric squeeze of code
					// 14, using LPD_2D[row, d], so the second dimension must cover CadrDisp.Width.
					gD.DrawImage(b_tmp, new Rectangle(d, LPD_2D[f % CadrDisp.Height, d].Y, 1, CadrDisp.Height - LPD_2D[f % CadrDisp.Height, d].Y * 2),
					new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//Vertical Chaos with compress
			if (Code_EffD == 48 || Code_EffD == 49)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 48)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 49)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					// Same per-frame LPD_2D row choice, applied to a row squeeze. Here the second
					// index runs up to CadrDisp.Height, so that dimension must also cover the
					// frame height.
					gD.DrawImage(b_tmp, new Rectangle(LPD_2D[f % CadrDisp.Height, d].Y, d,
					CadrDisp.Width - LPD_2D[f % CadrDisp.Height, d].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//Horizontal Chaos with compress-inversion1
			if (Code_EffD == 50 || Code_EffD == 51)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				// Same column squeeze as codes 30/31, except that the scratch text's vertical
				// position comes from OffsetLoc.Y instead of OffsetLoc.X.
				if (Code_EffD == 50)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.Y, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 51)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.Y, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					gD.DrawImage(b_tmp, new Rectangle(d, LPD[d].Y, 1, CadrDisp.Height - LPD[d].Y * 2), new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//Vertical Chaos with compress-inversion1
			if (Code_EffD == 52 || Code_EffD == 53)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 52)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 53)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					// These statements match codes 32/33: a row squeeze over the full height with
					// LPD[d] read in order.
					gD.DrawImage(b_tmp, new Rectangle(LPD[d].Y, d, CadrDisp.Width - LPD[d].Y * 2, 1), new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}

			//Divider Horizontal
			if (Code_EffD == 54)
			{
				// Code 54 splits the frame width in two, with W = CadrDisp.Width. The left half of
				// bm_TXT slides in from the left at x = -W/2 + f * Gam_D. The right half slides in
				// from the right at x = W - f * Gam_D. Example: W = 320, Gam_D = 4, f = 40 give 0
				// and 160, so the halves meet and the picture is whole. Both source rectangles are
				// measured in CadrDisp's size.
				gD.DrawImage(bm_TXT, new Rectangle(-CadrDisp.Width / 2 + (f * Gam_D), 0, CadrDisp.Width / 2, CadrDisp.Height),
				new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
				gD.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, 0, CadrDisp.Width / 2, CadrDisp.Height),
				new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//Curve Horizontal
			if (Code_EffD == 55)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				// The scratch image, with the text already placed, and LPD are passed to F_Fead_WH
				// along with "Width". The copy below reads b_tmp after that call, so whatever the
				// call changes in b_tmp reaches the frame.
				F_Fead_WH(b_tmp, LPD, "Width");
				// Both rectangles use bm_TXT's size, so only the top-left bm_TXT-sized area of
				// b_tmp reaches the frame, without scaling.
				gD.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Curve Horizontal2
			if (Code_EffD == 56)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				F_Fead_WH(b_tmp, LPD, "Width");
				gD.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Curve Vertical
			if (Code_EffD == 57)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				// Same pipeline as codes 55/56, with the text sliding vertically and "Height"
				// passed instead of "Width".
				F_Fead_WH(b_tmp, LPD, "Height");
				gD.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Curve Vertical2
			if (Code_EffD == 58)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				F_Fead_WH(b_tmp, LPD, "Height");
				gD.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}

			//Curve Horizontal3
			if (Code_EffD == 59 || Code_EffD == 60)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				// The order is swapped compared with the other pairs: 59 brings the text in from
				// the right, and 60 from the left.
				if (Code_EffD == 59)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 60)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				// F_Curve1 receives the scratch bitmap after the text is placed. The following
				// copy takes its result from b_tmp.
				F_Curve1(b_tmp);
				gD.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Curve Turn360
			if (Code_EffD == 61)
			{
				// Code 61 passes bm_TXT and CadrDisp to QP_Rotat.Vertical. The third argument is
				// -90 at f = 0 and rises by Gam_D each frame; for example, Gam_D = 3 reaches 90 at
				// f = 60. The returned image is copied at frame size without scaling.
				gD.DrawImage(QP_Rotat.Vertical(bm_TXT, CadrDisp, f * Gam_D - 90, 8, "CW"), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//Curve Turn360_2
			if (Code_EffD == 62)
			{
				// Same as code 61, through QP_Rotat.Horizontal.
				gD.DrawImage(QP_Rotat.Horizontal(bm_TXT, CadrDisp, f * Gam_D - 90, 8, "CW"), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			//Cutting Horizontal + Transfer rows
			if (Code_EffD == 63)
			{
				// Code 63 cuts the text at half its height, and the top half slides in from the
				// left.
				gD.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height / 2),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height / 2), GraphicsUnit.Pixel);
				// The lower part starts at row bm_TXT.Height / 2 of bm_TXT, enters from the right,
				// and is placed just below the top half. The two parts pass each other and line up
				// when f * Gam_D = (CadrDisp.Width + bm_TXT.Width) / 2. Example: 320 and 100 give
				// 210, which is reached at f = 70 when Gam_D = 3.
				gD.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X + bm_TXT.Height / 2, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, bm_TXT.Height / 2, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Cutting Vertical + Transfer columns
			if (Code_EffD == 64)
			{
				// Column form of code 63. The left half of the text comes down from the top, and
				// the right half rises from the bottom beside it.
				gD.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width / 2, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width / 2, bm_TXT.Height), GraphicsUnit.Pixel);
				gD.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X + bm_TXT.Width / 2, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(bm_TXT.Width / 2, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Curve Horizontal4
			if (Code_EffD == 65 || Code_EffD == 66)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				// Codes 65 to 70 move the text Gam_D + 1 pixels per frame instead of Gam_D.
				// Example: Gam_D = 4 and f = 10 give x = CadrDisp.Width - 50 for code 65.
				if (Code_EffD == 65)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * (Gam_D + 1), OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 66)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * (Gam_D + 1) - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				// This is set after the text copy, so it does not affect that copy. It applies
				// only to drawing done through g_tmp afterwards.
				g_tmp.SmoothingMode = SmoothingMode.AntiAlias;
				// F_Curve2 gets b_tmp with the text already placed. The next statement copies
				// b_tmp into the frame, so any change F_Curve2 makes to b_tmp shows.
				F_Curve2(b_tmp);
				gD.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Turn Right of greater Math Part Cadr
			if (Code_EffD == 67 || Code_EffD == 68)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 67)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * (Gam_D + 1), OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 68)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * (Gam_D + 1) - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				g_tmp.SmoothingMode = SmoothingMode.AntiAlias;
				// F_Half_Curve1 receives b_tmp after the text is placed, and its effect on b_tmp
				// is what the next copy transfers.
				F_Half_Curve1(b_tmp);
				gD.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Turn Left of greater Math Part Cadr
			if (Code_EffD == 69 || Code_EffD == 70)
			{
				b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				if (Code_EffD == 69)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * (Gam_D + 1), OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 70)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * (Gam_D + 1) - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				g_tmp.SmoothingMode = SmoothingMode.AntiAlias;
				// Same pipeline as codes 67/68, with F_Half_Curve2 working on b_tmp.
				F_Half_Curve2(b_tmp);
				gD.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height),
				new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
			}
			//Turn Right Horizontal Diagonal Axis
			if (Code_EffD == 71 || Code_EffD == 72)
			{
				// The scratch is widened by a factor of π/2 for the column remap below. Example:
				// width 320 gives (int)502.65 = 502 pixels.
				int b_tmp_W = (int)(CadrDisp.Width * Math.PI / 2);
				b_tmp = new Bitmap(b_tmp_W, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				// b_d and gp are locals for this code only, so they are disposed inside the block
				// and not by the shared clean-up after the last effect.
				Bitmap b_d = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				Graphics gp = Graphics.FromImage(b_d);
				if (Code_EffD == 71)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 72)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < LPD.Length; d++)
				{
					// First pass remaps columns: output column d of b_d copies scratch column
					// LPD[d].Y. Here LPD holds source x positions in the wider scratch, not
					// offsets. Output columns from CadrDisp.Width on fall outside b_d and are
					// clipped.
					gp.DrawImage(b_tmp, new Rectangle(d, 0, 1, CadrDisp.Height),
					new Rectangle(LPD[d].Y, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					// Second pass stretches each column of b_d vertically by LPB[d].Y at both
					// ends, as in code 34, so LPB needs at least CadrDisp.Width points.
					gD.DrawImage(b_d, new Rectangle(d, -LPB[d].Y, 1, CadrDisp.Height + LPB[d].Y * 2),
					new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				gp.Dispose(); b_d.Dispose();
			}
			//Turn Right Vertical Diagonal Axis
			if (Code_EffD == 73 || Code_EffD == 74)
			{
				// Vertical form. The scratch height is CadrDisp.Height * π / 2, rows are remapped
				// through LPD, and each row of b_d is then widened by LPB[d].Y on both sides.
				int b_tmp_H = (int)(CadrDisp.Height * Math.PI / 2);
				b_tmp = new Bitmap(CadrDisp.Width, b_tmp_H);
				g_tmp = Graphics.FromImage(b_tmp);
				Bitmap b_d = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				Graphics gp = Graphics.FromImage(b_d);
				// The horizontal position of the text comes from OffsetLoc.Y here.
				if (Code_EffD == 73)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 74)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < LPD.Length; d++)
				{
					// Output row d of b_d copies scratch row LPD[d].Y, and rows from
					// CadrDisp.Height on are clipped.
					gp.DrawImage(b_tmp, new Rectangle(0, d, CadrDisp.Width, 1),
					new Rectangle(0, LPD[d].Y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					// LPB needs at least CadrDisp.Height points, because d runs over every row.
					gD.DrawImage(b_d, new Rectangle(-LPB[d].Y, d, CadrDisp.Width + LPB[d].Y * 2, 1),
					new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
				gp.Dispose(); b_d.Dispose();
			}
			//Turn Left Horizontal Diagonal Axis
			if (Code_EffD == 75 || Code_EffD == 76)
			{
				int b_tmp_W = (int)(CadrDisp.Width * Math.PI / 2);
				b_tmp = new Bitmap(b_tmp_W, CadrDisp.Height);
				g_tmp = Graphics.FromImage(b_tmp);
				Bitmap b_d = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				Graphics gp = Graphics.FromImage(b_d);
				// Although this pair uses the column remap, the text is placed moving vertically.
				// Codes 77/78 below move it horizontally before a row remap.
				if (Code_EffD == 75)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 76)
					g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < LPD.Length; d++)
				{
					gp.DrawImage(b_tmp, new Rectangle(d, 0, 1, CadrDisp.Height),
					new Rectangle(LPD[d].Y, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				for (int d = 0; d < CadrDisp.Width; d++)
				{
					gD.DrawImage(b_d, new Rectangle(d, -LPB[d].Y, 1, CadrDisp.Height + LPB[d].Y * 2),
					new Rectangle(d, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				gp.Dispose(); b_d.Dispose();
			}
			//Turn Left Vertical Diagonal Axis
			if (Code_EffD == 77 || Code_EffD == 78)
			{
				int b_tmp_H = (int)(CadrDisp.Height * Math.PI / 2);
				b_tmp = new Bitmap(CadrDisp.Width, b_tmp_H);
				g_tmp = Graphics.FromImage(b_tmp);
				Bitmap b_d = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				Graphics gp = Graphics.FromImage(b_d);
				if (Code_EffD == 77)
					g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				if (Code_EffD == 78)
					g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
					new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
				for (int d = 0; d < LPD.Length; d++)
				{
					gp.DrawImage(b_tmp, new Rectangle(0, d, CadrDisp.Width, 1),
					new Rectangle(0, LPD[d].Y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
				for (int d = 0; d < CadrDisp.Height; d++)
				{
					gD.DrawImage(b_d, new Rectangle(-LPB[d].Y, d, CadrDisp.Width + LPB[d].Y * 2, 1),
					new Rectangle(0, d, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
				gp.Dispose(); b_d.Dispose();
			}
			// The codes that draw through b_tmp and g_tmp made them for this frame alone.
			if (g_tmp != null) { g_tmp.Dispose(); g_tmp = null; b_tmp.Dispose(); }
			// Of the frame, only the drawing surface is released here. bmpD stays in use as the
			// returned frame or as the input to bmp_3D.
			gD.Dispose();
			// Mode 0 returns the flat frame. Any other value passes bmpD, CadrDisp and the mode to
			// bmp_3D and returns whatever it gives back.
			if (Mode_3D == 0)
				return bmpD;
			else
				return bmp_3D(bmpD, CadrDisp, Mode_3D);
		}
	}
}
