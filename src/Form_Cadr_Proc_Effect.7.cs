/*
 * Builds one frame of an animated transition for the picture in bm_TXT. Get_BitmapD takes a frame
 * number f and picks the effect from Code_EffD. It draws the picture onto a new frame-sized bitmap
 * at a position that moves Gam_D pixels per frame. Simple effects draw bm_TXT straight onto the
 * frame. Most others first slide it into the shared staging canvas b_tmp, then copy it back one
 * column or row at a time, shifting or rescaling each strip by the Y values in LPD, LPB or LPD_2D.
 * The finished frame is returned as is in flat mode and passed through bmp_3D otherwise.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;

namespace QP_V4
{
    public partial class Form_Cadr_Proc_Effect : Form
    {
        #region Визуал Эффектов        
        /// <summary>
        /// Returns a new CadrDisp-sized bitmap that the caller owns; f is the frame number.
        /// Positions use f * Gam_D: with Gam_D = 8, a picture 640 wide placed at f * Gam_D -
        /// bm_TXT.Width starts at x = -640 on frame 0 and is fully in at frame 80. The
        /// CadrDisp.Width - f * Gam_D form enters from the right and reaches x = 0 when f * Gam_D
        /// equals the frame width. Effects 2 to 5 draw bm_TXT directly with these formulas, and
        /// effect 1 copies it unmoved at the frame's size.
        /// </summary>
        public Bitmap Get_BitmapD(int f)
        {
            // The frame is sized to CadrDisp, not to bm_TXT, so anything drawn past its edges is
            // clipped.
            Bitmap bm = new Bitmap(CadrDisp.Width, CadrDisp.Height);
            // gr takes every direct draw, including effects 38 to 45, which skip staging and index
            // LPD by frame, so LPD must have more entries than the largest f. Effects 38 to 41
            // shift the picture across its path by LPD[f].Y. Effects 42 to 45 grow it by LPD[f].Y
            // in both dimensions, moving it back by half that on one axis only. With LPD[f].Y = 20
            // in effect 42, the top moves up 10 and the height grows 20, centring the growth
            // vertically, while the extra 20 of width all goes to the right.
            Graphics gr = Graphics.FromImage(bm);
            // With Fead_Lock set, the frame starts opaque black, so uncovered parts show black.
            // Otherwise the new bitmap keeps its initial transparent pixels, and code 0 returns it
            // that way.
            if (Fead_Lock)
                gr.Clear(Color.Black);

            // 0) Normal
            if (Code_EffD == 0) { }
            // 1) ImageStill
            if (Code_EffD == 1)
                gr.DrawImage(bm_TXT, new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            // 2) RightCircleL
            if (Code_EffD == 2)
                gr.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            // 3) RightCircleR
            if (Code_EffD == 3)
                gr.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            // 4) BottomCircleU
            if (Code_EffD == 4)
                gr.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            // 5) BottomCircleD
            if (Code_EffD == 5)
                gr.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

            // 6) RightCircleLP
            if (Code_EffD == 6)
            {
                // The picture is first slid into a frame-sized staging canvas so the warp below
                // works on the already positioned image, carrying its offscreen parts in and out
                // with it.
                // The last frame's canvas and its Graphics are released before they are replaced.
                g_tmp?.Dispose(); b_tmp.Dispose();
                // b_tmp.Dispose() above has no null check, so b_tmp must already hold a bitmap
                // before the first staged effect runs. The new canvas stays in the field after the
                // call and is only released by the next staged frame.
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                // g_tmp draws only into b_tmp. It is kept in the field and is disposed by the next
                // staged frame, before b_tmp.
                g_tmp = Graphics.FromImage(b_tmp);
                // Same slide as effect 2: the picture enters from the left, with OffsetLoc.X
                // passed as its vertical position. Parts still outside the canvas are cut off at
                // this step.
                g_tmp.DrawImage(
                    bm_TXT,
                    new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
                    new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Each pass copies the full-height column i of the staged picture and draws it
                // LPD[i].Y pixels lower, or higher if negative, so the frame's columns follow the
                // values in LPD. LPD needs at least CadrDisp.Width entries here. With LPD[i].Y =
                // 30, the column's top lands at y = 30 and its last 30 rows fall below the frame
                // and are clipped.
                for (int i = 0; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[i].Y, 1, CadrDisp.Height), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            // 7) RightCircleRP
            if (Code_EffD == 7)
            {
                // Effect 7 repeats the staging of effect 6; only the slide direction differs.
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Enters from the right: on frame 0 the picture starts at x = CadrDisp.Width,
                // fully outside the canvas.
                g_tmp.DrawImage(
                bm_TXT,
                    new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
                    new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Same per-column vertical shift as effect 6.
                for (int i = 0; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[i].Y, 1, CadrDisp.Height), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            // 8) BottomCircleUP
            if (Code_EffD == 8)
            {
                // Effects 8 and 9 slide the picture vertically, using OffsetLoc.X as its left
                // edge.
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effect 8 enters from above, with its top edge at f * Gam_D - bm_TXT.Height, so
                // it is fully in once f * Gam_D reaches the picture's height.
                g_tmp.DrawImage(
                bm_TXT,
                    new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
                    new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Row form of the shift: each row i moves sideways by LPD[i].Y pixels, so LPD
                // needs at least CadrDisp.Height entries. With LPD[i].Y = -12, the row starts 12
                // pixels left of the frame and its first 12 pixels are clipped.
                for (int i = 0; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[i].Y, i, CadrDisp.Width, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }
            // 9) BottomCircleDP
            if (Code_EffD == 9)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effect 9 enters from below, with its top edge at CadrDisp.Height - f * Gam_D.
                g_tmp.DrawImage(
                bm_TXT,
                        new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
                        new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Same per-row sideways shift as effect 8.
                for (int i = 0; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[i].Y, i, CadrDisp.Width, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }

            // 10) RightCircleLP
            if (Code_EffD == 10)
            {
                // Effects 10 to 13 run the same code as 6 to 9, line for line. Any visual
                // difference between the two groups can only come from what LPD and the other
                // shared fields hold when this runs.
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(
                        bm_TXT,
                            new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
                            new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                for (int i = 0; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[i].Y, 1, CadrDisp.Height), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            // 11) RightCircleRP
            if (Code_EffD == 11)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(
                        bm_TXT,
                            new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
                            new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                for (int i = 0; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[i].Y, 1, CadrDisp.Height), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            // 12) BottomCircleUP
            if (Code_EffD == 12)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(
                        bm_TXT,
                            new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
                            new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                for (int i = 0; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[i].Y, i, CadrDisp.Width, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }
            // 13) BottomCircleDP
            if (Code_EffD == 13)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(
                        bm_TXT,
                            new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
                            new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                for (int i = 0; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[i].Y, i, CadrDisp.Width, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }

            // 14) RightCircleLP
            if (Code_EffD == 14)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effects 14 to 17 keep the slides of 6 to 9 but scale each strip instead of
                // shifting it.
                g_tmp.DrawImage(
                        bm_TXT,
                                new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
                                new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Each column is drawn from y = LPD[i].Y with height CadrDisp.Height - 2 *
                // LPD[i].Y, so it is squeezed equally from top and bottom about the middle. For
                // height 480 and LPD[i].Y = 40, the column covers rows 40 to 439, with 480 source
                // rows fitted into 400.
                for (int i = 0; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[i].Y, 1, CadrDisp.Height - LPD[i].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            // 15) RightCircleRP
            if (Code_EffD == 15)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(
                        bm_TXT,
                                new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
                                new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Same column squeeze as effect 14, after the slide from the right.
                for (int i = 0; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[i].Y, 1, CadrDisp.Height - LPD[i].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            // 16) BottomCircleUP
            if (Code_EffD == 16)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(
                        bm_TXT,
                                new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
                                new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Row form of the squeeze: row i starts at x = LPD[i].Y with width CadrDisp.Width
                // - 2 * LPD[i].Y, so it narrows symmetrically about the vertical centre line.
                for (int i = 0; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[i].Y, i, CadrDisp.Width - LPD[i].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }
            // 17) BottomCircleDP
            if (Code_EffD == 17)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(
                        bm_TXT,
                                new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
                                new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Same row squeeze as effect 16, after the slide from below.
                for (int i = 0; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[i].Y, i, CadrDisp.Width - LPD[i].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }

            //18) RightCircleLP_Dw, 19) RightCircleRP_Dw
            if (Code_EffD == 18 || Code_EffD == 19)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Only the staging slide depends on which code of the pair is set; the warp after
                // it is shared. Effect 18 enters from the left and 19 from the right.
                if (Code_EffD == 18)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 19)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // The left half reads LPD from the start and the right half mirrors it. LPD has
                // (CadrDisp.Width + 1) / 2 entries, so the middle column of an odd width has one
                // too, and the shape is symmetric about the middle.
                for (int i = 0; i < CadrDisp.Width / 2; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[i].Y, 1, CadrDisp.Height - LPD[i].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                // Each column on the right reads the entry of its mirror column on the left. For
                // width 640, column 639 reads LPD[0] and column 320 reads LPD[319], the same entry
                // as column 319.
                for (int i = CadrDisp.Width / 2; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[CadrDisp.Width - i - 1].Y, 1, CadrDisp.Height - LPD[CadrDisp.Width - i - 1].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            //20) BottomCircleUP_Dw, 21 BottomCircleDP_Dw
            if (Code_EffD == 20 || Code_EffD == 21)
            {                
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effect 20 enters from above and 21 from below, both with OffsetLoc.X as the left
                // edge.
                if (Code_EffD == 20) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 21) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Row form of the mirrored squeeze; LPD has (CadrDisp.Height + 1) / 2 entries.
                for (int i = 0; i < CadrDisp.Height / 2; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[i].Y, i, CadrDisp.Width - LPD[i].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                // For height 480, row 479 reads LPD[0] and row 240 reads LPD[239], matching rows 0
                // and 239.
                for (int i = CadrDisp.Height / 2; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[CadrDisp.Height - i - 1].Y, i, CadrDisp.Width - LPD[CadrDisp.Height - i - 1].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }

            //22) RightCircleLP_Rv, 23) RightCircleRP_Rv
            if (Code_EffD == 22 || Code_EffD == 23)
            {                
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // The slide here is vertical, with 22 entering from above and 23 from below. The
                // warp that follows squeezes columns with the mirrored lookup of effects 18 and
                // 19.
                if (Code_EffD == 22) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 23) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // The first half reads LPD[0] up to LPD[Width / 2 - 1]. The second half reads up
                // to LPD[Width - Width / 2 - 1], so LPD needs (CadrDisp.Width + 1) / 2 entries.
                for (int i = 0; i < CadrDisp.Width / 2; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[i].Y, 1, CadrDisp.Height - LPD[i].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                for (int i = CadrDisp.Width / 2; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[CadrDisp.Width - i - 1].Y, 1, CadrDisp.Height - LPD[CadrDisp.Width - i - 1].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            //24) BottomCircleUP_Rv, 25) BottomCircleDP_Rv
            if (Code_EffD == 24 || Code_EffD == 25)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // The slide here is horizontal, with 24 entering from the left and 25 from the
                // right. Rows are then squeezed with the mirrored lookup of effects 20 and 21.
                if (Code_EffD == 24) g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 25) g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // Rows on the top half read LPD forward from row 0; the bottom half mirrors them.
                for (int i = 0; i < CadrDisp.Height / 2; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[i].Y, i, CadrDisp.Width - LPD[i].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                for (int i = CadrDisp.Height / 2; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[CadrDisp.Height - i - 1].Y, i, CadrDisp.Width - LPD[CadrDisp.Height - i - 1].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }
            //26) RightCircleLP_Lp, 27) RightCircleRP_Lp
            if (Code_EffD == 26 || Code_EffD == 27)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effect 26 enters from the left and 27 from the right; only this step depends on
                // which code is set.
                if (Code_EffD == 26) g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 27) g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // Reversed mirror: the left half reads LPD backwards, so the outer edges get the
                // last entry and the middle gets LPD[0], the opposite of effects 18 to 21. LPD has
                // (CadrDisp.Width + 1) / 2 entries: this loop reads the last CadrDisp.Width / 2 of
                // them, and the next one reads all of them from the middle column on.
                for (int i = 0; i < CadrDisp.Width / 2; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[LPD.Length - 1 - i].Y, 1, CadrDisp.Height - LPD[LPD.Length - 1 - i].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                // For width 640, LPD has 320 entries. Column 0 reads LPD[319], column 319 reads
                // LPD[0], column 320 reads LPD[0] again and column 639 reads LPD[319].
                for (int i = CadrDisp.Width / 2; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[i - CadrDisp.Width / 2].Y, 1, CadrDisp.Height - LPD[i - CadrDisp.Width / 2].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            //28) BottomCircleUP_Lp, 29)BottomCircleDP_Lp
            if (Code_EffD == 28 || Code_EffD == 29)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effect 28 enters from above and 29 from below, both at OffsetLoc.X horizontally.
                if (Code_EffD == 28) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 29) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // Row form; LPD has (CadrDisp.Height + 1) / 2 entries, read the same way.
                for (int i = 0; i < CadrDisp.Height / 2; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[LPD.Length - 1 - i].Y, i, CadrDisp.Width - LPD[LPD.Length - 1 - i].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                // For height 480 with 240 entries, row 0 reads LPD[239], rows 239 and 240 both
                // read LPD[0], and row 479 reads LPD[239].
                for (int i = CadrDisp.Height / 2; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[i - CadrDisp.Height / 2].Y, i, CadrDisp.Width - LPD[i - CadrDisp.Height / 2].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }

            //30) RightCircleLP_Up, 31) RightCircleRP_Up
            if (Code_EffD == 30 || Code_EffD == 31)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effects 30 and 31 draw exactly what 14 and 15 draw, with both codes of the pair
                // handled in one block.
                if (Code_EffD == 30) g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 31) g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[i].Y, 1, CadrDisp.Height - LPD[i].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            //32) BottomCircleUP_Up, 33)BottomCircleDP_Up
            if (Code_EffD == 32 || Code_EffD == 33)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effects 32 and 33 draw exactly what 16 and 17 draw: a vertical slide, then a row
                // squeeze with LPD indexed by row.
                if (Code_EffD == 32) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 33) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[i].Y, i, CadrDisp.Width - LPD[i].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }

            //34) RightCircleLP_Dw, 35) RightCircleRP_Dw
            if (Code_EffD == 34 || Code_EffD == 35)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effect 34 enters from the left and 35 from the right.
                if (Code_EffD == 34) g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 35) g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // This is the reverse of the squeeze. Each column starts LPD[i].Y rows above the
                // frame and is 2 * LPD[i].Y rows taller, so positive values stretch it past both
                // edges and only its middle stays visible. For height 480 and LPD[i].Y = 40, the
                // column spans y = -40 to 519, so 480 source rows are spread over 560 and about
                // 411 of them remain on the frame.
                for (int i = 0; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, -LPD[i].Y, 1, CadrDisp.Height + LPD[i].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            //36) BottomCircleUP_Dw, 37)BottomCircleDP_Dw
            if (Code_EffD == 36 || Code_EffD == 37)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effect 36 enters from above and 37 from below.
                if (Code_EffD == 36) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 37) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // Row form of the stretch: row i starts LPD[i].Y pixels left of the frame and is 2
                // * LPD[i].Y wider, so its ends are clipped on both sides.
                for (int i = 0; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(-LPD[i].Y, i, CadrDisp.Width + LPD[i].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }

            // 38) RightCircleLP_VrYAS,
            if (Code_EffD == 38)
                gr.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.Y + LPD[f].Y, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            // 39) RightCircleRP_VrYAS
            if (Code_EffD == 39)
                gr.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.Y + LPD[f].Y, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

            // 40) UpCircleLP_VrXAS,
            if (Code_EffD == 40)
                gr.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y + LPD[f].Y, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            // 41) BottomCircleLP_VrXAS,
            if (Code_EffD == 41)
                gr.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y + LPD[f].Y, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

            // 42) RightCircleLP_ResizeYArc
            if (Code_EffD == 42)
                gr.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.Y - LPD[f].Y / 2, bm_TXT.Width + LPD[f].Y, bm_TXT.Height + LPD[f].Y), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            // 43) RightCircleRP_ResizeYArc
            if (Code_EffD == 43)
                gr.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.Y - LPD[f].Y / 2, bm_TXT.Width + LPD[f].Y, bm_TXT.Height + LPD[f].Y), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            // 44) RightCircleLP_ResizeXArc
            if (Code_EffD == 44)
                gr.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y - LPD[f].Y / 2, f * Gam_D - bm_TXT.Height, bm_TXT.Width + LPD[f].Y, bm_TXT.Height + LPD[f].Y), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            // 45) RightCircleRP_ResizeXArc
            if (Code_EffD == 45)
                gr.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y - LPD[f].Y / 2, CadrDisp.Height - f * Gam_D, bm_TXT.Width + LPD[f].Y, bm_TXT.Height + LPD[f].Y), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

            //46) RightCircleLP_Tutrn, 47) RightCircleRP_Tutrn
            if (Code_EffD == 46 || Code_EffD == 47)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                if (Code_EffD == 46)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 47)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // The LPD_2D row is chosen by the frame number and wraps every CadrDisp.Height
                // frames: for height 480, frame 500 uses row 20. Within that row, entry i gives
                // the squeeze for column i, so LPD_2D needs at least CadrDisp.Height rows and
                // CadrDisp.Width columns.
                for (int i = 0; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD_2D[f % CadrDisp.Height, i].Y, 1, CadrDisp.Height - LPD_2D[f % CadrDisp.Height, i].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            //48) BottomCircleUP_Turn, 49)BottomCircleDP_Turn
            if (Code_EffD == 48 || Code_EffD == 49)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effect 48 enters from above and 49 from below.
                if (Code_EffD == 48) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 49) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Row form with the same frame-chosen table row. Here the second index runs over
                // frame rows, so both dimensions of LPD_2D need at least CadrDisp.Height entries.
                for (int i = 0; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp,
                        new Rectangle(LPD_2D[f % CadrDisp.Height, i].Y, i, CadrDisp.Width - LPD_2D[f % CadrDisp.Height, i].Y * 2, 1),
                        new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }

            //50)RightCircleLP_Resize, 51) RightCircleRP_Resize
            if (Code_EffD == 50 || Code_EffD == 51)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Unlike effects 14 and 15, the staged slide uses OffsetLoc.Y as its vertical
                // position; the column squeeze after it is the same.
                if (Code_EffD == 50) g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.Y, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 51) g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.Y, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                for (int i = 0; i < CadrDisp.Width; i++)
                    gr.DrawImage(b_tmp, new Rectangle(i, LPD[i].Y, 1, CadrDisp.Height - LPD[i].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            //52)BottomCircleUP_Resize, 53)BottomCircleDP_Resize
            if (Code_EffD == 52 || Code_EffD == 53)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                if (Code_EffD == 52) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 53) g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // Same staging and row squeeze as effects 16 and 17.
                for (int i = 0; i < CadrDisp.Height; i++)
                    gr.DrawImage(b_tmp, new Rectangle(LPD[i].Y, i, CadrDisp.Width - LPD[i].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
            }

            //54)RightCircleLPRP
            if (Code_EffD == 54)
            {
                // The frame is split at CadrDisp.Width / 2. The left half of bm_TXT slides in from
                // the left and the right half from the right, and they meet when f * Gam_D equals
                // half the width. For width 640 and Gam_D = 8, both halves are in place at frame
                // 40, the left at x = 0 and the right at x = 320. Later frames carry them past
                // each other. The source rectangles are measured with CadrDisp's size, not
                // bm_TXT's.
                gr.DrawImage(
                        bm_TXT,
                        new Rectangle(-CadrDisp.Width / 2 + f * Gam_D, 0, CadrDisp.Width / 2, CadrDisp.Height),
                        new Rectangle(0, 0, CadrDisp.Width / 2, CadrDisp.Height),
                        GraphicsUnit.Pixel);
                // The right half is drawn second, so it covers the left half wherever they
                // overlap.
                gr.DrawImage(
                        bm_TXT,
                        new Rectangle(CadrDisp.Width - f * Gam_D, 0, CadrDisp.Width / 2, CadrDisp.Height),
                        new Rectangle(CadrDisp.Width / 2, 0, CadrDisp.Width / 2, CadrDisp.Height),
                        GraphicsUnit.Pixel);
            }

            //55)Dissolve_Lz
            if (Code_EffD == 55)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(
                                bm_TXT,
                                    new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
                                    new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // The staged canvas, LPD and a direction string are passed to F_Fead_WH, and
                // whatever it leaves in b_tmp is then copied to the frame. "Width" goes with the
                // horizontal slides of effects 55 and 56, and "Height" with the vertical slides of
                // 57 and 58.
                F_Fead_WH(b_tmp, LPD, "Width");
                // The copy uses bm_TXT's size at the origin, so only the part of b_tmp within that
                // width and height reaches the frame.
                gr.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            }
            //56)Dissolve_Rz
            if (Code_EffD == 56)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(
                            bm_TXT,
                                new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height),
                                new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Same handling as effect 55, with the slide entering from the right.
                F_Fead_WH(b_tmp, LPD, "Width");
                gr.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            }
            //57)Dissolve_Uz
            if (Code_EffD == 57)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(
                            bm_TXT,
                                new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height),
                                new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Vertical variant: the slide enters from above and the string passed is "Height".
                F_Fead_WH(b_tmp, LPD, "Height");
                gr.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            }
            //58)Dissolve_Dz
            if (Code_EffD == 58)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                g_tmp.DrawImage(
                            bm_TXT,
                                new Rectangle(OffsetLoc.X, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height),
                                new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                // Same as effect 57, with the slide entering from below.
                F_Fead_WH(b_tmp, LPD, "Height");
                gr.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            }

            //59)RightSCurv, 60)LeftSCurv
            if (Code_EffD == 59 || Code_EffD == 60)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // This pair's directions are the reverse of most others: 59 enters from the right
                // and 60 from the left.
                if (Code_EffD == 59)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 60)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // F_Curve1 gets the staged canvas, and the next step reads the result back from
                // b_tmp.
                F_Curve1(b_tmp);
                gr.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            }
            

            //61)an_Vert
            if (Code_EffD == 61)
            {
                // The value passed after CadrDisp is f * Gam_D - 90. It is -90 on frame 0, rises
                // by Gam_D each frame and reaches 0 when f * Gam_D = 90, for example at frame 30
                // with Gam_D = 3. The returned bitmap is copied over the whole frame.
                gr.DrawImage(QP_Rotat.Vertical(bm_TXT, CadrDisp, f * Gam_D - 90, 8, "CW"), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }
            //62)an_Horiz
            if (Code_EffD == 62)
            {
                // Same call pattern as effect 61, through QP_Rotat.Horizontal.
                gr.DrawImage(QP_Rotat.Horizontal(bm_TXT, CadrDisp, f * Gam_D - 90, 8, "CW"), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), new Rectangle(0, 0, CadrDisp.Width, CadrDisp.Height), GraphicsUnit.Pixel);
            }

            // 63) RightCircleLP_VrYA,
            if (Code_EffD == 63)
            {
                // The picture is split at half its height. The top half slides in from the left at
                // OffsetLoc.X, and it reaches x = 0 when f * Gam_D equals bm_TXT.Width.
                gr.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height / 2), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height / 2), GraphicsUnit.Pixel);
                // The bottom half slides in from the right, half a picture height lower, and
                // reaches x = 0 when f * Gam_D equals CadrDisp.Width. Both rectangles have the
                // same size, so it is drawn at 1:1 scale.
                gr.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X + bm_TXT.Height / 2, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, bm_TXT.Height / 2, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            }

            // 64) UpCircleLP_VrXA,
            if (Code_EffD == 64)
            {
                // Column form of effect 63: the left half of the picture slides down from above.
                gr.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X, f * Gam_D - bm_TXT.Height, bm_TXT.Width / 2, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width / 2, bm_TXT.Height), GraphicsUnit.Pixel);
                // The right half slides up from below and is offset half a picture width to the
                // right.
                gr.DrawImage(bm_TXT, new Rectangle(OffsetLoc.X + bm_TXT.Width / 2, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height), new Rectangle(bm_TXT.Width / 2, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            }

            //65)RightCircleLP_Curve_2, 66) RightCircleRP_Curve_2
            if (Code_EffD == 65 || Code_EffD == 66)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // Effects 65 to 70 advance by Gam_D + 1 per frame, one pixel a frame faster than
                // the others; with Gam_D = 7, a 640 wide frame is crossed in 80 frames. Effect 65
                // enters from the right and 66 from the left.
                if (Code_EffD == 65)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * (Gam_D + 1), OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 66)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(f * (Gam_D + 1) - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // Set after the slide has been drawn, so that draw is unaffected; it applies only
                // to later drawing through g_tmp.
                g_tmp.SmoothingMode = SmoothingMode.AntiAlias;
                // F_Curve2 works on b_tmp, and the frame copies b_tmp back next.
                F_Curve2(b_tmp);
                gr.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            }

            //67)RightCircleLP_Curve_3, 68) RightCircleRP_Curve_3
            if (Code_EffD == 67 || Code_EffD == 68)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                if (Code_EffD == 67)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * (Gam_D + 1), OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 68)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(f * (Gam_D + 1) - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                g_tmp.SmoothingMode = SmoothingMode.AntiAlias;
                // Same sequence as effects 65 and 66, with F_Half_Curve1 applied to the staged
                // canvas.
                F_Half_Curve1(b_tmp);
                gr.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            }

            //69)RightCircleLP_Curve_4, 70) RightCircleRP_Curve_4
            if (Code_EffD == 69 || Code_EffD == 70)
            {
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                if (Code_EffD == 69)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * (Gam_D + 1), OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 70)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(f * (Gam_D + 1) - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                g_tmp.SmoothingMode = SmoothingMode.AntiAlias;
                // Same sequence again, with F_Half_Curve2.
                F_Half_Curve2(b_tmp);
                gr.DrawImage(b_tmp, new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
            }

            //71)RightCircleLP_Curve_1, 72) RightCircleRP_Curve_1
            if (Code_EffD == 71 || Code_EffD == 72)
            {
                // The staging canvas is made π/2 times wider than the frame and truncated: a width
                // of 640 gives 1005. The resampling below reads source columns from this wider
                // canvas.
                int width = (int)(CadrDisp.Width * Math.PI / 2);
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(width, CadrDisp.Height);
                g_tmp = Graphics.FromImage(b_tmp);
                // result is a frame-sized intermediate with its own Graphics Gr. Both are local
                // and are disposed at the end of the block, unlike b_tmp and g_tmp.
                Bitmap result = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                Graphics Gr = Graphics.FromImage(result);
                // The slides use the usual formulas against CadrDisp.Width, not against the wider
                // canvas.
                if (Code_EffD == 71)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(f * Gam_D - bm_TXT.Width, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);                    
                if (Code_EffD == 72)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(CadrDisp.Width - f * Gam_D, OffsetLoc.X, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // The first pass resamples: column i of result takes column LPD[i].Y of b_tmp, so
                // here LPD holds source column numbers rather than offsets. One column is copied
                // per LPD entry, and entries past CadrDisp.Width fall outside result.
                for (int i = 0; i < LPD.Length; i++)
                    Gr.DrawImage(b_tmp, new Rectangle(i, 0, 1, CadrDisp.Height), new Rectangle(LPD[i].Y, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);

                // The second pass stretches each column of result by LPB[i].Y, as effects 34 and
                // 35 do with LPD, so LPB needs at least CadrDisp.Width entries.
                for (int i = 0; i < CadrDisp.Width; i++)
                    gr.DrawImage(result, new Rectangle(i, -LPB[i].Y, 1, CadrDisp.Height + LPB[i].Y * 2), new Rectangle(i, 0, 1, CadrDisp.Height), GraphicsUnit.Pixel);
                // Gr is released before result, the bitmap it draws into.
                Gr.Dispose();
                result.Dispose();
            }

            //73)RightCircleLP_Curve_1, 74) RightCircleRP_Curve_1
            if (Code_EffD == 73 || Code_EffD == 74)
            {
                // Vertical counterpart of effects 71 and 72: the canvas is π/2 times taller, so a
                // height of 480 gives 753.
                int height = (int)(CadrDisp.Height * Math.PI / 2);
                g_tmp?.Dispose(); b_tmp.Dispose();
                b_tmp = new Bitmap(CadrDisp.Width, height);
                g_tmp = Graphics.FromImage(b_tmp);
                Bitmap result = new Bitmap(CadrDisp.Width, CadrDisp.Height);
                Graphics Gr = Graphics.FromImage(result);
                // Effects 73 and 74 use OffsetLoc.Y as the left edge; 73 slides in from above and
                // 74 from below.
                if (Code_EffD == 73)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y, f * Gam_D - bm_TXT.Height, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);
                if (Code_EffD == 74)
                    g_tmp.DrawImage(bm_TXT, new Rectangle(OffsetLoc.Y, CadrDisp.Height - f * Gam_D, bm_TXT.Width, bm_TXT.Height), new Rectangle(0, 0, bm_TXT.Width, bm_TXT.Height), GraphicsUnit.Pixel);

                // Row i of result takes row LPD[i].Y of the tall canvas, so LPD again holds source
                // positions.
                for (int i = 0; i < LPD.Length; i++)
                    Gr.DrawImage(b_tmp, new Rectangle(0, i, CadrDisp.Width, 1), new Rectangle(0, LPD[i].Y, CadrDisp.Width, 1), GraphicsUnit.Pixel);

                // Each row of result is stretched sideways by LPB[i].Y, so LPB needs at least
                // CadrDisp.Height entries here.
                for (int i = 0; i < CadrDisp.Height; i++)
                    gr.DrawImage(result, new Rectangle(-LPB[i].Y, i, CadrDisp.Width + LPB[i].Y * 2, 1), new Rectangle(0, i, CadrDisp.Width, 1), GraphicsUnit.Pixel);
                Gr.Dispose();
                result.Dispose();
            }
            // Disposed before bm leaves the method; all drawing into bm through it is finished by
            // now.
            gr.Dispose();
            // In flat mode the frame is returned unchanged. Any other Mode_3D value is passed to
            // bmp_3D along with the frame and CadrDisp, and its result is returned instead.
            if (Mode_3D == (int)STEREOTYPE.Flat )
                return bm;
            else
                return bmp_3D(bm, CadrDisp, Mode_3D);
        }
        #endregion
    }
}
