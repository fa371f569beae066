/*
 * Renders one frame of a transition that brings the image bm_TXT into a canvas the size of
 * CadrDisp, with Code_EffA choosing the effect and the frame index f driving it. Most effects
 * scale f by Gam_A into a progress value p = f * Gam_A and use it to size or place a source or
 * destination rectangle, so the image slides, wipes, stretches, blinds or blinks into view.
 * Several effects read offsets from the LPA point array, indexed by p or by a column or row
 * number. Many effects rebuild the shared b_tmp_A canvas and its Graphics g_tmp_A each frame,
 * while codes 70 to 78 draw whatever b_tmp_A already holds. The finished frame is returned as is,
 * or passed through bmp_3D when Mode_3D is non-zero.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Drawing.Drawing2D;

namespace QP_V4
{
	public partial class Form_Cadr_Proc_Effect : Form
	{

		/// <summary>
		/// Builds frame f of the effect selected by Code_EffA. Every if-block tests a different
		/// code value, so at most one effect draws per call. A code with no block, including 0,
		/// returns an empty canvas, or a black one when Fead_Lock is set. Bitmaps are drawn with
		/// GraphicsUnit.Pixel, so anything placed outside the W×H canvas is clipped rather than
		/// raising an error.
		/// </summary>
		public Bitmap Get_BitmapA(int f)
		{


			// A fresh canvas on every call. Pixels the effect does not cover keep the initial
			// transparent black of a new Bitmap, unless Fead_Lock clears them to opaque black
			// first.
			Bitmap btm = new Bitmap(CadrDisp.Width, CadrDisp.Height);
			Graphics g = Graphics.FromImage(btm);

			if (Fead_Lock) { g.Clear(Color.Black); }

			if (Code_EffA == 0)
			{
			}

			if (Code_EffA == 1)
			{
				// Code 1 draws the W×H top-left region of the image 1:1. f has no effect, so every
				// frame is the same.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 2)
			{

				// Code 2 slides the image in from the left. The source window starts at
				// bm_TXT.Width - p - 1, so only the rightmost p + 1 columns fall inside the image.
				// With W = 100 and p = 20, source columns 79..99 land at 0..20.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(bm_TXT.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 3)
			{

				// Code 3 slides in from the right. The destination starts at x = W - p and the
				// image is unscaled, so the left edge of the image reaches x = 0 when p = W.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 4)
			{

				// Code 4 slides in from the bottom, with the destination top at H - p.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 5)
			{

				// Code 5 slides in from the top, the vertical twin of code 2, using bm_TXT.Height
				// - p - 1 as the source row.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, bm_TXT.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 6)
			{

				// Code 6 wipes from the left. Columns 0..p-1 are copied in place, without moving
				// or scaling the image.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, f * Gam_A, CadrDisp.Height), new Rectangle(0, 0, f * Gam_A, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 7)
			{

				// Code 7 wipes from the right. The rectangle starts at W - p - 1 and is W wide, so
				// the part past the right edge is clipped.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 8)
			{

				// Code 8 wipes upward from the bottom edge, the vertical twin of code 7.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 9)
			{

				// Code 9 wipes down from the top, showing rows 0..p-1 in place.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, f * Gam_A), new Rectangle(0, 0, CadrDisp.Width, f * Gam_A), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 10)
			{

				// Code 10 opens a vertical band 2p wide centred on W/2. With W = 100 and p = 10,
				// columns 40..59 are shown. The frame is complete at p = W/2.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2 - f * Gam_A, 0, f * Gam_A * 2, CadrDisp.Height), new Rectangle(CadrDisp.Width / 2 - f * Gam_A, 0, f * Gam_A * 2, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 11)
			{

				// Code 11 opens a horizontal band 2p high centred on H/2.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2 - f * Gam_A, CadrDisp.Width, f * Gam_A * 2), new Rectangle(0, CadrDisp.Height / 2 - f * Gam_A, CadrDisp.Width, f * Gam_A * 2), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 12)
			{

				// Code 12 runs codes 6 and 7 together, so wipes from both side edges meet near the
				// middle when p is about W/2.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, f * Gam_A, CadrDisp.Height), new Rectangle(0, 0, f * Gam_A, CadrDisp.Height), GraphicsUnit.Pixel);
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 13)
			{

				// Code 13 runs codes 9 and 8 together, closing from the top and the bottom.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, f * Gam_A), new Rectangle(0, 0, CadrDisp.Width, f * Gam_A), GraphicsUnit.Pixel);
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 14)
			{

				// Code 14 draws blinds. Each 32-pixel column group reveals its first p + 1
				// columns, so every group is full once p reaches 31.
				for (int x = 0; x < CadrDisp.Width; x += 32)
				{
					g.DrawImage(bm_TXT, new Rectangle(x, 0, f * Gam_A + 1, CadrDisp.Height), new Rectangle(x, 0, f * Gam_A + 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}



			}

			if (Code_EffA == 15)
			{
				// Code 15 draws the same kind of blinds on 16-row bands, filling each band once p
				// reaches 15.
				for (int x = 0; x < CadrDisp.Height; x += 16)
				{
					g.DrawImage(bm_TXT, new Rectangle(0, x, CadrDisp.Width, f * Gam_A + 1), new Rectangle(0, x, CadrDisp.Width, f * Gam_A + 1), GraphicsUnit.Pixel);
				}


			}

			if (Code_EffA == 16)
			{

				// Code 16 stretches the left p columns of the source across the whole frame. The
				// magnification starts large and falls to 1:1 at p = W. p = 0 gives an empty
				// source.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, f * Gam_A, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 17)
			{

				// Code 17 stretches the rightmost p columns, taken from W - p - 1, across the
				// frame.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, f * Gam_A, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 18)
			{

				// Code 18 stretches the top p rows of the source to the full height.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, f * Gam_A), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 19)
			{

				// Code 19 stretches the bottom p rows of the source to the full height.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, f * Gam_A), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 20)
			{

				// Code 20 zooms out from the centre. A centred source band 2p wide is drawn 2W -
				// 2p wide, starting at p - W/2. With W = 100 and p = 25, source 25..74 is drawn at
				// -25..124, a threefold enlargement centred on 50. At p = 50 the drawing is 1:1.
				g.DrawImage(bm_TXT, new Rectangle(f * Gam_A - CadrDisp.Width / 2, 0, CadrDisp.Width * 2 - f * Gam_A * 2, CadrDisp.Height), new Rectangle(CadrDisp.Width / 2 - f * Gam_A, 0, f * Gam_A * 2, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 21)
			{

				// Code 21 is the vertical version of code 20, using H in place of W.
				g.DrawImage(bm_TXT, new Rectangle(0, f * Gam_A - CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height * 2 - f * Gam_A * 2), new Rectangle(0, CadrDisp.Height / 2 - f * Gam_A, CadrDisp.Width, f * Gam_A * 2), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 22)
			{

				// Code 22 squeezes the whole image into the left p columns, so it grows outward
				// from the left edge.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, f * Gam_A, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 23)
			{

				// Code 23 squeezes the whole image into p columns that end one pixel short of the
				// right edge.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A - 1, 0, f * Gam_A, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 24)
			{

				// Code 24 squeezes the whole image into the top p rows.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, f * Gam_A), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 25)
			{

				// Code 25 squeezes the whole image into p rows at the bottom.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_A - 1, CadrDisp.Width, f * Gam_A), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 26)
			{

				// Code 26 squeezes the image into a centred band 2p wide, so it grows from the
				// vertical centre line.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2 - f * Gam_A, 0, f * Gam_A * 2, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 27)
			{

				// Code 27 squeezes the image into a centred band 2p high.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2 - f * Gam_A, CadrDisp.Width, f * Gam_A * 2), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 28)
			{

				// ff is the integer ratio of W to H/2. With W = 128 and H = 32 it is 8, so the
				// width 8p and the height 2p both become full at p = 16. When H is below 2, H/2 is
				// zero and the division throws.
				int ff = CadrDisp.Width / (CadrDisp.Height / 2);
				int gm = 2;
				g.DrawImage(bm_TXT, new Rectangle(0, 0, f * Gam_A * ff, f * Gam_A * gm), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 29)
			{

				// Code 29 uses half of code 28's ratio and grows a rectangle about the centre.
				// With W = 128 and H = 32, ff is 4, and at p = 16 the rectangle is x = 0, width
				// 128, y = 0, height 32, which is the full frame.
				int ff = CadrDisp.Width / (CadrDisp.Height / 2) / 2;
				int gm = 1;
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2 - f * Gam_A * ff, CadrDisp.Height / 2 - f * Gam_A * gm, f * Gam_A * 2 * ff, f * Gam_A * 2 * gm), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 30)
			{
				// Code 30 squeezes the image into W - LPA[p].Y columns from the left. LPA must
				// have an entry at index p.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width - LPA[f * Gam_A].Y, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 31)
			{
				// Code 31 is the same squeeze, but aligned to the right edge.
				g.DrawImage(bm_TXT, new Rectangle(LPA[f * Gam_A].Y, 0, CadrDisp.Width - LPA[f * Gam_A].Y, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 32)
			{
				// Code 32 applies the LPA[p].Y reduction to the height, keeping the image at the
				// top.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - LPA[f * Gam_A].Y), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 33)
			{
				// Code 33 applies the height reduction aligned to the bottom.
				g.DrawImage(bm_TXT, new Rectangle(0, LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height - LPA[f * Gam_A].Y), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 34)
			{

				// The last frame's canvas and its Graphics are released before they are replaced.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				// The copy gives the rotation a W×H image rather than the whole of bm_TXT.
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				// The angle argument falls by 5 for each unit of p, from 320 at p = 0 to 0 at p =
				// 64. That is the same point at which the width below becomes full.
				Bitmap bit = F_RotateImageByAngle(b_tmp_A, 320 - f * Gam_A * 5);

				// The width grows by W / 64 per unit, so the image is full width at p = 64. W = 100
				// gives 1.5.
				float ss = CadrDisp.Width / 64f;

				g.DrawImage(bit, new Rectangle(0, 0, (int)(f * Gam_A * ss), CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				// The rotated bitmap is used only for this one draw and is released here.
				bit.Dispose();
			}

			if (Code_EffA == 35)
			{
				// Code 35 fills from the left in 16-pixel steps. A single 16-pixel strip moves in
				// from the right as p % 8 rises, and the solid block at the left grows by 16 every
				// 8 units of p. For p = 19 the strip is at W - 48 and the block is 32 wide. When p
				// % 8 is 0, the strip sits off the frame at x = W.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A % 8 * 16, 0, 16, CadrDisp.Height), new Rectangle(CadrDisp.Width - f * Gam_A % 8 * 16, 0, 16, CadrDisp.Height), GraphicsUnit.Pixel);
				g.DrawImage(bm_TXT, new Rectangle(0, 0, f * Gam_A / 8 * 16, CadrDisp.Height), new Rectangle(0, 0, f * Gam_A / 8 * 16, CadrDisp.Height), GraphicsUnit.Pixel);

			}

			if (Code_EffA == 36)
			{

				// Code 36 is the mirror of code 35. The strip moves in from the left, and the
				// solid block grows from the right edge.
				g.DrawImage(bm_TXT, new Rectangle(f * Gam_A % 8 * 16, 0, 16, CadrDisp.Height), new Rectangle(f * Gam_A % 8 * 16, 0, 16, CadrDisp.Height), GraphicsUnit.Pixel);
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A / 8 * 16, 0, f * Gam_A / 8 * 16, CadrDisp.Height), new Rectangle(CadrDisp.Width - f * Gam_A / 8 * 16, 0, f * Gam_A / 8 * 16, CadrDisp.Height), GraphicsUnit.Pixel);

			}

			if (Code_EffA == 37)
			{

				// Code 37 is the vertical version of code 35, with 8-row strips and a block that
				// grows from the top.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_A % 8 * 8, CadrDisp.Width, 8), new Rectangle(0, CadrDisp.Height - f * Gam_A % 8 * 8, CadrDisp.Width, 8), GraphicsUnit.Pixel);
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, f * Gam_A / 8 * 8), new Rectangle(0, 0, CadrDisp.Width, f * Gam_A / 8 * 8), GraphicsUnit.Pixel);

			}

			if (Code_EffA == 38)
			{

				// Code 38 mirrors code 37. The strip moves in from the top, and the block grows
				// from the bottom.
				g.DrawImage(bm_TXT, new Rectangle(0, f * Gam_A % 8 * 8, CadrDisp.Width, 8), new Rectangle(0, f * Gam_A % 8 * 8, CadrDisp.Width, 8), GraphicsUnit.Pixel);
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_A / 8 * 8, CadrDisp.Width, f * Gam_A / 8 * 8), new Rectangle(0, CadrDisp.Height - f * Gam_A / 8 * 8, CadrDisp.Width, f * Gam_A / 8 * 8), GraphicsUnit.Pixel);

			}

			if (Code_EffA == 39)
			{

				// Code 39 slides in from the left, with x = p - W, while LPA[p].Y sets the
				// vertical offset. The image lands at x = 0 when p = W, so LPA needs at least W +
				// 1 entries.
				g.DrawImage(bm_TXT, new Rectangle(f * Gam_A - CadrDisp.Width, LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 40)
			{

				// Code 40 slides in from the right, using the same LPA vertical offset.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A, LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 41)
			{

				// Code 41 slides down from the top, with LPA[p].Y used as the horizontal offset.
				g.DrawImage(bm_TXT, new Rectangle(LPA[f * Gam_A].Y, f * Gam_A - CadrDisp.Height, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 42)
			{

				// Code 42 slides up from the bottom, with LPA[p].Y used as the horizontal offset.
				g.DrawImage(bm_TXT, new Rectangle(LPA[f * Gam_A].Y, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 43)
			{
				// Code 43 first draws code 2's frame into b_tmp_A. It then copies that frame one
				// column at a time, lowering column x by LPA[x].Y, so LPA must hold at least W
				// points. Each frame makes W separate DrawImage calls.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(bm_TXT.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int x = 0; x < CadrDisp.Width; x++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(x, LPA[x].Y, 1, CadrDisp.Height), new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}



			}

			if (Code_EffA == 44)
			{
				// Code 44 builds code 3's frame in b_tmp_A and then applies the same column
				// displacement as code 43.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int x = 0; x < CadrDisp.Width; x++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(x, LPA[x].Y, 1, CadrDisp.Height), new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}



			}

			if (Code_EffA == 45)
			{
				// Code 45 builds code 4's frame and copies it row by row, shifting row y right by
				// LPA[y].Y. LPA must hold at least H points.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int y = 0; y < CadrDisp.Height; y++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(LPA[y].Y, y, CadrDisp.Width, 1), new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}



			}

			if (Code_EffA == 46)
			{
				// Code 46 builds code 5's frame and applies code 45's row shift.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, bm_TXT.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int y = 0; y < CadrDisp.Height; y++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(LPA[y].Y, y, CadrDisp.Width, 1), new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}



			}

			if (Code_EffA == 47)
			{
				// Code 47 repeats the steps of code 43 exactly.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(bm_TXT.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int x = 0; x < CadrDisp.Width; x++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(x, LPA[x].Y, 1, CadrDisp.Height), new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}



			}

			if (Code_EffA == 48)
			{
				// Code 48 repeats the steps of code 44 exactly.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int x = 0; x < CadrDisp.Width; x++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(x, LPA[x].Y, 1, CadrDisp.Height), new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}



			}

			if (Code_EffA == 49)
			{
				// Code 49 repeats the steps of code 45 exactly.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int y = 0; y < CadrDisp.Height; y++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(LPA[y].Y, y, CadrDisp.Width, 1), new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}



			}

			if (Code_EffA == 50)
			{
				// Code 50 repeats the steps of code 46 exactly.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, bm_TXT.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int y = 0; y < CadrDisp.Height; y++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(LPA[y].Y, y, CadrDisp.Width, 1), new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}



			}

			if (Code_EffA == 51)
			{
				// Code 51 is like code 43, but each column is also squashed into H - 2 * LPA[x].Y
				// rows, so it sits between equal margins above and below. With H = 32 and an
				// offset of 4, the column fills rows 4..27.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(bm_TXT.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int x = 0; x < CadrDisp.Width; x++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(x, LPA[x].Y, 1, CadrDisp.Height - LPA[x].Y * 2), new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}

			}

			if (Code_EffA == 52)
			{
				// Code 52 applies code 51's column squash to code 3's sliding frame.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int x = 0; x < CadrDisp.Width; x++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(x, LPA[x].Y, 1, CadrDisp.Height - LPA[x].Y * 2), new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}

			if (Code_EffA == 53)
			{
				// Code 53 squashes each row into W - 2 * LPA[y].Y columns, centred by the same
				// offset, on top of code 4's frame.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int y = 0; y < CadrDisp.Height; y++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(LPA[y].Y, y, CadrDisp.Width - LPA[y].Y * 2, 1), new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}

			if (Code_EffA == 54)
			{
				// Code 54 applies code 53's row squash to code 5's frame.
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, bm_TXT.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (int y = 0; y < CadrDisp.Height; y++)
				{
					g.DrawImage(b_tmp_A, new Rectangle(LPA[y].Y, y, CadrDisp.Width - LPA[y].Y * 2, 1), new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}



			}

			if (Code_EffA == 55)
			{
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				// Code 55 makes an unscaled copy of the image in b_tmp_A.
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

				// Placing the copy at W/2 - X, H/2 - Y moves the image point (LPA[p].X, LPA[p].Y)
				// to the frame centre, so the view pans along the LPA path as p advances.
				g.DrawImage(b_tmp_A, new Rectangle(CadrDisp.Width / 2 - LPA[f * Gam_A].X, CadrDisp.Height / 2 - LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

			}

			if (Code_EffA == 56)
			{
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				// The width is reduced by LPA.Length - p pixels and only reaches full width when p
				// equals LPA.Length.
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width - (LPA.Length - f * Gam_A), CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

				// The copy is placed the same way as in code 55, so the point LPA[p] of the
				// narrowed copy sits at the centre.
				g.DrawImage(b_tmp_A, new Rectangle(CadrDisp.Width / 2 - LPA[f * Gam_A].X, CadrDisp.Height / 2 - LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

			}

			if (Code_EffA == 57)
			{
				g_tmp_A?.Dispose(); b_tmp_A.Dispose();
				b_tmp_A = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_A = Graphics.FromImage(b_tmp_A);
				// Code 57 enlarges the image by LPA.Length - p pixels in both directions, clipped
				// to the canvas, so it shrinks to normal size at p = LPA.Length. It is then panned
				// like code 55.
				g_tmp_A.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width + (LPA.Length - f * Gam_A), CadrDisp.Height + (LPA.Length - f * Gam_A)), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

				g.DrawImage(b_tmp_A, new Rectangle(CadrDisp.Width / 2 - LPA[f * Gam_A].X, CadrDisp.Height / 2 - LPA[f * Gam_A].Y, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

			}

			if (Code_EffA == 58)
			{
				// Code 58 blinks. The image shows while p % 8 is 4..7, and the frame is empty
				// while it is 0..3.
				if (f * Gam_A % 8 > 3)
				{
					g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}

			if (Code_EffA == 59)
			{
				// Code 59 alternates halves. The left half shows while p % 8 is above 3, and the
				// right half shows otherwise.
				if (f * Gam_A % 8 > 3)
				{
					g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				else
				{
					g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}

			if (Code_EffA == 60)
			{
				// Code 60 alternates between the top half and the bottom half on the same p % 8
				// test.
				if (f * Gam_A % 8 > 3)
				{
					g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
				}
				else
				{
					g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}

			if (Code_EffA == 61)
			{
				// Code 61 brings the two halves in from opposite sides. The left half starts at p
				// - W/2 and the right half at W - p, so at p = W/2 they meet at W/2 and form the
				// whole image.
				g.DrawImage(bm_TXT, new Rectangle(-CadrDisp.Width / 2 + f * Gam_A, 0, CadrDisp.Width / 2, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width / 2, CadrDisp.Height), new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 62)
			{
				// Code 62 is the vertical version of code 61. The top half comes down and the
				// bottom half comes up.
				g.DrawImage(bm_TXT, new Rectangle(0, -CadrDisp.Height / 2 + f * Gam_A, CadrDisp.Width, CadrDisp.Height / 2), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height / 2), new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 63)
			{
				// The bitmap that F_Fead returns for level 4p is stored in b_tmp_A, where code 70
				// and codes 71 to 78 read it later, and is also drawn whole now.
				b_tmp_A = F_Fead(bm_TXT, f * 4 * Gam_A);
				g.DrawImage(b_tmp_A, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 64)
			{
				int ff = CadrDisp.Width / (CadrDisp.Height / 2) / 2;
				int gm = 1;
				// Code 64 uses code 29's growing centred rectangle, but the source is the bitmap
				// from QP_Rotat.Horizontal. That call receives f * LPA.Length, not p.
				g.DrawImage(QP_Rotat.Horizontal(bm_TXT, CadrDisp, f * LPA.Length, 8, "CW"), new Rectangle(CadrDisp.Width / 2 - f * Gam_A * ff, CadrDisp.Height / 2 - f * Gam_A * gm, f * Gam_A * 2 * ff, f * Gam_A * 2 * gm), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 65)
			{

				int ff = CadrDisp.Width / (CadrDisp.Height / 2) / 2;
				int gm = 1;
				// Code 65 is the same as code 64, except that it uses QP_Rotat.Vertical.
				g.DrawImage(QP_Rotat.Vertical(bm_TXT, CadrDisp, f * LPA.Length, 8, "CW"), new Rectangle(CadrDisp.Width / 2 - f * Gam_A * ff, CadrDisp.Height / 2 - f * Gam_A * gm, f * Gam_A * 2 * ff, f * Gam_A * 2 * gm), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 66)
			{
				// Code 66 splits the frame in two. The top half slides in from the left as in code
				// 2, and the bottom half slides in from the right as in code 3, so the halves move
				// in opposite directions.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), new Rectangle(bm_TXT.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 67)
			{
				// Code 67 splits the frame by columns. The left half rises from the bottom, and
				// the right half drops from the top.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width / 2, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(CadrDisp.Width / 2, bm_TXT.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 68)
			{
				// Code 68 interlaces the image in 4-row groups. Rows y and y + 1 slide in from the
				// left, and rows y + 2 and y + 3 slide in from the right.
				for (int y = 0; y < CadrDisp.Height; y += 4)
				{
					g.DrawImage(bm_TXT, new Rectangle(0, y, CadrDisp.Width, 2), new Rectangle(bm_TXT.Width - f * Gam_A - 1, y, CadrDisp.Width, 2), GraphicsUnit.Pixel);
					g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_A, y + 2, CadrDisp.Width, 2), new Rectangle(0, y + 2, CadrDisp.Width, 2), GraphicsUnit.Pixel);
				}
			}

			if (Code_EffA == 69)
			{
				// Code 69 interlaces by 4-column groups. Columns x and x + 1 rise from the bottom,
				// and columns x + 2 and x + 3 fall from the top.
				for (int x = 0; x < CadrDisp.Width; x += 4)
				{
					g.DrawImage(bm_TXT, new Rectangle(x, CadrDisp.Height - f * Gam_A, 2, CadrDisp.Height), new Rectangle(x, 0, 2, CadrDisp.Height), GraphicsUnit.Pixel);
					g.DrawImage(bm_TXT, new Rectangle(x + 2, 0, 2, CadrDisp.Height), new Rectangle(x + 2, bm_TXT.Height - f * Gam_A - 1, 2, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}

			if (Code_EffA == 70)
			{
				// Code 70 switches every 6 units of p. When p % 12 is 6..11 it shows bm_TXT, and
				// when it is 0..5 it shows whatever b_tmp_A last held.
				if (f * Gam_A % 12 > 5)
				{
					g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				else
				{
					g.DrawImage(b_tmp_A, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}




			if (Code_EffA == 71 || Code_EffA == 72)
			{
				// Codes 71 and 72 run in two phases, split at f = LPA[1].Y / Gam_A (integer
				// division). In the first phase b_tmp_A scrolls down from the top, as in code 5.
				if (f <= LPA[1].Y / Gam_A)
				{
					g.DrawImage(b_tmp_A, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, b_tmp_A.Height - f * Gam_A - 1, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

				}
				if (f > LPA[1].Y / Gam_A)
				{
					// In the second phase, b_tmp_A's band of LPA[1].Y rows moves upward by a
					// quarter of the overshoot p - LPA[1].Y. Meanwhile bm_TXT is revealed in place
					// in a band that ends at row LPA[1].Y and is overshoot/4 high. With LPA[1].Y =
					// 20 and p = 40, the band moves up 5 rows and bm_TXT rows 15..19 appear.
					g.DrawImage(b_tmp_A, new Rectangle(0, (LPA[1].Y - f * Gam_A) / 4, CadrDisp.Width, LPA[1].Y), new Rectangle(0, b_tmp_A.Height - f * Gam_A, CadrDisp.Width, LPA[1].Y), GraphicsUnit.Pixel);
					g.DrawImage(bm_TXT, new Rectangle(0, LPA[1].Y - (f * Gam_A - LPA[1].Y) / 4, CadrDisp.Width, (f * Gam_A - LPA[1].Y) / 4), new Rectangle(0, LPA[1].Y - (f * Gam_A - LPA[1].Y) / 4, CadrDisp.Width, (f * Gam_A - LPA[1].Y) / 4), GraphicsUnit.Pixel);
				}

			}

			if (Code_EffA == 73 || Code_EffA == 74)
			{
				// Codes 73 and 74 run in two phases, split where p reaches H - LPA[0].Y. In the
				// first phase b_tmp_A rises from the bottom, as in code 4.
				if (f <= (CadrDisp.Height - LPA[0].Y) / Gam_A)
				{
					g.DrawImage(b_tmp_A, new Rectangle(0, CadrDisp.Height - f * Gam_A, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

				}
				if (f > (CadrDisp.Height - LPA[0].Y) / Gam_A)
				{
					// In the second phase, the part of b_tmp_A below LPA[0].Y moves down by a
					// quarter of the overshoot. bm_TXT is revealed in place from row LPA[0].Y, in
					// a band that is also overshoot/4 high.
					g.DrawImage(b_tmp_A, new Rectangle(0, LPA[0].Y + (f * Gam_A - (CadrDisp.Height - LPA[0].Y)) / 4, CadrDisp.Width, CadrDisp.Height - LPA[0].Y), new Rectangle(0, f * Gam_A - (CadrDisp.Height - LPA[0].Y), CadrDisp.Width, CadrDisp.Height - LPA[0].Y), GraphicsUnit.Pixel);
					g.DrawImage(bm_TXT, new Rectangle(0, LPA[0].Y, CadrDisp.Width, (f * Gam_A - (CadrDisp.Height - LPA[0].Y)) / 4), new Rectangle(0, LPA[0].Y, CadrDisp.Width, (f * Gam_A - (CadrDisp.Height - LPA[0].Y)) / 4), GraphicsUnit.Pixel);
				}

			}

			if (Code_EffA == 75 || Code_EffA == 76)
			{
				// Codes 75 and 76 are the horizontal version of codes 71 and 72, with LPA[1].X as
				// the split column.
				if (f <= LPA[1].X / Gam_A)
				{
					g.DrawImage(b_tmp_A, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(b_tmp_A.Width - f * Gam_A - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

				}
				if (f > LPA[1].X / Gam_A)
				{
					g.DrawImage(b_tmp_A, new Rectangle((LPA[1].X - f * Gam_A) / 4, 0, LPA[1].X, CadrDisp.Height), new Rectangle(b_tmp_A.Width - f * Gam_A, 0, LPA[1].X, CadrDisp.Height), GraphicsUnit.Pixel);
					g.DrawImage(bm_TXT, new Rectangle(LPA[1].X - (f * Gam_A - LPA[1].X) / 4, 0, (f * Gam_A - LPA[1].X) / 4, CadrDisp.Height), new Rectangle(LPA[1].X - (f * Gam_A - LPA[1].X) / 4, 0, (f * Gam_A - LPA[1].X) / 4, CadrDisp.Height), GraphicsUnit.Pixel);
				}

			}

			if (Code_EffA == 77 || Code_EffA == 78)
			{
				// Codes 77 and 78 are the horizontal version of codes 73 and 74, with LPA[0].X as
				// the split column.
				if (f <= (CadrDisp.Width - LPA[0].X) / Gam_A)
				{
					g.DrawImage(b_tmp_A, new Rectangle(CadrDisp.Width - f * Gam_A, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

				}
				if (f > (CadrDisp.Width - LPA[0].X) / Gam_A)
				{
					g.DrawImage(b_tmp_A, new Rectangle(LPA[0].X + (f * Gam_A - (CadrDisp.Width - LPA[0].X)) / 4, 0, CadrDisp.Width - LPA[0].X, CadrDisp.Height), new Rectangle(f * Gam_A - (CadrDisp.Width - LPA[0].X), 0, CadrDisp.Width - LPA[0].X, CadrDisp.Height), GraphicsUnit.Pixel);
					g.DrawImage(bm_TXT, new Rectangle(LPA[0].X, 0, (f * Gam_A - (CadrDisp.Width - LPA[0].X)) / 4, CadrDisp.Height), new Rectangle(LPA[0].X, 0, (f * Gam_A - (CadrDisp.Width - LPA[0].X)) / 4, CadrDisp.Height), GraphicsUnit.Pixel);
				}

			}

			if (Code_EffA == 79)
			{
				// f is advanced so that the reveal column ff = p/4 starts near LPA[0].X. gm = f %
				// 4 picks which quarter of the rows is scanned in this frame. With Gam_A = 1,
				// LPA[0].X = 10 and f = 3, f becomes 43, ff is 10 and gm is 3, so rows 3H/4 to H -
				// 1 are scanned.
				f += LPA[0].X * 4 / Gam_A;
				int ff = f * Gam_A / 4;
				int gm = f % 4;
				g.DrawImage(bm_TXT, new Rectangle(0, 0, ff, CadrDisp.Height), new Rectangle(0, 0, ff, CadrDisp.Height), GraphicsUnit.Pixel);

				Color clref = Color.Black;
				// Rows past 4 * (H/4) are never scanned. When H = 30, rows 28 and 29 are skipped.
				int hhh = CadrDisp.Height / 4;
				for (int y = hhh * gm; y < hhh * (gm + 1); y++)
				{
					// GetPixel reads the single edge column ff of bm_TXT, so ff must stay below
					// bm_TXT.Width.
					clref = bm_TXT.GetPixel(ff, y);
					// A pixel counts as lit if any channel exceeds 15. For each lit pixel, a white
					// line runs from the reveal edge to the right edge of the frame.
					if (clref.B > 15 || clref.R > 15 || clref.G > 15)
					{
						g.DrawLine(Pens.White, new Point(ff, y), new Point(CadrDisp.Width, y));
					}

				}

			}

			if (Code_EffA == 80)
			{
				// Code 80 mirrors code 79. It reveals from the right, samples column W - ff - 1
				// and draws lines to the left edge.
				f += LPA[0].X * 4 / Gam_A;
				int ff = f * Gam_A / 4;
				int gm = f % 4;

				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - ff - 1, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(CadrDisp.Width - ff - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

				Color clref = Color.Black;
				int hhh = CadrDisp.Height / 4;
				for (int y = hhh * gm; y < hhh * (gm + 1); y++)
				{
					clref = bm_TXT.GetPixel(CadrDisp.Width - ff - 1, y);
					if (clref.B > 15 || clref.R > 15 || clref.G > 15)
					{
						g.DrawLine(Pens.White, new Point(CadrDisp.Width - ff - 1, y), new Point(0, y));
					}

				}

			}

			if (Code_EffA == 81)
			{
				// Code 81 is the vertical version of code 79. It reveals rows from the top, scans
				// a quarter of the columns and draws lines down from row ff.
				f += LPA[0].Y * 4 / Gam_A;
				int ff = f * Gam_A / 4;
				int gm = f % 4;

				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, ff), new Rectangle(0, 0, CadrDisp.Width, ff), GraphicsUnit.Pixel);

				Color clref = Color.Black;
				int hhh = CadrDisp.Width / 4;
				for (int x = hhh * gm; x < hhh * (gm + 1); x++)
				{
					clref = bm_TXT.GetPixel(x, ff);
					if (clref.B > 15 || clref.R > 15 || clref.G > 15)
					{
						g.DrawLine(Pens.White, new Point(x, ff), new Point(x, CadrDisp.Height));
					}

				}

			}

			if (Code_EffA == 82)
			{
				// Code 82 reveals from the bottom, samples row H - ff - 1 and draws lines up to
				// row 0.
				f += LPA[0].Y * 4 / Gam_A;
				int ff = f * Gam_A / 4;
				int gm = f % 4;

				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - ff, CadrDisp.Width, ff), new Rectangle(0, CadrDisp.Height - ff, CadrDisp.Width, ff), GraphicsUnit.Pixel);

				Color clref = Color.Black;
				int hhh = CadrDisp.Width / 4;
				for (int x = hhh * gm; x < hhh * (gm + 1); x++)
				{
					clref = bm_TXT.GetPixel(x, CadrDisp.Height - ff - 1);
					if (clref.B > 15 || clref.R > 15 || clref.G > 15)
					{
						g.DrawLine(Pens.White, new Point(x, CadrDisp.Height - ff - 1), new Point(x, 0));
					}

				}

			}

			if (Code_EffA == 350)
			{
				// Code 350 uses f directly, without Gam_A. The strip at x = (f/40) * 16 is drawn
				// 40 - f % 40 rows taller than normal and raised by half of that extra height, so
				// over 40 frames it settles to 1:1. Strips to its left are drawn in place. For f =
				// 45, strip 1 sits at y = -17 with height H + 35.
				g.DrawImage(bm_TXT, new Rectangle(f / 40 * 16, (f % 40 - 40) / 2, 16, CadrDisp.Height + 40 - f % 40), new Rectangle(f / 40 * 16, 0, 16, CadrDisp.Height), GraphicsUnit.Pixel);
				g.DrawImage(bm_TXT, new Rectangle(0, 0, f / 40 * 16, CadrDisp.Height), new Rectangle(0, 0, f / 40 * 16, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 290)
			{
				// y stays within 0..H/2 - 1 over one sine period of W steps. Example: H = 32 gives
				// a range of 0..15. The frame is drawn 1:1, lowered by y.
				int y = (int)((Math.Sin(f * 2 * Math.PI / CadrDisp.Width) + 1) * (CadrDisp.Height / 2 - 1) / 2);
				g.DrawImage(bm_TXT, new Rectangle(0, y, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			if (Code_EffA == 300)
			{
				// The scratch bitmap is the size of bm_TXT. It holds the image shifted right by f
				// pixels, with Gam_A not applied.
				Bitmap bb = new Bitmap(bm_TXT.Width, bm_TXT.Height);
				Graphics gb = Graphics.FromImage(bb);
				gb.DrawImage(bm_TXT, new Rectangle(f, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

				for (int x = 0; x < CadrDisp.Width; x++)
				{
					// Each column is lowered along one sine period across the width, so the wave
					// shape is fixed and only the content moves. With H = 32, column 0 gives (0 +
					// 1) * 15 / 2, which truncates to 7.
					int y = (int)((Math.Sin(x * 2 * Math.PI / CadrDisp.Width) + 1) * (CadrDisp.Height / 2 - 1) / 2);
					g.DrawImage(bb, new Rectangle(x, y, 1, CadrDisp.Height), new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				// The scratch bitmap and its Graphics exist only inside this branch and are
				// released here.
				gb.Dispose();
				bb.Dispose();


			}


			// Only the Graphics is released. btm itself stays alive to be returned.
			g.Dispose();
			// When Mode_3D is 0 the canvas itself is returned. Any other value returns the result
			// of bmp_3D for the canvas, CadrDisp and that mode.
			if (Mode_3D == 0) { return btm; } else { return bmp_3D(btm, CadrDisp, Mode_3D); }
		}


	}
}
