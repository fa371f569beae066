/*
 * Builds one frame of a transition, sized to CadrDisp, from the bm_TXT image. Get_BitmapC creates
 * a fresh canvas and clears it to black when Fead_Lock is set. It then draws bm_TXT, or a
 * processed copy of it, in the way chosen by the effect number Code_EffC. The step f, in most
 * effects multiplied by Gam_C, sets the offsets, sizes or phases. Many effects read positions from
 * the LPC point array, so LPC must be long enough for the indices they use. Effects 34 and 43–57
 * rebuild the shared b_tmp_C/g_tmp_C fields, and effects 70–78 draw whatever b_tmp_C last held, so
 * the order of calls matters. When Mode_3D is non-zero, the finished frame goes through bmp_3D
 * before it is returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QP_V4;

namespace QP_V4
{
	public partial class Form_Cadr_Proc_Effect : Form
	{
		/// <summary>
		/// Each effect block tests Code_EffC against a different constant, and none of them changes
		/// Code_EffC, so at most one block runs per call. An unmatched code such as 0 returns the
		/// empty canvas, or the black one when Fead_Lock is set.
		/// </summary>
		public Bitmap Get_BitmapC(int f)
		{
			//----------------------------------------
			Bitmap tmp_bCadr_Disp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
			// Every effect draws through g onto tmp_bCadr_Disp. g is disposed before the Mode_3D
			// check, so the bitmap is finished when it is returned or passed on.
			Graphics g = Graphics.FromImage(tmp_bCadr_Disp);

			//----------------------------------------
			if (Fead_Lock == true)
			{
				// The canvas is cleared to opaque black only when Fead_Lock is set. Otherwise a
				// new Bitmap starts fully transparent, so any area an effect leaves uncovered
				// stays transparent.
				g.Clear(Color.Black);
			}

			//----------------------------------------
			if (Code_EffC == 0)
			{
				//' Нет эффекта, пустой
			}
			//----------------------------------------
			if (Code_EffC == 1)
			{
				//' Нет эффекта
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 2)
			{
				//' движ справо
				g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 3)
			{
				//' движ слева
				g.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 4)
			{
				//' движ верх
				g.DrawImage(bm_TXT, new Rectangle(0, -(f * Gam_C), CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 5)
			{
				//' движ вниз
				g.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			// Source and destination both start at column f * Gam_C, so bm_TXT stays in place
			// while an empty strip opens on the left. With Gam_C 4 and f 10, the first 40 columns
			// stay blank.
			if (Code_EffC == 6)
			{
				g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 7)
			{ //' заполнение слева

				// The copied width shrinks by f * Gam_C, so the right edge is uncovered. On a
				// 640-wide frame, an offset of 40 leaves columns 600–639 empty.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width - f * Gam_C, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width - f * Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 8)
			{
				//' заполнение вверх
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - f * Gam_C),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - f * Gam_C), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 9)
			{ //' заполнение вниз
				// Rows from f * Gam_C downward are copied in place, so an empty band grows at the
				// top as f rises.
				g.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 10)
			{ //' заполнение две полоски к центру
				// The right part starts f * Gam_C past the centre. Its width of CadrDisp.Width
				// runs past the canvas and is clipped.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2 + f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(CadrDisp.Width / 2 + f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				// The left part ends f * Gam_C before the centre, so a gap 2 * f * Gam_C wide
				// opens in the middle. At 640 wide with offset 40, the gap covers columns 280–359.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width / 2 - f * Gam_C, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width / 2 - f * Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 11)
			{
				//' заполнение две полоски к центру
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2 + f * Gam_C, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, CadrDisp.Height / 2 + f * Gam_C, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				// The upper part ends f * Gam_C above the horizontal centre, which is effect 10
				// turned onto the vertical axis.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2 - f * Gam_C),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2 - f * Gam_C), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 12)
			{ //' полоски к бокам
				// The right half, starting at the centre, loses f * Gam_C columns at its outer
				// edge.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width / 2 - f * Gam_C, CadrDisp.Height), new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width / 2 - f * Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
				// The left half starts at f * Gam_C and still ends at the centre, so both outer
				// edges are trimmed equally. At 640 wide with offset 40, the image covers columns
				// 40–599.
				g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width / 2 - f * Gam_C, CadrDisp.Height), new Rectangle(f * Gam_C, 0, CadrDisp.Width / 2 - f * Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------

			if (Code_EffC == 13)
			{ //' полоски к центру
				// The lower half keeps the rows from the centre down, minus f * Gam_C rows at the
				// bottom.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height / 2 - f * Gam_C),
				   new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height / 2 - f * Gam_C), GraphicsUnit.Pixel);
				// The upper half starts at row f * Gam_C and ends at the centre. At 480 high with
				// offset 40, rows 40–439 remain.
				g.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height / 2 - f * Gam_C),
				   new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height / 2 - f * Gam_C), GraphicsUnit.Pixel);
			}
			//----------------------------------------

			if (Code_EffC == 14)
			{ //' 30 полсков сверху
				// Strips start every 32 columns, and each is 31 - f * Gam_C wide. This leaves a
				// one-pixel gap that widens as f grows, and at an offset of 31 the strips have no
				// width.
				for (var x = 0; x < CadrDisp.Width; x += 32)
				{
					g.DrawImage(bm_TXT, new Rectangle(x, 0, 31 - f * Gam_C, CadrDisp.Height),
					   new Rectangle(x, 0, 31 - f * Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 15)
			{ //' струйки
				// The same scheme runs across rows: bands start every 16 rows and are 15 - f *
				// Gam_C high.
				for (var y = 0; y < CadrDisp.Height; y += 16)
				{
					g.DrawImage(bm_TXT, new Rectangle(0, y, CadrDisp.Width, 15 - f * Gam_C),
					   new Rectangle(0, y, CadrDisp.Width, 15 - f * Gam_C), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 16)
			{
				//' расжатие кадрз c лв стороны
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width - f * Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 17)
			{
				//' расжатие кадрз c пв стороны
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(f * Gam_C, 0, CadrDisp.Width - f * Gam_C, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 18)
			{
				//' расжатие кадрз c низ стороны
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - f * Gam_C), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 19)
			{ //' сжатие кадрз c вверх стороны
				// The top f * Gam_C rows of the source are dropped and the rest is stretched over
				// the full height. At 480 high with offset 40, rows 40–479 fill all 480 rows.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height - f * Gam_C), GraphicsUnit.Pixel);
			}
			//----------------------------------------


			if (Code_EffC == 20)
			{ //' растяжка кадра хю
				// The source loses f * Gam_C columns on each side, and the middle is stretched to
				// full width. With offset 40 on a 640-wide frame, columns 40–599 (560 wide) are
				// stretched to 640.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(f * Gam_C, 0, CadrDisp.Width - f * Gam_C * 2, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 21)
			{ //' растяжка кадра ю
				// In the vertical form, 2 * f * Gam_C rows are trimmed from the source and the
				// middle is stretched to full height.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height - f * Gam_C * 2), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 22)
			{ //' сжатие кадра хю
				// The whole source is squeezed into a width reduced by f * Gam_C and anchored
				// left. Effect 16 instead crops the source and keeps the full destination.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width - f * Gam_C, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 23)
			{ //' сжатие кадра х
				// The same squeeze, anchored to the right edge because the destination starts at f
				// * Gam_C.
				g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width - f * Gam_C, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 24)
			{ //' сжатие кадра ю
				// Vertical squeeze of the whole source, anchored to the top.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - f * Gam_C),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 25)
			{ //' сжатие кадра
				// Vertical squeeze of the whole source, anchored to the bottom.
				g.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height - f * Gam_C),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 26)
			{ //' растяжка кадра
				// Squeezed horizontally by 2 * f * Gam_C and centred, leaving an empty strip f *
				// Gam_C wide on each side.
				g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width - f * Gam_C * 2, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 27)
			{ //' растяжка кадра
				// The vertical form: squeezed by 2 * f * Gam_C and centred between two empty
				// bands.
				g.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height - f * Gam_C * 2),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 28)
			{ //' сжатие с зоомом для 3D
				// mlt is an integer division of the width by half the height. For 640×480 this is
				// 640 / 240, which gives 2, not 2.67, so the horizontal shrink rate is rounded
				// down.
				var mlt = CadrDisp.Width / (CadrDisp.Height / 2);
				var z = 2;
				// The offsets are multiplied by 0, so the image stays anchored top-left. Width
				// shrinks by f * Gam_C * z * mlt and height by f * Gam_C * z. For 640×480 with
				// Gam_C 4 and f 10, the width is 640 - 160 = 480 and the height is 480 - 80 = 400.
				g.DrawImage(bm_TXT, new Rectangle(0 + f * Gam_C * 0, 0 + f * Gam_C * 0, CadrDisp.Width - f * Gam_C * z * mlt, CadrDisp.Height - f * Gam_C * z),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 29)
			{ //' растяжка с зоомом для 3D
				// Here mlt is halved once more, so 640×480 gives 640 / 240 / 2 = 1.
				var mlt = CadrDisp.Width / (CadrDisp.Height / 2) / 2;
				var z = 1;
				// The image shrinks from both sides, by f * Gam_C * mlt horizontally and f * Gam_C
				// * z vertically, and stays centred. With offset 40 on 640×480, it covers columns
				// 40–599 and rows 40–439.
				g.DrawImage(bm_TXT,
					new Rectangle(0 + f * Gam_C * mlt, 0 + f * Gam_C * z, CadrDisp.Width - f * Gam_C * 2 * mlt, CadrDisp.Height - f * Gam_C * 2 * z),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 30)
			{ //' фиктивное движ слева, скрол плавно
				// LPC is read from its end: the index LPC.Length - 1 - f * Gam_C moves toward 0 as
				// f grows, so f * Gam_C must stay below LPC.Length. The Y of that point is the
				// number of columns the squeezed frame gives up on the right.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width - LPC[LPC.Length - 1 - f * Gam_C].Y, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 31)
			{ //' фиктивное дведв справа, скрола плавно
				// The same LPC value is used both as the left offset and as the width reduction,
				// so the squeezed frame stays flush with the right edge.
				g.DrawImage(bm_TXT, new Rectangle(LPC[LPC.Length - 1 - f * Gam_C].Y, 0, CadrDisp.Width - LPC[LPC.Length - 1 - f * Gam_C].Y, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 32)
			{ //фиктивно вверх 
				// In the vertical form, the LPC value reduces the height and the frame keeps to
				// the top.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - LPC[LPC.Length - 1 - f * Gam_C].Y),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 33)
			{ //' фиктивно вниз
				// The LPC value moves the top edge down and reduces the height by the same amount,
				// so the frame stays flush with the bottom.
				g.DrawImage(bm_TXT, new Rectangle(0, LPC[LPC.Length - 1 - f * Gam_C].Y, CadrDisp.Width, CadrDisp.Height - LPC[LPC.Length - 1 - f * Gam_C].Y),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 34)
			{ //' наезд поворотом налево
				// b_tmp_C and g_tmp_C are fields. Effects 34 and 43–57 replace them on every call.
				// Effects 70–78 only read b_tmp_C, so they draw whatever bitmap was stored last.
				// The last step's canvas and its Graphics are released before they are replaced.
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C);
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				// The angle argument falls by 5 per unit of f * Gam_C: it is 320 at step 0 and 120
				// with an offset of 40. The rotation starts from the unchanged copy just drawn
				// into b_tmp_C.
				var tmp_5 = F_RotateImageByAngle(b_tmp_C, 320 - f * Gam_C * 5);
				// The width shrinks by Width / 64 per unit, to nothing at 64 units. At 640 px that
				// is 10 px per unit.
				var tmp_5tmp = CadrDisp.Width / 64f;
				g.DrawImage(tmp_5, new Rectangle(0, 0, CadrDisp.Width - (int)(f * Gam_C * tmp_5tmp), CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				// The rotated bitmap is disposed right after drawing, so it lives only for this
				// call.
				tmp_5.Dispose();
			}
			//----------------------------------------

			if (Code_EffC == 35)
			{ //' жалюзи справо 
				// The louver strip is a single 16-pixel column whose position cycles through 8
				// slots, (f * Gam_C) % 8 * 16, which spans columns 0–127.
				g.DrawImage(bm_TXT, new Rectangle((f * Gam_C) % 8 * 16, 0, 16, CadrDisp.Height),
				  new Rectangle((f * Gam_C) % 8 * 16, 0, 16, CadrDisp.Height), GraphicsUnit.Pixel);
				// The main block loses 16 columns for every 8 units of offset. With offset 40, the
				// integer division gives 40 / 8 * 16 = 80, so columns 0–559 remain.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width - f * Gam_C / 8 * 16, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width - f * Gam_C / 8 * 16, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 36)
			{ //' жалюзи слева
				// This mirrors effect 35, with the cycling strip measured back from the right
				// edge. At slot 0 its x equals CadrDisp.Width, which is off the canvas.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - (f * Gam_C) % 8 * 16, 0, 16, CadrDisp.Height),
				  new Rectangle(CadrDisp.Width - (f * Gam_C) % 8 * 16, 0, 16, CadrDisp.Height), GraphicsUnit.Pixel);
				// The main block starts f * Gam_C / 8 * 16 columns in and reaches the right edge.
				g.DrawImage(bm_TXT, new Rectangle(f * Gam_C / 8 * 16, 0, CadrDisp.Width - f * Gam_C / 8 * 16, CadrDisp.Height),
				  new Rectangle(f * Gam_C / 8 * 16, 0, CadrDisp.Width - f * Gam_C / 8 * 16, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 37)
			{ //' жалюзи сверху
				// An 8-row strip cycles upward from the bottom through 8 slots.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - (f * Gam_C) % 8 * 8, CadrDisp.Width, 8),
				  new Rectangle(0, CadrDisp.Height - (f * Gam_C) % 8 * 8, CadrDisp.Width, 8), GraphicsUnit.Pixel);
				// The main block loses 8 rows for every 8 units of offset. An offset of 40 removes
				// 40 rows, leaving rows 0–439.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - f * Gam_C / 8 * 8),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height - f * Gam_C / 8 * 8), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 38)
			{ //' жалюзи снизу
				// An 8-row strip cycles down from the top, through rows 0–63.
				g.DrawImage(bm_TXT, new Rectangle(0, (f * Gam_C) % 8 * 8, CadrDisp.Width, 8),
				  new Rectangle(0, (f * Gam_C) % 8 * 8, CadrDisp.Width, 8), GraphicsUnit.Pixel);
				// Only a bottom block of f * Gam_C / 8 * 8 rows is drawn, growing upward. An
				// offset of 40 gives rows 440–479.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - f * Gam_C / 8 * 8, CadrDisp.Width, f * Gam_C / 8 * 8),
				  new Rectangle(0, CadrDisp.Height - f * Gam_C / 8 * 8, CadrDisp.Width, f * Gam_C / 8 * 8), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 39)
			{ //' наезд из левого нижнего угла вверх направо
				// The frame is shifted right by f * Gam_C and down by LPC[f * Gam_C].Y. LPC is
				// indexed forward here, so it needs more than f * Gam_C entries.
				g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, LPC[f * Gam_C].Y, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}

			//----------------------------------------
			if (Code_EffC == 40)
			{ //' наезд из левого верхнего угла вниз направо
				// The source starts f * Gam_C columns in, so the frame's left part is cut off,
				// while LPC sets the vertical position.
				g.DrawImage(bm_TXT, new Rectangle(0, LPC[f * Gam_C].Y, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 41)
			{ // 'наезд из правого верхнего угла вниз врево
				// LPC supplies the horizontal position and f * Gam_C the vertical one.
				g.DrawImage(bm_TXT, new Rectangle(LPC[f * Gam_C].Y, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 42)
			{ //' наезд из правого нижнего угла вверх вареол
				// LPC gives the x position. The source starts f * Gam_C rows down, so the top of
				// bm_TXT is cut off.
				g.DrawImage(bm_TXT, new Rectangle(LPC[f * Gam_C].Y, 0, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 43)
			{ //' движ пара X точек - стенка длиной 100% справа
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				// b_tmp_C now holds bm_TXT shifted right by f * Gam_C, and the column loop below
				// displaces it.
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				// One-pixel column per x, each moved down by LPC[x].Y. LPC therefore needs at
				// least CadrDisp.Width entries, and its Y values form the vertical profile of the
				// wall.
				for (var x = 0; x < CadrDisp.Width; x++)
				{
					g.DrawImage(b_tmp_C, new Rectangle(x, LPC[x].Y, 1, CadrDisp.Height),
					   new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------

			if (Code_EffC == 44)
			{ //' движ пара X точек - стенка длиной 100% слева
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				// The same as effect 43, with the copy shifted left.
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), 0, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (var x = 0; x < CadrDisp.Width; x++)
				{
					g.DrawImage(b_tmp_C, new Rectangle(x, LPC[x].Y, 1, CadrDisp.Height),
					   new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 45)
			{ //' движ пара Y точек - стенка длиной 100% сверху
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, -(f * Gam_C), CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				// Row by row: each row y is shifted right by LPC[y].Y, so LPC needs at least
				// CadrDisp.Height entries.
				for (var y = 0; y < CadrDisp.Height; y++)
				{
					g.DrawImage(b_tmp_C, new Rectangle(LPC[y].Y, y, CadrDisp.Width, 1),
					   new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------

			if (Code_EffC == 46)
			{ //' движ пара Y точек - стенка длиной 100% снизу
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				// The copy is shifted down, then the same per-row offsets as effect 45 are
				// applied.
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (var y = 0; y < CadrDisp.Height; y++)
				{
					g.DrawImage(b_tmp_C, new Rectangle(LPC[y].Y, y, CadrDisp.Width, 1),
					   new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 47)
			{ //' сужение стенкой вертикальной справо
				// The body matches effect 43: a right-shifted copy whose columns are displaced by
				// LPC[x].Y.
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (var x = 0; x < CadrDisp.Width; x++)
				{
					g.DrawImage(b_tmp_C, new Rectangle(x, LPC[x].Y, 1, CadrDisp.Height),
					   new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 48)
			{ //' сужение стенкой вертикальной слева
				// The body matches effect 44.
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), 0, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (var x = 0; x < CadrDisp.Width; x++)
				{
					g.DrawImage(b_tmp_C, new Rectangle(x, LPC[x].Y, 1, CadrDisp.Height),
					   new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 49)
			{ //' сужение стенкой горизонтальной снизу
				// The body matches effect 45.
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, -(f * Gam_C), CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (var y = 0; y < CadrDisp.Height; y++)
				{
					g.DrawImage(b_tmp_C, new Rectangle(LPC[y].Y, y, CadrDisp.Width, 1),
					   new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 50)
			{ //' сужение стенкой горизонтальной сверху
				// The body matches effect 46.
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (var y = 0; y < CadrDisp.Height; y++)
				{
					g.DrawImage(b_tmp_C, new Rectangle(LPC[y].Y, y, CadrDisp.Width, 1),
					   new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 51)
			{ //' сужение кадра до линии справо
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				// The copy is shifted right by f * Gam_C, as in effect 43.
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (var x = 0; x < CadrDisp.Width; x++)
				{
					// Each full source column is squeezed into CadrDisp.Height - 2 * LPC[x].Y
					// rows, centred vertically. With 480 high and LPC[x].Y of 100, it fills rows
					// 100–379.
					g.DrawImage(b_tmp_C, new Rectangle(x, LPC[x].Y, 1, CadrDisp.Height - LPC[x].Y * 2),
					   new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 52)
			{ //' сужение кадра до линии слева
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				// The same as effect 51, with the copy shifted left.
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), 0, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (var x = 0; x < CadrDisp.Width; x++)
				{
					g.DrawImage(b_tmp_C, new Rectangle(x, LPC[x].Y, 1, CadrDisp.Height - LPC[x].Y * 2),
					   new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 53)
			{ //' сужение кадра до линии снизу
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				// The copy is shifted up by f * Gam_C.
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, -(f * Gam_C), CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (var y = 0; y < CadrDisp.Height; y++)
				{
					// Each full row is squeezed into CadrDisp.Width - 2 * LPC[y].Y columns and
					// centred horizontally.
					g.DrawImage(b_tmp_C, new Rectangle(LPC[y].Y, y, CadrDisp.Width - LPC[y].Y * 2, 1),
					   new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 54)
			{
				//' сужение кадра до линии сверху
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				// The copy is shifted down, then rows are squeezed as in effect 53.
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				for (var y = 0; y < CadrDisp.Height; y++)
				{
					g.DrawImage(b_tmp_C, new Rectangle(LPC[y].Y, y, CadrDisp.Width - LPC[y].Y * 2, 1),
					   new Rectangle(0, y, CadrDisp.Width, 1), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 55)
			{ //' наезд на центр с лв верхнего угла
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				// Here b_tmp_C is an unchanged copy of bm_TXT.
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				// The index LPC.Length - f * Gam_C - 1 walks LPC backwards. The point's X and Y
				// are subtracted from the canvas centre, so a point at (CadrDisp.Width / 2,
				// CadrDisp.Height / 2) places the frame at the origin, covering the whole canvas.
				g.DrawImage(b_tmp_C, new Rectangle(CadrDisp.Width / 2 - LPC[LPC.Length - (f * Gam_C) - 1].X, CadrDisp.Height / 2 - LPC[LPC.Length - (f * Gam_C) - 1].Y, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 56)
			{ //' наезд на центр с лв стороны
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				// The copy is squeezed horizontally by f * Gam_C, then placed relative to the
				// centre as in effect 55.
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width - f * Gam_C, CadrDisp.Height),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				g.DrawImage(b_tmp_C, new Rectangle(CadrDisp.Width / 2 - LPC[LPC.Length - (f * Gam_C) - 1].X, CadrDisp.Height / 2 - LPC[LPC.Length - (f * Gam_C) - 1].Y, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 57)
			{ //' наезд на центр с центра
				g_tmp_C?.Dispose(); b_tmp_C.Dispose();
				b_tmp_C = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g_tmp_C = Graphics.FromImage(b_tmp_C); //Создаю делегат графики
				// The copy is enlarged by f * Gam_C in both directions. b_tmp_C is only
				// frame-sized, so just its top-left part is kept.
				g_tmp_C.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width + f * Gam_C, CadrDisp.Height + f * Gam_C),
				  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				g.DrawImage(b_tmp_C, new Rectangle(CadrDisp.Width / 2 - LPC[LPC.Length - (f * Gam_C) - 1].X, CadrDisp.Height / 2 - LPC[LPC.Length - (f * Gam_C) - 1].Y, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 58)
			{
				//' вспышка
				if ((f * Gam_C % 8) > 3)
				{
					// The frame shows only when (f * Gam_C) % 8 is 4–7; otherwise the canvas stays
					// empty. With Gam_C 4 this alternates every step: f 10 gives 40 % 8 = 0
					// (hidden) and f 11 gives 44 % 8 = 4 (shown).
					g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
					   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 59)
			{ //' вспышка лев 
				// The same phase test, but the left and right halves alternate instead of the
				// whole frame vanishing.
				if ((f * Gam_C % 8) > 3)
				{
					g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height),
					   new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				else
				{
					// The right half starts at the centre. Its width of CadrDisp.Width runs past
					// the canvas and is clipped.
					g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height),
					   new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------

			if (Code_EffC == 60)
			{ //' вспышка верх 
				// Top and bottom halves alternate, using the same phase test as effect 58.
				if ((f * Gam_C % 8) > 3)
				{
					g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2),
					   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
				}
				else
				{
					g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height),
					   new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------

			if (Code_EffC == 61)
			{ //' две вырезки от середин вниз влево и вправо
				// The left half moves left by f * Gam_C and keeps its original width.
				g.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), 0, CadrDisp.Width / 2, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
				// The right half moves right by the same offset, so a gap 2 * f * Gam_C wide opens
				// at the centre.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2 + f * Gam_C, 0, CadrDisp.Width / 2, CadrDisp.Height),
				   new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------

			if (Code_EffC == 62)
			{ //' две выпечки от середин горизонтальные снизу и сверху
				// The top half moves up by f * Gam_C.
				g.DrawImage(bm_TXT, new Rectangle(0, -(f * Gam_C), CadrDisp.Width, CadrDisp.Height / 2),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
				// The bottom half moves down by the same amount, opening a horizontal gap at the
				// centre.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height / 2 + f * Gam_C, CadrDisp.Width, CadrDisp.Height / 2),
				   new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 63)
			{ //' 3D затухание цвета
				// The second argument to F_Fead falls by 4 * Gam_C per step from 255. With Gam_C 4
				// and f 10 it is 95, and from f 16 on it is below zero.
				g.DrawImage(F_Fead(bm_TXT, (255 - f * 4 * Gam_C)), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 64)
			{ //' сжатие с зоомом для 3D горизонтальной линией
				// The same integer multiplier as effect 29, which is 1 for a 640×480 frame.
				var mlt = CadrDisp.Width / (CadrDisp.Height / 2) / 2;
				var z = 1;
				// QP_Rotat.Horizontal gets f * LPC.Length, not f * Gam_C. Its result is placed in
				// the same shrinking, centred rectangle as effect 29.
				g.DrawImage(QP_Rotat.Horizontal(bm_TXT, CadrDisp, f * LPC.Length, 8, "CW"),
					new Rectangle(0 + f * Gam_C * mlt, 0 + f * Gam_C * z, CadrDisp.Width - f * Gam_C * 2 * mlt, CadrDisp.Height - f * Gam_C * 2 * z),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 65)
			{ //' сжатие с зоомом для 3D вертикальной линией
				var mlt = CadrDisp.Width / (CadrDisp.Height / 2) / 2;
				var z = 1;
				// The vertical counterpart of effect 64, with the same placement.
				g.DrawImage(QP_Rotat.Vertical(bm_TXT, CadrDisp, f * LPC.Length, 8, "CW"), new Rectangle(0 + f * Gam_C * mlt, 0 + f * Gam_C * z, CadrDisp.Width - f * Gam_C * 2 * mlt, CadrDisp.Height - f * Gam_C * 2 * z),
		   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 66)
			{
				//' движ косой лин4
				g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, 0, CadrDisp.Width, CadrDisp.Height / 2),
				   new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height / 2), GraphicsUnit.Pixel);
				// The bottom half moves left by the same offset that the top half moves right,
				// shearing the frame apart along the horizontal centre. Its height runs past the
				// canvas and is clipped.
				g.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(0, CadrDisp.Height / 2, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 67)
			{ //' движ косой лин4
				// The left half moves up by f * Gam_C.
				g.DrawImage(bm_TXT, new Rectangle(0, -(f * Gam_C), CadrDisp.Width / 2, CadrDisp.Height),
				   new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height), GraphicsUnit.Pixel);
				// The right half moves down, splitting the frame along the vertical centre.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width / 2, f * Gam_C, CadrDisp.Width, CadrDisp.Height),
				   new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 68)
			{ //' движ горизонт по 2 лин
				// Rows come in groups of 4: rows y and y+1 move right by f * Gam_C, and rows y+2
				// and y+3 move left.
				for (var y = 0; y < CadrDisp.Height; y += 4)
				{
					g.DrawImage(bm_TXT, new Rectangle(f * Gam_C, y, CadrDisp.Width, 2),
					  new Rectangle(0, y, CadrDisp.Width, 2), GraphicsUnit.Pixel);
					g.DrawImage(bm_TXT, new Rectangle(-(f * Gam_C), y + 2, CadrDisp.Width, 2),
					  new Rectangle(0, y + 2, CadrDisp.Width, 2), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 69)
			{ //' движ верт 
				// Columns come in groups of 4: the first two move up and the next two move down.
				for (var x = 0; x < CadrDisp.Width; x += 4)
				{
					g.DrawImage(bm_TXT, new Rectangle(x, -(f * Gam_C), 2, CadrDisp.Height),
					  new Rectangle(x, 0, 2, CadrDisp.Height), GraphicsUnit.Pixel);
					g.DrawImage(bm_TXT, new Rectangle(x + 2, f * Gam_C, 2, CadrDisp.Height),
					  new Rectangle(x + 2, 0, 2, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 70)
			{ //' мерцание рейва
				// A phase test over 12: values 6–11 show bm_TXT, and 0–5 show b_tmp_C as the last
				// rebuilding effect left it. With Gam_C 4, f 2 gives 8 (bm_TXT) and f 1 gives 4
				// (b_tmp_C).
				if ((f * Gam_C % 12) > 5)
				{
					g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
					  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				else
				{
					g.DrawImage(b_tmp_C, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
					  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 71 || Code_EffC == 72)
			{ //' движение стены справа или слева
				// f becomes LPC[2].X - f, so it falls as the incoming step rises. For example,
				// LPC[2].X of 100 and f of 90 give 10.
				f = LPC[2].X - f; //'отношение кадра и точки
				// The two conditions are complementary, so exactly one phase runs. The first phase
				// lasts while f is at most LPC[1].Y / Gam_C: with LPC[1].Y 200 and Gam_C 4, that
				// is up to f 50.
				if (f <= (LPC[1].Y / Gam_C))
				{
					// The source rectangle starts f * Gam_C + 1 rows above the bottom of b_tmp_C
					// and is drawn at the top. A growing slice of b_tmp_C's lowest rows therefore
					// appears from the top edge.
					g.DrawImage(b_tmp_C, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
					  new Rectangle(0, b_tmp_C.Height - (f * Gam_C) - 1, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				if (f > (LPC[1].Y / Gam_C))
				{
					// In phase 2, a slab LPC[1].Y high from b_tmp_C is raised by a quarter of the
					// excess. With f * Gam_C 240 and LPC[1].Y 200, it is drawn from y = -10.
					g.DrawImage(b_tmp_C, new Rectangle(0, (LPC[1].Y - (f * Gam_C)) / 4, CadrDisp.Width, LPC[1].Y),
					  new Rectangle(0, b_tmp_C.Height - (f * Gam_C), CadrDisp.Width, LPC[1].Y), GraphicsUnit.Pixel);
					// Below it, a strip of bm_TXT a quarter of the excess high is copied in place,
					// ending at row LPC[1].Y. The same example gives rows 190–199.
					g.DrawImage(bm_TXT, new Rectangle(0, LPC[1].Y - (((f * Gam_C) - LPC[1].Y) / 4), CadrDisp.Width, ((f * Gam_C) - LPC[1].Y) / 4),
					  new Rectangle(0, LPC[1].Y - (((f * Gam_C) - LPC[1].Y) / 4), CadrDisp.Width, ((f * Gam_C) - LPC[1].Y) / 4), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 73 || Code_EffC == 74)
			{ //' движение стены верхней или нижней
				// f counts down, as in effect 71.
				f = LPC[2].X - f; //'отношение кадра и точки
				// The threshold is the height below LPC[0].Y divided by Gam_C. With 480 high,
				// LPC[0].Y 280 and Gam_C 4, it is 200 / 4 = 50.
				if (f <= (CadrDisp.Height - LPC[0].Y) / Gam_C)
				{
					// In phase 1, b_tmp_C slides up from the bottom edge, with its top at
					// CadrDisp.Height - f * Gam_C.
					g.DrawImage(b_tmp_C, new Rectangle(0, CadrDisp.Height - (f * Gam_C), CadrDisp.Width, CadrDisp.Height),
					  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				if (f > ((CadrDisp.Height - LPC[0].Y) / Gam_C))
				{
					// In phase 2, the part of b_tmp_C that fits below LPC[0].Y is pushed down by a
					// quarter of the excess, and its source starts the excess number of rows in.
					g.DrawImage(b_tmp_C, new Rectangle(0, LPC[0].Y + (((f * Gam_C) - (CadrDisp.Height - LPC[0].Y)) / 4), CadrDisp.Width, (CadrDisp.Height - LPC[0].Y)),
					  new Rectangle(0, (f * Gam_C) - (CadrDisp.Height - LPC[0].Y), CadrDisp.Width, (CadrDisp.Height - LPC[0].Y)), GraphicsUnit.Pixel);
					// bm_TXT fills the strip opened at LPC[0].Y, a quarter of the excess high.
					// With f * Gam_C 240 in the example above, that is 40 / 4 = 10 rows.
					g.DrawImage(bm_TXT, new Rectangle(0, LPC[0].Y, CadrDisp.Width, ((f * Gam_C) - (CadrDisp.Height - LPC[0].Y)) / 4),
					  new Rectangle(0, LPC[0].Y, CadrDisp.Width, ((f * Gam_C) - (CadrDisp.Height - LPC[0].Y)) / 4), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 75 || Code_EffC == 76)
			{ //' движение стены верхней или нижней
				// f counts down, as in effect 71.
				f = LPC[2].X - f; //'отношение кадра и точки
				// The horizontal form of effect 71, using LPC[1].X as the width of the wall.
				if (f <= LPC[1].X / Gam_C)
				{
					// In phase 1, the right-most f * Gam_C + 1 columns of b_tmp_C appear at the
					// left edge.
					g.DrawImage(b_tmp_C, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height),
					  new Rectangle(b_tmp_C.Width - (f * Gam_C) - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				if (f > ((LPC[1].X) / Gam_C))
				{
					// In phase 2, a slab LPC[1].X wide moves left by a quarter of the excess.
					g.DrawImage(b_tmp_C, new Rectangle((LPC[1].X - (f * Gam_C)) / 4, 0, LPC[1].X, CadrDisp.Height),
					  new Rectangle(b_tmp_C.Width - (f * Gam_C), 0, LPC[1].X, CadrDisp.Height), GraphicsUnit.Pixel);
					// bm_TXT fills a strip a quarter of the excess wide, ending at column
					// LPC[1].X.
					g.DrawImage(bm_TXT, new Rectangle(LPC[1].X - (((f * Gam_C) - LPC[1].X) / 4), 0, ((f * Gam_C) - LPC[1].X) / 4, CadrDisp.Height),
					  new Rectangle(LPC[1].X - (((f * Gam_C) - LPC[1].X) / 4), 0, ((f * Gam_C) - LPC[1].X) / 4, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 77 || Code_EffC == 78)
			{
				//' движение стены верхней или нижней / тест
				f = LPC[2].X - f; //'отношение кадра и точки
				// The horizontal form of effect 73: the threshold is the width to the right of
				// LPC[0].X, divided by Gam_C.
				if (f <= ((CadrDisp.Width - LPC[0].X) / Gam_C))
				{
					// In phase 1, b_tmp_C slides in from the right edge.
					g.DrawImage(b_tmp_C, new Rectangle(CadrDisp.Width - (f * Gam_C), 0, CadrDisp.Width, CadrDisp.Height),
					  new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				if (f > ((CadrDisp.Width - LPC[0].X) / Gam_C))
				{
					// In phase 2, the slab to the right of LPC[0].X is pushed right by a quarter
					// of the excess.
					g.DrawImage(b_tmp_C, new Rectangle(LPC[0].X + (((f * Gam_C) - (CadrDisp.Width - LPC[0].X)) / 4), 0, (CadrDisp.Width - LPC[0].X), CadrDisp.Height),
					  new Rectangle((f * Gam_C) - (CadrDisp.Width - LPC[0].X), 0, (CadrDisp.Width - LPC[0].X), CadrDisp.Height), GraphicsUnit.Pixel);
					// bm_TXT fills the strip opened at LPC[0].X.
					g.DrawImage(bm_TXT, new Rectangle(LPC[0].X, 0, ((f * Gam_C) - (CadrDisp.Width - LPC[0].X)) / 4, CadrDisp.Height),
					  new Rectangle(LPC[0].X, 0, ((f * Gam_C) - (CadrDisp.Width - LPC[0].X)) / 4, CadrDisp.Height), GraphicsUnit.Pixel);
				}
			}
			//----------------------------------------
			if (Code_EffC == 79)
			{
				//' наезд на кадр полосой слева
				//'Первым действием вычисляем фактор смещения полосы
				int x, yy, jj;
				// Worked example with LPC[2].X 100, f 90, LPC[0].X 80 and Gam_C 4: x = 10, f = 10
				// + 320 / 4 = 90, yy = 90 * 4 / 4 = 90, and jj = 90 % 4 = 2. The multiplication
				// runs before the division, so LPC[0].X * 4 / Gam_C is 80.
				x = LPC[2].X - f; //'расчет сдвига для точек с ЛВ угла (в старых региствах)
				f = x + LPC[0].X * 4 / Gam_C; //'переходим к координатам точки на всем кадре
				yy = f * Gam_C / 4; //'y точки перешайда на стенку по выбранной точке на всем кадре
				jj = f % 4; //'первоначальное смещение полосы
				// The frame appears only to the left of column yy.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, yy, CadrDisp.Height), new Rectangle(0, 0, yy, CadrDisp.Height), GraphicsUnit.Pixel); //'отпечатали кадр
				//' Теперь нужно отпечатать полосу
				var TTT = System.Drawing.Color.Black;
				// The height is cut into four bands of hm rows, and jj picks one, so successive
				// steps scan different quarters. With 480 high and jj 2, rows 240–359 are scanned.
				var hm = CadrDisp.Height / 4; //'Находим параметры выборки по вертикали и смещению
				for (var y = hm * jj; y < hm * (jj + 1); y++)
				{ //'идем по вертикали в пределах полученного интервала
					// This reads column yy of bm_TXT one pixel per row, so yy must lie inside
					// bm_TXT's width.
					TTT = bm_TXT.GetPixel(yy, y);
					// A pixel counts when any channel exceeds 15, so near-black pixels draw no
					// line.
					if ((TTT.B > 15 || TTT.R > 15 || TTT.G > 15))
					{
						// Draws a white line from the edge of the revealed part to the right
						// border, one for each lit pixel in the band.
						g.DrawLine(Pens.White, new Point(yy, y), new Point(CadrDisp.Width, y));

					} //'Отпечатываем точки, если условия выполнены
				}
			}
			//----------------------------------------
			if (Code_EffC == 80)
			{
				//' наезд на кадр полосой слева
				//'Первым действием вычисляем фактор смещения полосы
				int x, yy, jj;
				// The same arithmetic as effect 79, mirrored to start from the right edge.
				x = LPC[2].X - f; //'расчет сдвига для точек с ЛВ угла (в старых региствах)
				f = x + LPC[0].X * 4 / Gam_C; //'переходим к координатам точки на всем кадре
				yy = f * Gam_C / 4; //'y точки перешайда на стенку по выбранной точке на всем кадре
				jj = f % 4; //'первоначальное смещение полосы
				// The frame appears from column CadrDisp.Width - yy - 1 rightward. The width of
				// CadrDisp.Width overshoots and is clipped.
				g.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - yy - 1, 0, CadrDisp.Width, CadrDisp.Height),
				  new Rectangle(CadrDisp.Width - yy - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel); //'отпечатали кадр
				//' Теперь нужно отпечатать полосу
				var TTT = System.Drawing.Color.Black;
				var hm = CadrDisp.Height / 4; //'Находим параметры выборки по вертикали и смещению
				for (var y = hm * jj; y < hm * (jj + 1); y++)
				{ //'идем по вертикали в пределах полученного интервала
					// Samples the boundary column on the right-hand side.
					TTT = bm_TXT.GetPixel(CadrDisp.Width - yy - 1, y);
					if ((TTT.B > 15 || TTT.R > 15 || TTT.G > 15))
					{
						// Lines run left, ending at x 0.
						g.DrawLine(Pens.White, new Point(CadrDisp.Width - yy - 1, y), new Point(0, y));

					} //'Отпечатываем точки, если условия выполнены
				}
			}
			//----------------------------------------
			if (Code_EffC == 81)
			{
				//' наезд на кадр полосой сверху
				//'Первым действием вычисляем фактор смещения полосы
				int x, yy, jj;
				// The vertical version: it uses LPC[2].Y and LPC[0].Y, and yy becomes a row.
				x = LPC[2].Y - f; //'расчет сдвига для точек с ЛВ угла (в старых региствах)
				f = x + LPC[0].Y * 4 / Gam_C; //'переходим к координатам точки на всем кадре
				yy = f * Gam_C / 4; //'y точки перешайда на стенку по выбранной точке на всем кадре
				jj = f % 4; //'первоначальное смещение полосы
				// The frame appears only above row yy.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, yy), new Rectangle(0, 0, CadrDisp.Width, yy), GraphicsUnit.Pixel); //'отпечатали кадр
				//' Теперь нужно отпечатать полосу
				var TTT = System.Drawing.Color.Black;
				// Here the width is cut into four bands, and jj picks which columns are scanned.
				var hm = CadrDisp.Width / 4; //'Находим параметры выборки по вертикали и смещению
				for (x = hm * jj; x < hm * (jj + 1); x++)
				{ // 'идем по вертикали в пределах полученного интервала
					// Samples row yy, which must lie inside bm_TXT's height.
					TTT = bm_TXT.GetPixel(x, yy);
					if ((TTT.B > 15 || TTT.R > 15 || TTT.G > 15))
					{
						// Draws a vertical white line from yy down to the bottom border.
						g.DrawLine(Pens.White, new Point(x, yy), new Point(x, CadrDisp.Height));
					} //'Отпечатываем точки, если условия выполнены
				}
			}
			//----------------------------------------
			if (Code_EffC == 82)
			{
				//' наезд на кадр полосой сверху
				//'Первым действием вычисляем фактор смещения полосы
				int x, yy, jj;
				// The same as effect 81, mirrored from the bottom.
				x = LPC[2].Y - f; //'расчет сдвига для точек с ЛВ угла (в старых региствах)
				f = x + LPC[0].Y * 4 / Gam_C; //'переходим к координатам точки на всем кадре
				yy = f * Gam_C / 4; //'y точки перешайда на стенку по выбранной точке на всем кадре
				jj = f % 4; //'первоначальное смещение полосы
				// Only the bottom yy rows of the frame are shown.
				g.DrawImage(bm_TXT, new Rectangle(0, CadrDisp.Height - yy, CadrDisp.Width, yy),
				  new Rectangle(0, CadrDisp.Height - yy, CadrDisp.Width, yy), GraphicsUnit.Pixel); //'отпечатали кадр
				//' Теперь нужно отпечатать полосу
				var TTT = System.Drawing.Color.Black;
				var hm = CadrDisp.Width / 4;
				//'Находим параметры выборки по вертикали и смещению
				for (x = hm * jj; x < hm * (jj + 1); x++)
				{ //'идем по вертикали в пределах полученного интервала
					// Samples the row just above the shown part.
					TTT = bm_TXT.GetPixel(x, (CadrDisp.Height - yy) - 1);
					if ((TTT.B > 15 || TTT.R > 15 || TTT.G > 15))
						g.DrawLine(Pens.White, new Point(x, CadrDisp.Height - yy - 1), new Point(x, 0));
					//'Отпечатываем точки, если условия выполнены
				}
			}
			//----------------------------------------
			if (Code_EffC == 350)
			{ //' боковая решетка 
				// Uses f directly: every 40 steps the active 16-pixel column moves right, and
				// within those 40 it is drawn stretched, then settles. For f 85 on a 480-high
				// frame: column x 32, f % 40 = 5, y = -35 / 2 = -17 (truncated toward zero),
				// height 515.
				g.DrawImage(bm_TXT, new Rectangle(f / 40 * 16, (f % 40 - 40) / 2, 16, CadrDisp.Height + 40 - (f % 40)),
				  new Rectangle(f / 40 * 16, 0, 16, CadrDisp.Height), GraphicsUnit.Pixel);
				// Columns already passed are drawn unstretched; f 85 gives columns 0–31.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, f / 40 * 16, CadrDisp.Height), new Rectangle(0, 0, f / 40 * 16, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 290)
			{ //' волна из середины 
				// sin(2πf / CadrDisp.Width) shifted into 0..2, times (CadrDisp.Height / 2 - 1) /
				// 2, gives y from 0 to CadrDisp.Height / 2 - 1, repeating every CadrDisp.Width
				// steps. For 640×480: f 0 gives 119, f 160 gives 239, and f 480 gives 0.
				var y = (int)((Math.Sin((double)(f * 2) * Math.PI / (double)CadrDisp.Width) + 1.0) * (CadrDisp.Height / 2 - 1) / 2.0);
				g.DrawImage(bm_TXT, new Rectangle(0, y, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			}
			//----------------------------------------
			if (Code_EffC == 300)
			{ //' полная волна 
				// The working bitmap matches bm_TXT's size and is created and released inside this
				// branch.
				Bitmap tmp000 = new Bitmap(bm_TXT.Width, bm_TXT.Height);
				Graphics g000 = Graphics.FromImage(tmp000);
				// bm_TXT is shifted right by f, without Gam_C.
				g000.DrawImage(bm_TXT, new Rectangle(f, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				// Each column is moved down by a sine of its own x, one full period across the
				// width. For 640×480, x 160 gives 239 and x 480 gives 0.
				for (var x = 0; x < CadrDisp.Width; x++)
				{
					var y = (int)((Math.Sin((double)(x * 2) * Math.PI / (double)CadrDisp.Width) + 1.0) * (CadrDisp.Height / 2 - 1) / 2.0);
					g.DrawImage(tmp000, new Rectangle(x, y, 1, CadrDisp.Height), new Rectangle(x, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
				}
				// Both are disposed after the loop, because every column draw reads tmp000.
				g000.Dispose();
				tmp000.Dispose();
			}
			//----------------------------------------
			g.Dispose();
			// Mode_3D 0 returns the flat frame; any other value hands the frame, CadrDisp and the
			// mode to bmp_3D.
			if (Mode_3D == 0)
			{
				// The caller receives the canvas built here and owns it.
				return tmp_bCadr_Disp;

			}
			else
			{
				return bmp_3D(tmp_bCadr_Disp, CadrDisp, Mode_3D);

			}

		}

	}
}
