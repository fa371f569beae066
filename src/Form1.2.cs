/*
 * Manages the list of items in the current row of the MOV array. It deletes, moves up, moves down
 * and opens an editor for the item selected by M_Indx in row P_Indx. Items sit in consecutive
 * slots of the row. Delete, up and down move item data between slots by copying each field in
 * turn, so each slot keeps its own Mo object; the only exception is the last slot after a
 * deletion, which gets a new Mo. After each change M_Indx is adjusted to follow the item, and then
 * vScrollBar1_Enshore_Visable, Tree, Update_Tab1(1), Update_Rect and Update_pictureBox2 refresh
 * the views. Deletion also calls Update_Prog_FramMax and Play. Deletion shows any exception in a
 * message box, while moving and editing drop exceptions silently.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using System.Media;
using WMPLib;


namespace QP_V4
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Removes the selected item of row P_Indx after a Yes/No confirmation. It deletes the file
        /// at the item's dir path, closes the gap by shifting later slots down one, clears the last
        /// slot, steps the selection back, refreshes the views and calls Play for the row. Nothing
        /// happens when M_Indx is -1 or the answer is No.
        /// </summary>
        private void MOV_Delete()
        {
            #region
            // Any exception ends the method and its message is shown below. File.Delete runs
            // before any slot is touched, so if deleting the file throws, MOV, M_Indx and the
            // views are left as they were.
            try
            {
                // An M_Indx of -1 means no item is selected, so there is nothing to delete.
                if (M_Indx > -1)
                {
                    DialogResult dlg = MessageBox.Show("آیا فایل حذف شود؟", "حذف", MessageBoxButtons.YesNo);
                    if (dlg == DialogResult.Yes)
                    {
                        // The file is removed using the dir of the item still in slot M_Indx,
                        // before the shift overwrites that slot.
                        File.Delete(MOV[P_Indx, M_Indx].dir);
                        // Shifts slot m+1 into slot m for m from M_Indx up to Fixa-2. For example,
                        // with Fixa = 5 and M_Indx = 2, slot 3 is copied into 2 and slot 4 into 3,
                        // and slot 4 is then emptied.
                        for (int m = M_Indx; m < Fixa - 1; m++)
                        {
                            // Fields are copied one at a time, so the Mo object in each slot stays
                            // where it is and only its contents move. A field added to Mo has to
                            // be added to this list, and to the swaps in MOV_UP and MOV_DOWN.
                            // Otherwise it stays with the slot instead of moving with its item.
                            MOV[P_Indx, m].BaseDir = MOV[P_Indx, m + 1].BaseDir;
                            // CadrDisp and CadrSource are Rectangle values, so assigning them
                            // copies them. The string fields can be shared between slots because
                            // strings cannot be changed in place.
                            MOV[P_Indx, m].CadrDisp = MOV[P_Indx, m + 1].CadrDisp;
                            MOV[P_Indx, m].CadrSource = MOV[P_Indx, m + 1].CadrSource;
                            MOV[P_Indx, m].dir = MOV[P_Indx, m + 1].dir;
                            MOV[P_Indx, m].lenth = MOV[P_Indx, m + 1].lenth;
                            MOV[P_Indx, m].lenth_real = MOV[P_Indx, m + 1].lenth_real;
                            MOV[P_Indx, m].Mode = MOV[P_Indx, m + 1].Mode;
                            MOV[P_Indx, m].Name = MOV[P_Indx, m + 1].Name;
                            MOV[P_Indx, m].OffsetText = MOV[P_Indx, m + 1].OffsetText;
                            MOV[P_Indx, m].stop = MOV[P_Indx, m + 1].stop;
                            MOV[P_Indx, m].strat = MOV[P_Indx, m + 1].strat;
                            MOV[P_Indx, m].T_3D_Static = MOV[P_Indx, m + 1].T_3D_Static;
                            MOV[P_Indx, m].T_Code_EffA = MOV[P_Indx, m + 1].T_Code_EffA;
                            MOV[P_Indx, m].T_Code_EffB = MOV[P_Indx, m + 1].T_Code_EffB;
                            MOV[P_Indx, m].T_Code_EffC = MOV[P_Indx, m + 1].T_Code_EffC;
                            MOV[P_Indx, m].T_Code_EffD = MOV[P_Indx, m + 1].T_Code_EffD;
                            MOV[P_Indx, m].Text_Color = MOV[P_Indx, m + 1].Text_Color;
                            MOV[P_Indx, m].T_Font_Index = MOV[P_Indx, m + 1].T_Font_Index;
                            MOV[P_Indx, m].T_Font_Style = MOV[P_Indx, m + 1].T_Font_Style;
                            MOV[P_Indx, m].T_Gam_A = MOV[P_Indx, m + 1].T_Gam_A;
                            MOV[P_Indx, m].T_Gam_B = MOV[P_Indx, m + 1].T_Gam_B;
                            MOV[P_Indx, m].T_Gam_C = MOV[P_Indx, m + 1].T_Gam_C;
                            MOV[P_Indx, m].T_Gam_D = MOV[P_Indx, m + 1].T_Gam_D;
                            MOV[P_Indx, m].T_Mode_Effect = MOV[P_Indx, m + 1].T_Mode_Effect;
                            MOV[P_Indx, m].T_Repeat_B = MOV[P_Indx, m + 1].T_Repeat_B;
                            MOV[P_Indx, m].T_Size_Font_Index = MOV[P_Indx, m + 1].T_Size_Font_Index;
                            MOV[P_Indx, m].T_Text = MOV[P_Indx, m + 1].T_Text;
                            MOV[P_Indx, m].T_Text_H = MOV[P_Indx, m + 1].T_Text_H;
                            MOV[P_Indx, m].T_Text_Skirt = MOV[P_Indx, m + 1].T_Text_Skirt;
                            MOV[P_Indx, m].T_Text_W = MOV[P_Indx, m + 1].T_Text_W;
                            MOV[P_Indx, m].T_Stop_AB = MOV[P_Indx, m + 1].T_Stop_AB;
                            MOV[P_Indx, m].T_LeftRight = MOV[P_Indx, m + 1].T_LeftRight;
                            MOV[P_Indx, m].T_Stop_BC = MOV[P_Indx, m + 1].T_Stop_BC;
                            MOV[P_Indx, m].T_AntiAlias = MOV[P_Indx, m + 1].T_AntiAlias;
                            MOV[P_Indx, m].SlowSpeed = MOV[P_Indx, m + 1].SlowSpeed;
                            MOV[P_Indx, m].T_3D_Dynamic = MOV[P_Indx, m + 1].T_3D_Dynamic;
                            MOV[P_Indx, m].Film_Text = MOV[P_Indx, m + 1].Film_Text;
                            MOV[P_Indx, m].Film_Text_Mono = MOV[P_Indx, m + 1].Film_Text_Mono;
                            MOV[P_Indx, m].FilmText_CadrDisp = MOV[P_Indx, m + 1].FilmText_CadrDisp;
                            MOV[P_Indx, m].Film_Text_trackbar_ = MOV[P_Indx, m + 1].Film_Text_trackbar_;
                            MOV[P_Indx, m].T_Angel = MOV[P_Indx, m + 1].T_Angel;
                            MOV[P_Indx, m].T_Angel_Offset = MOV[P_Indx, m + 1].T_Angel_Offset;
                        }
                        // After the shift, slot Fixa-2 and slot Fixa-1 hold the same data, so the
                        // last slot is replaced with a new Mo. If the deleted item was in the last
                        // slot, the loop above does not run (m starts at Fixa-1, which is not
                        // below Fixa-1), and this line alone clears it.
                        MOV[P_Indx, Fixa - 1] = new Mo();
                        // The selection moves to the slot just before the deleted one. For
                        // example, deleting slot 3 selects slot 2, and deleting slot 0 leaves
                        // M_Indx at -1, so nothing is selected.
                        M_Indx--;
                        // Update_Rect receives the new M_Indx, so the refreshes come after both
                        // the shift and the index change.
                        vScrollBar1_Enshore_Visable();
                        Update_Rect(P_Indx, M_Indx);
                        Update_Tab1(1);
                        Tree();
                        Update_pictureBox2();
                        // Update_Prog_FramMax runs before the scan below, which reads
                        // Prj.Prog_FramMax.
                        Update_Prog_FramMax();
                        // Finds the first of the first Fixa entries of Prj.Prog_FramMax that is
                        // above zero. cnt is declared outside the loop so its final value can be
                        // tested afterwards. For example, with Fixa = 4 and entries 0, 0, 7, 0 the
                        // loop breaks with cnt = 2, and with all four at zero it ends with cnt =
                        // 4.
                        int cnt = 0;
                        for (cnt = 0; cnt < Fixa; cnt++)
                        {
                            if (Prj.Prog_FramMax[cnt] > 0)
                            {
                                break;
                            }
                        }
                        // cnt equal to Fixa means no entry was positive. In that case pictureBox1
                        // gets a black image of its own size instead of keeping its current image.
                        if (cnt == Fixa)
                        {
                            Bitmap bmp = new Bitmap(pictureBox1.Width, pictureBox1.Height);
                            // The Graphics is needed only to fill the bitmap. It is disposed
                            // before the bitmap is handed to the picture box, which keeps the
                            // bitmap.
                            Graphics gr = Graphics.FromImage(bmp);
                            gr.Clear(Color.Black);
                            gr.Dispose();
                            this.pictureBox1.Image = bmp;
                        }
                        // Play is called with 0 and the row index after every confirmed deletion,
                        // whether or not any entry was positive.
                        Play(0, P_Indx);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception's message text is shown, and the method then returns
                // normally.
                MessageBox.Show(ex.Message);
            }
            #endregion
        }

        /// <summary>
        /// Up button: moves the selected item one place earlier.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            MOV_UP();
        }
        /// <summary>
        /// Swaps the selected item of row P_Indx with the one before it, then decrements M_Indx so
        /// the selection stays on the moved item. For example, with M_Indx = 3 the contents of
        /// slots 2 and 3 trade places and M_Indx becomes 2.
        /// </summary>
        private void MOV_UP()
        {
            // Any exception ends the method silently through the empty catch below.
            try
            {
                // Slot 0 has no earlier neighbour and -1 means no selection, so only M_Indx above
                // 0 can move up.
                if (M_Indx > 0)
                {
                    #region 
                    // The swap takes three passes. Every field of the selected slot is saved into
                    // locals, the previous slot's fields are copied over it, and then the locals
                    // are written into the previous slot. Copying without saving first would lose
                    // the selected item's values. Rectangle and Point are value types and strings
                    // cannot be changed, so the locals are independent copies.
                    string dir = MOV[P_Indx, M_Indx].dir;
                    string BaseDir = MOV[P_Indx, M_Indx].BaseDir;
                    Rectangle CadrDisp = MOV[P_Indx, M_Indx].CadrDisp;
                    Rectangle CadrSource = MOV[P_Indx, M_Indx].CadrSource;
                    Int32 lenth = MOV[P_Indx, M_Indx].lenth;
                    Int32 lenth_real = MOV[P_Indx, M_Indx].lenth_real;
                    string Mode = MOV[P_Indx, M_Indx].Mode;
                    string Name = MOV[P_Indx, M_Indx].Name;
                    int stop = MOV[P_Indx, M_Indx].stop;
                    int strat = MOV[P_Indx, M_Indx].strat;
                    int T_3D_Static = MOV[P_Indx, M_Indx].T_3D_Static;
                    int T_Code_EffA = MOV[P_Indx, M_Indx].T_Code_EffA;
                    int T_Code_EffB = MOV[P_Indx, M_Indx].T_Code_EffB;
                    int T_Code_EffC = MOV[P_Indx, M_Indx].T_Code_EffC;
                    int T_Code_EffD = MOV[P_Indx, M_Indx].T_Code_EffD;
                    int Text_Color = MOV[P_Indx, M_Indx].Text_Color;
                    int T_Font_Index = MOV[P_Indx, M_Indx].T_Font_Index;
                    int T_Font_Style = MOV[P_Indx, M_Indx].T_Font_Style;
                    int T_Gam_A = MOV[P_Indx, M_Indx].T_Gam_A;
                    int T_Gam_B = MOV[P_Indx, M_Indx].T_Gam_B;
                    int T_Gam_C = MOV[P_Indx, M_Indx].T_Gam_C;
                    int T_Gam_D = MOV[P_Indx, M_Indx].T_Gam_D;
                    int T_Mode_Effect = MOV[P_Indx, M_Indx].T_Mode_Effect;
                    int T_Repeat_B = MOV[P_Indx, M_Indx].T_Repeat_B;
                    int T_Size_Font_Index = MOV[P_Indx, M_Indx].T_Size_Font_Index;
                    string T_Text = MOV[P_Indx, M_Indx].T_Text;
                    int Film_Text_trackbar_ = MOV[P_Indx, M_Indx].Film_Text_trackbar_;
                    int T_Text_H = MOV[P_Indx, M_Indx].T_Text_H;
                    int T_Text_Skirt = MOV[P_Indx, M_Indx].T_Text_Skirt;
                    int T_Text_W = MOV[P_Indx, M_Indx].T_Text_W;
                    int T_Stop_AB = MOV[P_Indx, M_Indx].T_Stop_AB;
                    int T_LeftRight = MOV[P_Indx, M_Indx].T_LeftRight;
                    int T_Stop_BC = MOV[P_Indx, M_Indx].T_Stop_BC;
                    int T_AntiAlias = MOV[P_Indx, M_Indx].T_AntiAlias;
                    int SlowSpeed = MOV[P_Indx, M_Indx].SlowSpeed;
                    int T_3D_Dynamic = MOV[P_Indx, M_Indx].T_3D_Dynamic;
                    int Film_Text = MOV[P_Indx, M_Indx].Film_Text;
                    int Film_Text_Mono = MOV[P_Indx, M_Indx].Film_Text_Mono;
                    Rectangle FilmText_CadrDisp = MOV[P_Indx, M_Indx].FilmText_CadrDisp;
                    int T_Angel = MOV[P_Indx, M_Indx].T_Angel;
                    int T_Angel_Offset = MOV[P_Indx, M_Indx].T_Angel_Offset;
                    Point OffsetText = MOV[P_Indx, M_Indx].OffsetText;

                    // Second pass: copies the previous slot's fields into the selected slot.
                    MOV[P_Indx, M_Indx].OffsetText = MOV[P_Indx, M_Indx - 1].OffsetText;
                    MOV[P_Indx, M_Indx].dir = MOV[P_Indx, M_Indx - 1].dir;
                    MOV[P_Indx, M_Indx].BaseDir = MOV[P_Indx, M_Indx - 1].BaseDir;
                    MOV[P_Indx, M_Indx].CadrDisp = MOV[P_Indx, M_Indx - 1].CadrDisp;
                    MOV[P_Indx, M_Indx].CadrSource = MOV[P_Indx, M_Indx - 1].CadrSource;
                    MOV[P_Indx, M_Indx].lenth = MOV[P_Indx, M_Indx - 1].lenth;
                    MOV[P_Indx, M_Indx].lenth_real = MOV[P_Indx, M_Indx - 1].lenth_real;
                    MOV[P_Indx, M_Indx].Mode = MOV[P_Indx, M_Indx - 1].Mode;
                    MOV[P_Indx, M_Indx].Name = MOV[P_Indx, M_Indx - 1].Name;
                    MOV[P_Indx, M_Indx].stop = MOV[P_Indx, M_Indx - 1].stop;
                    MOV[P_Indx, M_Indx].strat = MOV[P_Indx, M_Indx - 1].strat;
                    MOV[P_Indx, M_Indx].T_3D_Static = MOV[P_Indx, M_Indx - 1].T_3D_Static;
                    MOV[P_Indx, M_Indx].T_Code_EffA = MOV[P_Indx, M_Indx - 1].T_Code_EffA;
                    MOV[P_Indx, M_Indx].T_Code_EffB = MOV[P_Indx, M_Indx - 1].T_Code_EffB;
                    MOV[P_Indx, M_Indx].T_Code_EffC = MOV[P_Indx, M_Indx - 1].T_Code_EffC;
                    MOV[P_Indx, M_Indx].T_Code_EffD = MOV[P_Indx, M_Indx - 1].T_Code_EffD;
                    MOV[P_Indx, M_Indx].Text_Color = MOV[P_Indx, M_Indx - 1].Text_Color;
                    MOV[P_Indx, M_Indx].T_Font_Index = MOV[P_Indx, M_Indx - 1].T_Font_Index;
                    MOV[P_Indx, M_Indx].T_Font_Style = MOV[P_Indx, M_Indx - 1].T_Font_Style;
                    MOV[P_Indx, M_Indx].T_Gam_A = MOV[P_Indx, M_Indx - 1].T_Gam_A;
                    MOV[P_Indx, M_Indx].T_Gam_B = MOV[P_Indx, M_Indx - 1].T_Gam_B;
                    MOV[P_Indx, M_Indx].T_Gam_C = MOV[P_Indx, M_Indx - 1].T_Gam_C;
                    MOV[P_Indx, M_Indx].T_Gam_D = MOV[P_Indx, M_Indx - 1].T_Gam_D;
                    MOV[P_Indx, M_Indx].T_Mode_Effect = MOV[P_Indx, M_Indx - 1].T_Mode_Effect;
                    MOV[P_Indx, M_Indx].T_Repeat_B = MOV[P_Indx, M_Indx - 1].T_Repeat_B;
                    MOV[P_Indx, M_Indx].T_Size_Font_Index = MOV[P_Indx, M_Indx - 1].T_Size_Font_Index;
                    MOV[P_Indx, M_Indx].T_Text = MOV[P_Indx, M_Indx - 1].T_Text;
                    MOV[P_Indx, M_Indx].Film_Text_trackbar_ = MOV[P_Indx, M_Indx - 1].Film_Text_trackbar_;
                    MOV[P_Indx, M_Indx].T_Text_H = MOV[P_Indx, M_Indx - 1].T_Text_H;
                    MOV[P_Indx, M_Indx].T_Text_Skirt = MOV[P_Indx, M_Indx - 1].T_Text_Skirt;
                    MOV[P_Indx, M_Indx].T_Text_W = MOV[P_Indx, M_Indx - 1].T_Text_W;
                    MOV[P_Indx, M_Indx].T_Stop_AB = MOV[P_Indx, M_Indx - 1].T_Stop_AB;
                    MOV[P_Indx, M_Indx].T_LeftRight = MOV[P_Indx, M_Indx - 1].T_LeftRight;
                    MOV[P_Indx, M_Indx].T_Stop_BC = MOV[P_Indx, M_Indx - 1].T_Stop_BC;
                    MOV[P_Indx, M_Indx].T_AntiAlias = MOV[P_Indx, M_Indx - 1].T_AntiAlias;
                    MOV[P_Indx, M_Indx].SlowSpeed = MOV[P_Indx, M_Indx - 1].SlowSpeed;
                    MOV[P_Indx, M_Indx].T_3D_Dynamic = MOV[P_Indx, M_Indx - 1].T_3D_Dynamic;
                    MOV[P_Indx, M_Indx].Film_Text = MOV[P_Indx, M_Indx - 1].Film_Text;
                    MOV[P_Indx, M_Indx].Film_Text_Mono = MOV[P_Indx, M_Indx - 1].Film_Text_Mono;
                    MOV[P_Indx, M_Indx].FilmText_CadrDisp = MOV[P_Indx, M_Indx - 1].FilmText_CadrDisp;
                    MOV[P_Indx, M_Indx].T_Angel = MOV[P_Indx, M_Indx - 1].T_Angel;
                    MOV[P_Indx, M_Indx].T_Angel_Offset = MOV[P_Indx, M_Indx - 1].T_Angel_Offset;

                    // Third pass: writes the saved values into the previous slot. The field list
                    // has to match the two passes above, as well as the lists in MOV_DOWN and
                    // MOV_Delete.
                    MOV[P_Indx, M_Indx - 1].OffsetText = OffsetText;
                    MOV[P_Indx, M_Indx - 1].dir = dir;
                    MOV[P_Indx, M_Indx - 1].BaseDir = BaseDir;
                    MOV[P_Indx, M_Indx - 1].CadrDisp = CadrDisp;
                    MOV[P_Indx, M_Indx - 1].CadrSource = CadrSource;
                    MOV[P_Indx, M_Indx - 1].lenth = lenth;
                    MOV[P_Indx, M_Indx - 1].lenth_real = lenth_real;
                    MOV[P_Indx, M_Indx - 1].Mode = Mode;
                    MOV[P_Indx, M_Indx - 1].Name = Name;
                    MOV[P_Indx, M_Indx - 1].stop = stop;
                    MOV[P_Indx, M_Indx - 1].strat = strat;
                    MOV[P_Indx, M_Indx - 1].T_3D_Static = T_3D_Static;
                    MOV[P_Indx, M_Indx - 1].T_Code_EffA = T_Code_EffA;
                    MOV[P_Indx, M_Indx - 1].T_Code_EffB = T_Code_EffB;
                    MOV[P_Indx, M_Indx - 1].T_Code_EffC = T_Code_EffC;
                    MOV[P_Indx, M_Indx - 1].T_Code_EffD = T_Code_EffD;
                    MOV[P_Indx, M_Indx - 1].Text_Color = Text_Color;
                    MOV[P_Indx, M_Indx - 1].T_Font_Index = T_Font_Index;
                    MOV[P_Indx, M_Indx - 1].T_Font_Style = T_Font_Style;
                    MOV[P_Indx, M_Indx - 1].T_Gam_A = T_Gam_A;
                    MOV[P_Indx, M_Indx - 1].T_Gam_B = T_Gam_B;
                    MOV[P_Indx, M_Indx - 1].T_Gam_C = T_Gam_C;
                    MOV[P_Indx, M_Indx - 1].T_Gam_D = T_Gam_D;
                    MOV[P_Indx, M_Indx - 1].T_Mode_Effect = T_Mode_Effect;
                    MOV[P_Indx, M_Indx - 1].T_Repeat_B = T_Repeat_B;
                    MOV[P_Indx, M_Indx - 1].T_Size_Font_Index = T_Size_Font_Index;
                    MOV[P_Indx, M_Indx - 1].T_Text = T_Text;
                    MOV[P_Indx, M_Indx - 1].Film_Text_trackbar_ = Film_Text_trackbar_;
                    MOV[P_Indx, M_Indx - 1].T_Text_H = T_Text_H;
                    MOV[P_Indx, M_Indx - 1].T_Text_Skirt = T_Text_Skirt;
                    MOV[P_Indx, M_Indx - 1].T_Text_W = T_Text_W;
                    MOV[P_Indx, M_Indx - 1].T_Stop_AB = T_Stop_AB;
                    MOV[P_Indx, M_Indx - 1].T_LeftRight = T_LeftRight;
                    MOV[P_Indx, M_Indx - 1].T_Stop_BC = T_Stop_BC;
                    MOV[P_Indx, M_Indx - 1].T_AntiAlias = T_AntiAlias;
                    MOV[P_Indx, M_Indx - 1].SlowSpeed = SlowSpeed;
                    MOV[P_Indx, M_Indx - 1].T_3D_Dynamic = T_3D_Dynamic;
                    MOV[P_Indx, M_Indx - 1].Film_Text = Film_Text;
                    MOV[P_Indx, M_Indx - 1].Film_Text_Mono = Film_Text_Mono;
                    MOV[P_Indx, M_Indx - 1].FilmText_CadrDisp = FilmText_CadrDisp;
                    MOV[P_Indx, M_Indx - 1].T_Angel = T_Angel;
                    MOV[P_Indx, M_Indx - 1].T_Angel_Offset = T_Angel_Offset;

                    // Keeps the selection on the item in its new, earlier slot.
                    M_Indx--;

                    // Same refreshes as after a deletion, but without Update_Prog_FramMax or Play,
                    // and here Tree runs before Update_Tab1 and Update_Rect.
                    vScrollBar1_Enshore_Visable();
                    Tree();
                    Update_Tab1(1);
                    Update_Rect(P_Indx, M_Indx);
                    Update_pictureBox2();
                    #endregion
                }
            }
            catch { }
        }

        /// <summary>
        /// Down button: moves the selected item one place later.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            MOV_DOWN();
        }
        /// <summary>
        /// Swaps the selected item with the next one in the same way as MOV_UP, then increments
        /// M_Indx so the selection follows it. For example, with M_Indx = 1 the contents of slots 1
        /// and 2 trade places and M_Indx becomes 2.
        /// </summary>
        private void MOV_DOWN()
        {
            // There is no explicit bounds check. If M_Indx + 1, or M_Indx itself, falls outside
            // the array, the indexing throws before any field is written. The empty catch then
            // leaves the slots and M_Indx unchanged.
            try
            {
                // The move happens only when the next slot holds an item, judged by its lenth_real
                // being above zero. The item in the last filled slot therefore stays where it is.
                if (MOV[P_Indx, M_Indx + 1].lenth_real > 0)
                {
                    #region
                    // Saves every field of the selected slot before it is overwritten, as in
                    // MOV_UP.
                    string BaseDir = MOV[P_Indx, M_Indx].BaseDir;
                    Rectangle CadrDisp = MOV[P_Indx, M_Indx].CadrDisp;
                    Rectangle CadrSource = MOV[P_Indx, M_Indx].CadrSource;
                    string dir = MOV[P_Indx, M_Indx].dir;
                    Int32 lenth = MOV[P_Indx, M_Indx].lenth;
                    Int32 lenth_real = MOV[P_Indx, M_Indx].lenth_real;
                    string Mode = MOV[P_Indx, M_Indx].Mode;
                    string Name = MOV[P_Indx, M_Indx].Name;
                    Point OffsetText = MOV[P_Indx, M_Indx].OffsetText;
                    int stop = MOV[P_Indx, M_Indx].stop;
                    int strat = MOV[P_Indx, M_Indx].strat;
                    int T_3D_Static = MOV[P_Indx, M_Indx].T_3D_Static;
                    int T_Code_EffA = MOV[P_Indx, M_Indx].T_Code_EffA;
                    int T_Code_EffB = MOV[P_Indx, M_Indx].T_Code_EffB;
                    int T_Code_EffC = MOV[P_Indx, M_Indx].T_Code_EffC;
                    int T_Code_EffD = MOV[P_Indx, M_Indx].T_Code_EffD;
                    int Text_Color = MOV[P_Indx, M_Indx].Text_Color;
                    int T_Font_Index = MOV[P_Indx, M_Indx].T_Font_Index;
                    int T_Font_Style = MOV[P_Indx, M_Indx].T_Font_Style;
                    int T_Gam_A = MOV[P_Indx, M_Indx].T_Gam_A;
                    int T_Gam_B = MOV[P_Indx, M_Indx].T_Gam_B;
                    int T_Gam_C = MOV[P_Indx, M_Indx].T_Gam_C;
                    int T_Gam_D = MOV[P_Indx, M_Indx].T_Gam_D;
                    int T_Mode_Effect = MOV[P_Indx, M_Indx].T_Mode_Effect;
                    int T_Repeat_B = MOV[P_Indx, M_Indx].T_Repeat_B;
                    int T_Size_Font_Index = MOV[P_Indx, M_Indx].T_Size_Font_Index;
                    string T_Text = MOV[P_Indx, M_Indx].T_Text;
                    int Film_Text_trackbar_ = MOV[P_Indx, M_Indx].Film_Text_trackbar_;
                    int T_Text_H = MOV[P_Indx, M_Indx].T_Text_H;
                    int T_Text_Skirt = MOV[P_Indx, M_Indx].T_Text_Skirt;
                    int T_Text_W = MOV[P_Indx, M_Indx].T_Text_W;
                    int T_Stop_AB = MOV[P_Indx, M_Indx].T_Stop_AB;
                    int T_LeftRight = MOV[P_Indx, M_Indx].T_LeftRight;
                    int T_Stop_BC = MOV[P_Indx, M_Indx].T_Stop_BC;
                    int T_AntiAlias = MOV[P_Indx, M_Indx].T_AntiAlias;
                    int SlowSpeed = MOV[P_Indx, M_Indx].SlowSpeed;
                    int T_3D_Dynamic = MOV[P_Indx, M_Indx].T_3D_Dynamic;
                    int Film_Text = MOV[P_Indx, M_Indx].Film_Text;
                    int Film_Text_Mono = MOV[P_Indx, M_Indx].Film_Text_Mono;
                    Rectangle FilmText_CadrDisp = MOV[P_Indx, M_Indx].FilmText_CadrDisp;
                    int T_Angel = MOV[P_Indx, M_Indx].T_Angel;
                    int T_Angel_Offset = MOV[P_Indx, M_Indx].T_Angel_Offset;

                    // Second pass: copies the next slot's fields into the selected slot.
                    MOV[P_Indx, M_Indx].BaseDir = MOV[P_Indx, M_Indx + 1].BaseDir;
                    MOV[P_Indx, M_Indx].CadrDisp = MOV[P_Indx, M_Indx + 1].CadrDisp;
                    MOV[P_Indx, M_Indx].CadrSource = MOV[P_Indx, M_Indx + 1].CadrSource;
                    MOV[P_Indx, M_Indx].dir = MOV[P_Indx, M_Indx + 1].dir;
                    MOV[P_Indx, M_Indx].lenth = MOV[P_Indx, M_Indx + 1].lenth;
                    MOV[P_Indx, M_Indx].lenth_real = MOV[P_Indx, M_Indx + 1].lenth_real;
                    MOV[P_Indx, M_Indx].Mode = MOV[P_Indx, M_Indx + 1].Mode;
                    MOV[P_Indx, M_Indx].Name = MOV[P_Indx, M_Indx + 1].Name;
                    MOV[P_Indx, M_Indx].OffsetText = MOV[P_Indx, M_Indx + 1].OffsetText;
                    MOV[P_Indx, M_Indx].stop = MOV[P_Indx, M_Indx + 1].stop;
                    MOV[P_Indx, M_Indx].strat = MOV[P_Indx, M_Indx + 1].strat;
                    MOV[P_Indx, M_Indx].T_3D_Static = MOV[P_Indx, M_Indx + 1].T_3D_Static;
                    MOV[P_Indx, M_Indx].T_Code_EffA = MOV[P_Indx, M_Indx + 1].T_Code_EffA;
                    MOV[P_Indx, M_Indx].T_Code_EffB = MOV[P_Indx, M_Indx + 1].T_Code_EffB;
                    MOV[P_Indx, M_Indx].T_Code_EffC = MOV[P_Indx, M_Indx + 1].T_Code_EffC;
                    MOV[P_Indx, M_Indx].T_Code_EffD = MOV[P_Indx, M_Indx + 1].T_Code_EffD;
                    MOV[P_Indx, M_Indx].Text_Color = MOV[P_Indx, M_Indx + 1].Text_Color;
                    MOV[P_Indx, M_Indx].T_Font_Index = MOV[P_Indx, M_Indx + 1].T_Font_Index;
                    MOV[P_Indx, M_Indx].T_Font_Style = MOV[P_Indx, M_Indx + 1].T_Font_Style;
                    MOV[P_Indx, M_Indx].T_Gam_A = MOV[P_Indx, M_Indx + 1].T_Gam_A;
                    MOV[P_Indx, M_Indx].T_Gam_B = MOV[P_Indx, M_Indx + 1].T_Gam_B;
                    MOV[P_Indx, M_Indx].T_Gam_C = MOV[P_Indx, M_Indx + 1].T_Gam_C;
                    MOV[P_Indx, M_Indx].T_Gam_D = MOV[P_Indx, M_Indx + 1].T_Gam_D;
                    MOV[P_Indx, M_Indx].T_Mode_Effect = MOV[P_Indx, M_Indx + 1].T_Mode_Effect;
                    MOV[P_Indx, M_Indx].T_Repeat_B = MOV[P_Indx, M_Indx + 1].T_Repeat_B;
                    MOV[P_Indx, M_Indx].T_Size_Font_Index = MOV[P_Indx, M_Indx + 1].T_Size_Font_Index;
                    MOV[P_Indx, M_Indx].T_Text = MOV[P_Indx, M_Indx + 1].T_Text;
                    MOV[P_Indx, M_Indx].Film_Text_trackbar_ = MOV[P_Indx, M_Indx + 1].Film_Text_trackbar_;
                    MOV[P_Indx, M_Indx].T_Text_H = MOV[P_Indx, M_Indx + 1].T_Text_H;
                    MOV[P_Indx, M_Indx].T_Text_Skirt = MOV[P_Indx, M_Indx + 1].T_Text_Skirt;
                    MOV[P_Indx, M_Indx].T_Text_W = MOV[P_Indx, M_Indx + 1].T_Text_W;
                    MOV[P_Indx, M_Indx].T_Stop_AB = MOV[P_Indx, M_Indx + 1].T_Stop_AB;
                    MOV[P_Indx, M_Indx].T_LeftRight = MOV[P_Indx, M_Indx + 1].T_LeftRight;
                    MOV[P_Indx, M_Indx].T_Stop_BC = MOV[P_Indx, M_Indx + 1].T_Stop_BC;
                    MOV[P_Indx, M_Indx].T_AntiAlias = MOV[P_Indx, M_Indx + 1].T_AntiAlias;
                    MOV[P_Indx, M_Indx].SlowSpeed = MOV[P_Indx, M_Indx + 1].SlowSpeed;
                    MOV[P_Indx, M_Indx].T_3D_Dynamic = MOV[P_Indx, M_Indx + 1].T_3D_Dynamic;
                    MOV[P_Indx, M_Indx].Film_Text = MOV[P_Indx, M_Indx + 1].Film_Text;
                    MOV[P_Indx, M_Indx].Film_Text_Mono = MOV[P_Indx, M_Indx + 1].Film_Text_Mono;
                    MOV[P_Indx, M_Indx].FilmText_CadrDisp = MOV[P_Indx, M_Indx + 1].FilmText_CadrDisp;
                    MOV[P_Indx, M_Indx].T_Angel = MOV[P_Indx, M_Indx + 1].T_Angel;
                    MOV[P_Indx, M_Indx].T_Angel_Offset = MOV[P_Indx, M_Indx + 1].T_Angel_Offset;


                    // Third pass: writes the saved values into the next slot. This list has to
                    // stay in step with the two passes above.
                    MOV[P_Indx, M_Indx + 1].BaseDir = BaseDir;
                    MOV[P_Indx, M_Indx + 1].CadrDisp = CadrDisp;
                    MOV[P_Indx, M_Indx + 1].CadrSource = CadrSource;
                    MOV[P_Indx, M_Indx + 1].dir = dir;
                    MOV[P_Indx, M_Indx + 1].lenth = lenth;
                    MOV[P_Indx, M_Indx + 1].lenth_real = lenth_real;
                    MOV[P_Indx, M_Indx + 1].Mode = Mode;
                    MOV[P_Indx, M_Indx + 1].Name = Name;
                    MOV[P_Indx, M_Indx + 1].OffsetText = OffsetText;
                    MOV[P_Indx, M_Indx + 1].stop = stop;
                    MOV[P_Indx, M_Indx + 1].strat = strat;
                    MOV[P_Indx, M_Indx + 1].T_3D_Static = T_3D_Static;
                    MOV[P_Indx, M_Indx + 1].T_Code_EffA = T_Code_EffA;
                    MOV[P_Indx, M_Indx + 1].T_Code_EffB = T_Code_EffB;
                    MOV[P_Indx, M_Indx + 1].T_Code_EffC = T_Code_EffC;
                    MOV[P_Indx, M_Indx + 1].T_Code_EffD = T_Code_EffD;
                    MOV[P_Indx, M_Indx + 1].Text_Color = Text_Color;
                    MOV[P_Indx, M_Indx + 1].T_Font_Index = T_Font_Index;
                    MOV[P_Indx, M_Indx + 1].T_Font_Style = T_Font_Style;
                    MOV[P_Indx, M_Indx + 1].T_Gam_A = T_Gam_A;
                    MOV[P_Indx, M_Indx + 1].T_Gam_B = T_Gam_B;
                    MOV[P_Indx, M_Indx + 1].T_Gam_C = T_Gam_C;
                    MOV[P_Indx, M_Indx + 1].T_Gam_D = T_Gam_D;
                    MOV[P_Indx, M_Indx + 1].T_Mode_Effect = T_Mode_Effect;
                    MOV[P_Indx, M_Indx + 1].T_Repeat_B = T_Repeat_B;
                    MOV[P_Indx, M_Indx + 1].T_Size_Font_Index = T_Size_Font_Index;
                    MOV[P_Indx, M_Indx + 1].T_Text = T_Text;
                    MOV[P_Indx, M_Indx + 1].Film_Text_trackbar_ = Film_Text_trackbar_;
                    MOV[P_Indx, M_Indx + 1].T_Text_H = T_Text_H;
                    MOV[P_Indx, M_Indx + 1].T_Text_Skirt = T_Text_Skirt;
                    MOV[P_Indx, M_Indx + 1].T_Text_W = T_Text_W;
                    MOV[P_Indx, M_Indx + 1].T_Stop_AB = T_Stop_AB;
                    MOV[P_Indx, M_Indx + 1].T_LeftRight = T_LeftRight;
                    MOV[P_Indx, M_Indx + 1].T_Stop_BC = T_Stop_BC;
                    MOV[P_Indx, M_Indx + 1].T_AntiAlias = T_AntiAlias;
                    MOV[P_Indx, M_Indx + 1].SlowSpeed = SlowSpeed;
                    MOV[P_Indx, M_Indx + 1].T_3D_Dynamic = T_3D_Dynamic;
                    MOV[P_Indx, M_Indx + 1].Film_Text = Film_Text;
                    MOV[P_Indx, M_Indx + 1].Film_Text_Mono = Film_Text_Mono;
                    MOV[P_Indx, M_Indx + 1].FilmText_CadrDisp = FilmText_CadrDisp;
                    MOV[P_Indx, M_Indx + 1].T_Angel = T_Angel;
                    MOV[P_Indx, M_Indx + 1].T_Angel_Offset = T_Angel_Offset;

                    // Keeps the selection on the item in its new, later slot.
                    M_Indx++;
                    // Same refresh sequence as MOV_UP.
                    vScrollBar1_Enshore_Visable();
                    Tree();
                    Update_Tab1(1);
                    Update_Rect(P_Indx, M_Indx);
                    Update_pictureBox2();
                    #endregion
                }
            }
            catch{ }
        }
        /// <summary>
        /// Edit button: opens the editor that matches the selected item's Mode.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            MOV_EDIT();
        }
        /// <summary>
        /// Stops timer1, then chooses an editor by the selected item's Mode. "T" goes to TXT_Edit,
        /// "B" to Border_Edit and "V" to Vector_Edit. Any other value, null included, goes to
        /// Film_Edit.
        /// </summary>
        private void MOV_EDIT()
        {
            // Exceptions from the indexing or from any of the editors are dropped by the empty
            // catch.
            try
            {
                // timer1 is stopped before Mode is read, so it stays stopped even if the indexing
                // throws, for example with M_Indx at -1. Nothing in this method starts it again.
                timer1.Stop();
                if (MOV[P_Indx, M_Indx].Mode == "T")
                {
                     // TXT_Edit gets no arguments, unlike the other three editors, which are
                     // passed P_Indx and M_Indx.
                     TXT_Edit();
                }
                
                // The four tests are separate ifs and each one re-reads Mode from the array. So
                // whether a later test matches depends on the Mode the item has after any earlier
                // editor returns.
                if (MOV[P_Indx, M_Indx].Mode != "T" && MOV[P_Indx, M_Indx].Mode != "B" && MOV[P_Indx, M_Indx].Mode != "V")
                {
                    Film_Edit(P_Indx, M_Indx);
                }
                
                // Reached after the film test above, which excludes "B" and "V" as well as "T".
                if (MOV[P_Indx, M_Indx].Mode == "B")
                {
                    Border_Edit(P_Indx, M_Indx);
                }
                
                if (MOV[P_Indx, M_Indx].Mode == "V")
                {
                    Vector_Edit(P_Indx, M_Indx);
                }     
            }
            catch { }
        }
    }
}
