/*
 * Builds frame counts and working data for text effects on a bitmap and writes one effect's frames
 * to a binary file. Get_NumC reads Code_EffC, Gam_C and CadrDisp and returns a frame count. For
 * some codes it also fills the shared LPC point array or builds the shared b_tmp_C bitmap from
 * bm_TXT, so it must run before any code that reads those fields. Size_Text finds the lit bounds
 * of bm_TXT for the text-sized cases. The remaining helpers reshape, rotate, outline or fade
 * bitmaps, and EF_M_RL0 renders a scrolling sequence into one file of PNG frames.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace QP_V4
{
	public partial class Form_Text_Proc_Effect : Form
	{
		/// <summary>
		/// Returns how many frames the effect in Code_EffC needs. Most cases divide a span in
		/// pixels by Gam_C, so a larger Gam_C means fewer frames: a width of 200 with Gam_C 4 gives
		/// 50. Gam_C must be nonzero, because zero throws DivideByZeroException. Code 0 and any
		/// code not listed return 0.
		/// </summary>
		public int Get_NumC()
		{
			int iC = 0;

			switch (Code_EffC)
			{
				case 0: //RL
					break;
				case 1: //MIM
					iC = 100 / Gam_C;
					break;
				case 2: //HORIZONTAL
					iC = CadrDisp.Width / Gam_C;
					break;
				case 3: //HORIZONTALNEW
					iC = CadrDisp.Width / Gam_C;
					break;
				case 4://VERTICAL
					iC = CadrDisp.Height / Gam_C;
					break;
				case 5://VERTICALNEW
					iC = CadrDisp.Height / Gam_C;
					break;
				case 6://LR
					iC = CadrDisp.Width / Gam_C;
					break;
				case 7://LRIn
					iC = CadrDisp.Width / Gam_C;
					break;
				case 8://TB
					iC = CadrDisp.Height / Gam_C;
					break;
				case 9://TBIn
					iC = CadrDisp.Height / Gam_C;
					break;
				case 10://HORIZONTALOUT
					iC = (CadrDisp.Width / 2) / Gam_C;
					break;
				case 11://VERTICALOUT
					iC = (CadrDisp.Height / 2) / Gam_C;
					break;
				case 12: //LRIzCen
					iC = (CadrDisp.Width / 2) / Gam_C;
					break;
				case 13: //TBIzCen
					iC = (CadrDisp.Height / 2) / Gam_C;
					break;
				case 14: //Qu16
					iC = 32 / Gam_C;
					break;
				case 15: //Qu8
					iC = 16 / Gam_C;
					break;
				case 16://Z2
					iC = CadrDisp.Width / Gam_C;
					break;
				case 17://ZLETTERVERT
					iC = CadrDisp.Width / Gam_C;
					break;
				case 18://ZLETTERGOR
					iC = CadrDisp.Height / Gam_C;
					break;
				case 19:
					iC = CadrDisp.Height / Gam_C;
					break;
				case 20:
					iC = CadrDisp.Width / 2 / Gam_C;
					break;
				case 21:
					iC = CadrDisp.Height / 2 / Gam_C;
					break;
				case 22://GORACH
					iC = CadrDisp.Width / Gam_C;
					break;
				case 23://SH2
					iC = CadrDisp.Width / Gam_C;
					break;
				case 24:
					iC = CadrDisp.Height / Gam_C;
					break;
				case 25:
					iC = CadrDisp.Height / Gam_C;
					break;
				case 26:
					iC = CadrDisp.Width / 2 / Gam_C;
					break;
				case 27:
					iC = CadrDisp.Height / 2 / Gam_C;
					break;
				case 28:
					iC = CadrDisp.Height / 2 / Gam_C;
					break;
				case 29:
					iC = CadrDisp.Height / 2 / Gam_C;
					break;
				case 30:
				case 31://Sinus
					iC = CadrDisp.Width / Gam_C;
					// LPC is replaced here with the points from F_SinDamped. Other code may read
					// that array later, after this call.
					LPC = F_SinDamped(CadrDisp.Width, 20, CadrDisp.Height * 2);
					break;
				case 32:
				case 33://Sinus
					iC = CadrDisp.Height / Gam_C;
					LPC = F_SinDamped(CadrDisp.Height, 20, CadrDisp.Height * 2);
					break;
				case 34:
					iC = 64 / Gam_C;
					break;
				case 35:
					// Integer division rounds the width down to a multiple of 16 and then halves
					// it. A width of 100 gives 6 * 8 = 48, before the division by Gam_C.
					iC = CadrDisp.Width / 16 * 8 / Gam_C;
					break;
				case 36:
					iC = (CadrDisp.Width / 16 * 8) / Gam_C;
					break;
				case 37:
					// Rounds the height down to a multiple of 8, so a height of 100 becomes 96.
					iC = (CadrDisp.Height / 8 * 8) / Gam_C;
					break;
				case 38:
					iC = (CadrDisp.Height / 8 * 8) / Gam_C;
					break;
				case 39:
				case 40://Sinus
					iC = CadrDisp.Width / Gam_C;
					LPC = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 4);
					break;
				case 41:
				case 42://Sinus
					iC = CadrDisp.Height / Gam_C;
					LPC = F_Sin(CadrDisp.Height, 8, CadrDisp.Height / 4);
					break;
				case 43:
				case 44://Sinus
					iC = CadrDisp.Width / Gam_C;
					LPC = F_Sin(CadrDisp.Width, 4, CadrDisp.Height / 4);
					break;
				case 45:
				case 46://Sinus
					iC = CadrDisp.Height / Gam_C;
					LPC = F_Sin(CadrDisp.Height, 4, CadrDisp.Height / 4);
					break;
				case 47:
				case 48://Sinus
					iC = CadrDisp.Width / Gam_C;
					LPC = F_Sin(CadrDisp.Width, 8, CadrDisp.Height / 16);
					break;
				case 49:
				case 50://Sinus
					iC = CadrDisp.Height / Gam_C;
					LPC = F_Sin(CadrDisp.Height, 8, CadrDisp.Height / 16);
					break;
				case 51:
				case 52://Sinus
					iC = CadrDisp.Width / Gam_C;
					LPC = F_Sin(CadrDisp.Width, 4, CadrDisp.Height / 8);
					break;
				case 53:
				case 54://Sinus
					iC = CadrDisp.Height / Gam_C;
					LPC = F_Sin(CadrDisp.Height, 4, CadrDisp.Height / 8);
					break;
				case 55://Spiral
					LPC = F_Spiral(CadrDisp.Width, CadrDisp.Height);
					// Each frame takes Gam_C points along the spiral, so the count is the number
					// of points divided by Gam_C.
					iC = (int)LPC.Length / Gam_C;
					break;
				case 56://Spiral
					LPC = F_Spiral(CadrDisp.Width, CadrDisp.Height);
					iC = (int)LPC.Length / Gam_C;
					break;
				case 57://Spiral
					LPC = F_Spiral(CadrDisp.Width, CadrDisp.Height);
					iC = (int)LPC.Length / Gam_C;
					break;
				case 58:
				case 59:
				case 60:
					iC = 32 / Gam_C;
					break;
				case 61:
					iC = (CadrDisp.Width / Gam_C) / 2;
					break;
				case 62:
					iC = (CadrDisp.Height / Gam_C) / 2;
					break;
				case 63:
					// With Gam_C 5, 255 / 5 is 51, and dividing by 4 gives 12 frames.
					iC = (255 / Gam_C) / 4;
					break;
				case 64:
				case 65:
					iC = (CadrDisp.Height / 2) / Gam_C;
					// Splits 360 degrees over the frames. With height 32 and Gam_C 2, iC is 8 and
					// the array holds 45 points. If Gam_C is larger than half the height, iC is 0:
					// no frames, and no points.
					if (iC > 0) LPC = new Point[360 / iC];
					break;

				case 66:
					iC = CadrDisp.Width / Gam_C;
					break;
				case 67:
					iC = CadrDisp.Height / Gam_C;
					break;
				case 68:
					iC = CadrDisp.Width / Gam_C;
					break;
				case 69:
					iC = CadrDisp.Height / Gam_C;
					break;
				case 70:
					iC = 48 / Gam_C;
					// Builds an inverted mask of the text. A pixel with any channel above 30 turns
					// black and every other pixel turns white. The loops run from CadrDisp.X and
					// CadrDisp.Y up to CadrDisp.Width and CadrDisp.Height, so those bounds must
					// fit inside bm_TXT.
					b_tmp_C = new Bitmap(bm_TXT.Width, bm_TXT.Height);
					Color cTpx = Color.Black;
					for (int i = CadrDisp.X; i < CadrDisp.Width; i++)
					{
						for (int j = CadrDisp.Y; j < CadrDisp.Height; j++)
						{
							cTpx = bm_TXT.GetPixel(i, j);
							if (cTpx.B > 30 || cTpx.R > 30 || cTpx.G > 30)
								b_tmp_C.SetPixel(i, j, Color.Black);
							else
								b_tmp_C.SetPixel(i, j, Color.White);
						}
					}
					break;
				case 71:
				case 72:
				case 73:
				case 74:
					// Gives a per-column offset of 0 to 3 that repeats every 8 columns. It
					// staggers where each source pixel lands inside its 4-row band.
					int[] Add = new int[] { 2, 3, 1, 3, 0, 2, 1, 0 };
					cTpx = Color.Black;
					LPC = Size_Text();
					if (Code_EffC == 71 || Code_EffC == 73)
					{
						// Each text row becomes a band of 4 rows. Text rows 10 to 20 give a bitmap
						// 40 high, and with Gam_C 2 the count is (40 + 20) / 2 = 30.
						b_tmp_C = new Bitmap(bm_TXT.Width, (LPC[1].Y - LPC[0].Y) * 4);
						iC = (((LPC[1].Y - LPC[0].Y) * 4) + LPC[1].Y) / Gam_C;
					}
					if (Code_EffC == 72 || Code_EffC == 74)
					{
						// The 4 extra rows make room for the three additional pixels below. The
						// lowest write is at 9 * 4 + 3 + 3 = 42, which stays under a height of 44.
						b_tmp_C = new Bitmap(bm_TXT.Width, ((LPC[1].Y - LPC[0].Y) * 4) + 4);
						iC = (((LPC[1].Y - LPC[0].Y) * 4) + 4 + LPC[1].Y) / Gam_C;
					}

					// Stores the frame count in the third point, so later code can read it next to
					// the bounds.
					LPC[2].X = iC;
					for (int j = LPC[0].Y; j < LPC[1].Y; j++)
						for (int i = 0; i < bm_TXT.Width; i++)
						{
							cTpx = bm_TXT.GetPixel(i, j);
							if (cTpx.B > 15 || cTpx.R > 15 || cTpx.G > 15)
							{
								// Only pixels with a channel above 15 are copied. Each one becomes
								// white at row (j - top) * 4 plus the column's stagger.
								b_tmp_C.SetPixel(i, (j - LPC[0].Y) * 4 + Add[i % 8], Color.White);
								if (Code_EffC == 72 || Code_EffC == 74)
								{
									b_tmp_C.SetPixel(i, (j - LPC[0].Y) * 4 + Add[i % 8] + 1, Color.White);
									b_tmp_C.SetPixel(i, (j - LPC[0].Y) * 4 + Add[i % 8] + 2, Color.White);
									b_tmp_C.SetPixel(i, (j - LPC[0].Y) * 4 + Add[i % 8] + 3, Color.White);
								}
							}
						}
					break;

				case 75:
				case 76:
				case 77:
				case 78:
					Add = new int[] { 2, 3, 1, 3, 0, 2, 1, 0 };
					cTpx = Color.Black;
					LPC = Size_Text();
					if (Code_EffC == 75 | Code_EffC == 77)
					{
						// Does the same as cases 71 to 74 with the axes swapped: each text column
						// becomes a band of 4 columns, and the stagger depends on the row.
						b_tmp_C = new Bitmap((LPC[1].X - LPC[0].X) * 4, bm_TXT.Height);
						iC = (((LPC[1].X - LPC[0].X) * 4) + LPC[1].X) / Gam_C;
					}
					if (Code_EffC == 76 || Code_EffC == 78)
					{
						b_tmp_C = new Bitmap(((LPC[1].X - LPC[0].X) * 4) + 4, bm_TXT.Height);
						iC = (((LPC[1].X - LPC[0].X) * 4) + 4 + LPC[1].X) / Gam_C;
					}
					LPC[2].X = iC;
					for (int i = LPC[0].X; i < LPC[1].X; i++)
						for (int j = 0; j < bm_TXT.Height; j++)
						{
							cTpx = bm_TXT.GetPixel(i, j);
							if (cTpx.B > 15 || cTpx.R > 15 || cTpx.G > 15)
							{
								b_tmp_C.SetPixel((i - LPC[0].X) * 4 + Add[j % 8], j, Color.White);
								if (Code_EffC == 76 | Code_EffC == 78)
								{
									b_tmp_C.SetPixel((i - LPC[0].X) * 4 + Add[j % 8] + 1, j, Color.White);
									b_tmp_C.SetPixel((i - LPC[0].X) * 4 + Add[j % 8] + 2, j, Color.White);
									b_tmp_C.SetPixel((i - LPC[0].X) * 4 + Add[j % 8] + 3, j, Color.White);
								}
							}
						}
					break;
				case 79://SH4_2
					LPC = Size_Text();
					// The count uses the width of the text bounds minus one, times 4. Cases 81 and
					// 82 keep their count in LPC[2].Y instead of LPC[2].X.
					iC = ((LPC[1].X - LPC[0].X - 1) * 4) / Gam_C;
					LPC[2].X = iC;
					break;
				case 80:
					LPC = Size_Text();
					iC = ((LPC[1].X - LPC[0].X - 1) * 4) / Gam_C;
					LPC[2].X = iC;
					break;
				case 81:
					LPC = Size_Text();
					iC = ((LPC[1].Y - LPC[0].Y - 1) * 4) / Gam_C;
					LPC[2].Y = iC;
					break;
				case 82:
					LPC = Size_Text();
					iC = ((LPC[1].Y - LPC[0].Y - 1) * 4) / Gam_C;
					LPC[2].Y = iC;
					break;
				case 83:
					iC = CadrDisp.Width / Gam_C;
					break;
				case 84:
					iC = CadrDisp.Width / Gam_C;
					break;
				case 85:
					iC = CadrDisp.Height / Gam_C;
					break;
				case 86:
					iC = CadrDisp.Height / Gam_C;
					break;
				case 87:
					iC = CadrDisp.Width / 2 / Gam_C;
					break;
				case 88:
					iC = CadrDisp.Height / 2 / Gam_C;
					break;
				case 89:
					iC = CadrDisp.Width / 2 / Gam_C;
					break;
				case 90:
					iC = CadrDisp.Height / 2 / Gam_C;
					break;

				case 350://СЛ вверх
					// Unlike the cases above, this count and the two below it do not use Gam_C.
					iC = CadrDisp.Width / 16 * 40;
					break;

				case 290:
					iC = CadrDisp.Width;
					break;

				case 300:
					iC = CadrDisp.Width;
					break;
			}

			return iC;
		}
		#region Координаты текста
		/// <summary>
		/// Returns the bounds of bm_TXT: the first and last lit column in X and the first and last
		/// lit row in Y, each stored as index + 1. A pixel counts as lit when any channel is above
		/// 5. The third point is left at zero for callers to fill. If no pixel is lit, every value
		/// stays 0.
		/// </summary>
		private Point[] Size_Text()
		{
			Color cTx = Color.Black;
			Point[] iXY = new Point[3];

			//X
			for (int i = 0; i < bm_TXT.Width; i++)
				for (int j = 0; j < bm_TXT.Height; j++)
				{
					cTx = bm_TXT.GetPixel(i, j);
					if (cTx.B > 5 || cTx.R > 5 || cTx.G > 5)
					{
						iXY[0].X = i + 1;
						// Setting both loop variables past their limits ends the two loops after
						// the first match.
						j = bm_TXT.Height;
						i = bm_TXT.Width;
					}
				}
			// Scans from the right edge and stops at index 1, so column 0 is never checked in this
			// pass.
			for (int i = bm_TXT.Width - 1; i > 0; i--)
				for (int j = 0; j < bm_TXT.Height; j++)
				{
					cTx = bm_TXT.GetPixel(i, j);
					if (cTx.B > 5 || cTx.R > 5 || cTx.G > 5)
					{
						iXY[1].X = i + 1;
						i = 0;
						j = bm_TXT.Height;
					}
				}

			//Y
			for (int j = 0; j < bm_TXT.Height; j++)
				for (int i = 0; i < bm_TXT.Width; i++)
				{
					cTx = bm_TXT.GetPixel(i, j);
					if (cTx.B > 5 || cTx.R > 5 || cTx.G > 5)
					{
						iXY[0].Y = j + 1;
						j = bm_TXT.Height;
						i = bm_TXT.Width;
					}
				}
			for (int j = bm_TXT.Height - 1; j > 0; j--)
				for (int i = 0; i < bm_TXT.Width; i++)
				{
					cTx = bm_TXT.GetPixel(i, j);
					if (cTx.B > 5 || cTx.R > 5 || cTx.G > 5)
					{
						iXY[1].Y = j + 1;
						j = 0;
						i = bm_TXT.Width;
					}
				}
			return iXY;
		}
		#endregion


		/// <summary>
		/// Writes a header and then every frame as a PNG into dir_Save. The header holds five zero
		/// ints, the frame width and height, the frame count, and then one long per frame. Each
		/// long is the PNG stream's length after that frame, so frame k takes the bytes from
		/// iLen[k-1] to iLen[k] of the data block.
		/// </summary>
		public void EF_M_RL0(string dir_Save)
		{
			BinaryWriter wb = new BinaryWriter(File.Open(dir_Save, FileMode.Create));

			MemoryStream MS = new MemoryStream();

			int iC = 0;
			Image vi = new Bitmap(CadrDisp.Width, CadrDisp.Height);
			// One frame for each pixel of the text width plus the frame width, so the text can
			// move fully across.
			iC = bm_TXT.Width + CadrDisp.Width;
			long[] iLen = new long[iC];

			progressBar1.Maximum = iC;

			Bitmap bmV;
			System.Drawing.Graphics g;
			for (int i = 0; i < iC; i++)
			{
				bmV = new Bitmap(CadrDisp.Width, CadrDisp.Height);
				g = System.Drawing.Graphics.FromImage(bmV);
				// The source window starts at x = bm_TXT.Width - i - 1. As i grows it moves left
				// one pixel per frame, and once i passes the text width it starts at negative x.
				g.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(bm_TXT.Width - i - 1, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
				g.Dispose();
				// The previous frame is disposed before being replaced, so only the current frame
				// stays in memory.
				vi.Dispose();
				vi = bmV;

				vi.Save(MS, System.Drawing.Imaging.ImageFormat.Png);
				// Records the total length written so far. These are end offsets of the frames,
				// not the size of each one.
				iLen[i] = MS.Length;
				progressBar1.Value = i;
			}

			//Заполняем заголовок
			int iZero = 0;

			wb.Write(iZero);
			wb.Write(iZero);
			wb.Write(iZero);
			wb.Write(iZero);
			wb.Write(iZero);

			wb.Write(vi.Width);
			wb.Write(vi.Height);

			wb.Write(iLen.Length);
			for (int x = 0; x < iLen.Length; x++)
				wb.Write(iLen[x]);

			//Тут записываем полученный массив
			byte[] B = MS.ToArray();

			// The PNG data comes right after the offset table, with no length prefix. A reader
			// finds its size from the last entry in the table.
			wb.Write(B);//Записываем массив

			wb.Close();
		}

		/// <summary>
		/// Gives the image a slanted look. From column Ratio up to the middle, each one-pixel
		/// column is stretched to CadrDisp.Height + Ratio. From the middle to Width - Ratio, each
		/// column is squeezed to CadrDisp.Height - Ratio. The outer Ratio columns on each side are
		/// not drawn.
		/// </summary>
		public Bitmap Trapezius(Bitmap bm, int Ratio)
		{
			Bitmap bmT = new Bitmap(bm.Width, bm.Height);
			Graphics g = Graphics.FromImage(bmT);
			for (int i = Ratio; i < bm.Width / 2; i++)
				g.DrawImage(bm, new Rectangle(i, 0, 1, CadrDisp.Height + Ratio), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);

			for (int i = bm.Width / 2; i < bm.Width - Ratio; i++)
				g.DrawImage(bm, new Rectangle(i, 0, 1, CadrDisp.Height - Ratio), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
			return bmT;
		}

		/// <summary>
		/// Returns z = (Width + Height) / 2 points that circle the center five times while the
		/// radius shrinks in a straight line from the full half-size toward 0. For a 100 by 60
		/// frame, z is 80, which gives 16 points per turn.
		/// </summary>
		public Point[] F_Spiral(int Width, int Height)
		{
			int z = 5 * (Width + Height) / 10;
			Point[] P = new Point[z];
			float Angle, R;
			for (int i = 0; i < z; i++)
			{
				Angle = (float)(i * 2 * Math.PI / (z / 5));
				R = 1 - (float)i / (float)z;
				P[i].X = (int)((Width / 2) * (1 + R * Math.Cos(Angle)));
				P[i].Y = (int)((Height / 2) * (1 + R * Math.Sin(Angle)));
			}
			return P;
		}

		/// <summary>
		/// Rotates the image by angle degrees around its center. The output keeps the input's size,
		/// so corners that rotate past the edges are cut off.
		/// </summary>
		private static Bitmap F_RotateImageByAngle(Image oldBitmap, float angle)
		{
			Bitmap a = new Bitmap(oldBitmap.Width, oldBitmap.Height);
			Graphics g = Graphics.FromImage(a);
			g.TranslateTransform(((float)oldBitmap.Width / 2), ((float)oldBitmap.Height / 2));
			g.RotateTransform(angle);
			g.TranslateTransform(-(float)oldBitmap.Width / 2, -(float)oldBitmap.Height / 2);
			g.DrawImage(oldBitmap, new Point(0, 0));
			return a;
		}


		/// <summary>
		/// Sets Break_Process only when Mode_Effect is 0 or 1. Any other mode does nothing on this
		/// click.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			switch (Mode_Effect)
			{
				case 0:
					Break_Process = true;
					break;
				case 1:
					Break_Process = true;
					break;
			}
		}

		#region BMP_3D
		/// <summary>
		/// Puts a gray outline around the image. It draws img five times at insets 9, 7, 5, 3 and
		/// 1, with each copy shrunk by twice its inset plus 2. Every pixel in that stack with a
		/// channel above 10 becomes gray 140 in the result, and then img is drawn unscaled on top.
		/// The gray shows only where the shrunk copies reach past the lit pixels of the original.
		/// </summary>
		public static Bitmap bmp_3D(Image img, Rectangle CadrDisp, int Mode)
		{
			Bitmap b3Dbm = new Bitmap(CadrDisp.Width, CadrDisp.Height, PixelFormat.Format32bppArgb);
			Graphics b3Dg = Graphics.FromImage(b3Dbm);

			Bitmap bmTextWork = new Bitmap(CadrDisp.Width, CadrDisp.Height, PixelFormat.Format32bppArgb);
			Graphics gText = Graphics.FromImage(bmTextWork);

			int iX = CadrDisp.X;
			int iY = CadrDisp.Y;

			b3Dg.DrawImage(img, new Rectangle(9, 9, CadrDisp.Width - 20, CadrDisp.Height - 20), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			b3Dg.DrawImage(img, new Rectangle(7, 7, CadrDisp.Width - 16, CadrDisp.Height - 16), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			b3Dg.DrawImage(img, new Rectangle(5, 5, CadrDisp.Width - 12, CadrDisp.Height - 12), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			b3Dg.DrawImage(img, new Rectangle(3, 3, CadrDisp.Width - 8, CadrDisp.Height - 8), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
			b3Dg.DrawImage(img, new Rectangle(1, 1, CadrDisp.Width - 4, CadrDisp.Height - 4), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

			Color cTx;
			for (int i = 0; i < CadrDisp.Width; i++)
				for (int j = 0; j < CadrDisp.Height; j++)
				{
					cTx = b3Dbm.GetPixel(i, j);
					if (cTx.R > 10 | cTx.G > 10 | cTx.B > 10)
						bmTextWork.SetPixel(i, j, Color.FromArgb(140, 140, 140));
				}
			gText.DrawImage(img, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);

			b3Dg.Dispose();
			b3Dbm.Dispose();
			gText.Dispose();
			return bmTextWork;
		}
		#endregion

		/// <summary>
		/// The default ColorMatrix is the identity, and setting Matrix33 scales only alpha. An
		/// opacity of 0.5 turns a fully opaque pixel into one at about half alpha and leaves its
		/// color unchanged.
		/// </summary>
		public static Bitmap ChangeOpacity(Image img, float opacityvalue)
		{
			Bitmap bmp = new Bitmap(img.Width, img.Height); // Determining Width and Height of Source Image
			Graphics graphics = Graphics.FromImage(bmp);
			System.Drawing.Imaging.ColorMatrix colormatrix = new System.Drawing.Imaging.ColorMatrix();
			colormatrix.Matrix33 = opacityvalue;
			System.Drawing.Imaging.ImageAttributes imgAttribute = new System.Drawing.Imaging.ImageAttributes();
			imgAttribute.SetColorMatrix(colormatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
			graphics.DrawImage(img, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttribute);
			graphics.Dispose();   // Releasing all resource used by graphics 
			return bmp;
		}
	}
}
