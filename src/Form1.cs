/*
 * Draws the project tree and the memory estimate, and handles the menu, button and mouse actions
 * that add, reset or pick clips in the selected program. All of it works on shared form state: Prj
 * holds the project settings, and the MOV grid, indexed [program, slot] with both up to Fixa,
 * holds the clips. P_Indx and M_Indx are the selected program and slot. The add actions follow one
 * order. They stop timer1, save the selection, find the first slot whose Mode is null, run a modal
 * dialog and fill the slot. They then advance Prj.MoveIndex and call the refresh methods, or
 * restore the selection on cancel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using AxWMPLib;
using AxShockwaveFlashObjects;
namespace QP_V4
{
    public partial class Form1 : Form
    {
        #region Tree Refresh
        /// <summary>
        /// Redraws the whole tree into a fresh bitmap the size of pictureBox3 on every call, with
        /// one 20 px row per item, and then refreshes the memory label. The project row sits at the
        /// top, then an optional clock row, then each active program from vScrollBar2.Value onward
        /// with its clips indented under it. Rows that run past the bitmap height are clipped by
        /// GDI+.
        /// </summary>
        private void Tree()
        {
            Bitmap bm_property = new Bitmap(pictureBox3.Width, pictureBox3.Height);
            Graphics gr_property = Graphics.FromImage(bm_property);
            gr_property.Clear(Color.White);
            gr_property.DrawImage(imageList1.Images[0], new Point(10, 5));
            // A dash pattern of {1, 1} draws the connector lines dotted: one pen width on, one
            // off.
            float[] lnpattern = { 1.0F, 1.0F };
            Pen p = new Pen(Color.Black, 1.0F);
            p.DashPattern = lnpattern;
            gr_property.DrawLine(p, new Point(0, 15), new Point(15, 15));
            gr_property.DrawString("Project: " + Path.GetFileNameWithoutExtension(Prj.Dir_Save), new Font("tahoma", 8, FontStyle.Regular), Brushes.Black, new PointF(30, 5));
            int index = 0;
            // With Prj.Remote above 0, a clock row takes row 0, so every program row moves down by
            // one. For example, the first program's icon is drawn at y=45 instead of y=25.
            if (Prj.Remote > 0)
            {
                gr_property.DrawImage(imageList1.Images[10], new Point(30, index * 20 + 25));
                gr_property.DrawLine(p, new Point(18, index * 20 + 35), new Point(30, index * 20 + 35));
                // The vertical trunk runs from y=20 down to the middle of the current row. Each
                // new row redraws it longer, so the last one drawn spans every branch.
                gr_property.DrawLine(p, new Point(18, 20), new Point(18, index * 20 + 35));
                gr_property.DrawString("ساعت", new Font("tahoma", 8, FontStyle.Regular), Brushes.Black, new PointF(45, index * 20 + 25));
                index = 1;
            }
            // Programs below the scroll value are skipped entirely, together with their clips, so
            // scrolling moves whole program groups.
            for (int i = vScrollBar2.Value; i < Fixa; i++)
            {
                if (Prj.Prog_Active[i] == 1)
                {
                    gr_property.DrawImage(imageList1.Images[1], new Point(30, index * 20 + 25));
                    gr_property.DrawLine(p, new Point(18, index * 20 + 35), new Point(30, index * 20 + 35));
                    gr_property.DrawLine(p, new Point(18, 20), new Point(18, index * 20 + 35));
                    // The highlight is filled before DrawString so the text stays on top of it.
                    if (P_Indx == i)
                    {
                        gr_property.FillRectangle(Brushes.LightBlue, new Rectangle(45, index * 20 + 25, 50, 18));
                    }
                    gr_property.DrawString("برنامه" + i.ToString(), new Font("tahoma", 8, FontStyle.Regular), Brushes.Black, new PointF(45, index * 20 + 25));
                    index++;
                    // Every slot of the program is scanned, and slots with a null or empty dir are
                    // skipped. Clip rows are therefore drawn packed, even when free slots sit
                    // between used ones.
                    for (int j = 0; j < Fixa; j++)
                    {
                        if (MOV[i, j].dir == "" || MOV[i, j].dir == null)
                        {
                            continue;
                        }
                        // The small branch climbs from this row's middle to y = index*20+15, which
                        // equals (index-1)*20+35, the middle of the row above. Consecutive clips
                        // are joined this way.
                        gr_property.DrawLine(p, new Point(38, index * 20 + 35), new Point(50, index * 20 + 35));
                        gr_property.DrawLine(p, new Point(38, index * 20 + 35), new Point(38, index * 20 + 15));
                        // The icon comes from the clip's Mode letter through GetImage. For
                        // example, "T" gives image 7 and an unknown code gives image 0.
                        gr_property.DrawImage(imageList1.Images[GetImage(MOV[i, j].Mode)], new Point(50, index * 20 + 25));
                        // The M_Indx >= 0 test keeps a negative selection from highlighting
                        // anything, even though P_Indx matches.
                        if (P_Indx == i && M_Indx == j && M_Indx >= 0)
                        {
                            gr_property.FillRectangle(Brushes.LightBlue, new Rectangle(68, index * 20 + 25, 80, 18));
                        }
                        gr_property.DrawString(MOV[i, j].Name.ToString(), new Font("tahoma", 8, FontStyle.Regular), Brushes.Black, new PointF(68, index * 20 + 25));
                        index++;
                    }
                }
            }
            pictureBox3.Image = bm_property;
            MemoryCapacity();
        }
        #endregion
        #region MemoryCapacity
        /// <summary>
        /// Estimates the project size in tenths of MB with integer steps. Width is rounded up to a
        /// multiple of 128 and height to a multiple of 64. The result is multiplied by 11/8 and by
        /// the frame total from Update_Prog_FramMax, then divided by 100000. Example: 200x100
        /// rounds to 256x128 = 32768. Then 32768*11/8 = 45056, times 100 frames = 4505600, divided
        /// by 100000 = 45, shown as 4.5. A zero width or height leaves the label as it was.
        /// </summary>
        private void MemoryCapacity()
        {
            if (Prj.width > 0 && Prj.height > 0)
            {
                int w = ((Prj.width - 1) / 128) + 1;
                int h = ((Prj.height - 1) / 64) + 1;
                int ram_byte = (((w * 128) * h * 64) * 11 / 8) * Update_Prog_FramMax() / 100000;
                float ram = ram_byte / 10.0F;
                toolStripLabel4.Text = ram.ToString() + "MB =حجم فایل پروژه";
            }
        }
        #endregion
        #region GetImage
        /// <summary>
        /// Maps a clip Mode letter to an imageList index from 2 to 9. Any other value, null
        /// included, falls through to 0, the image Tree draws for the project row. Indexes 1 and 10
        /// are taken by the program and clock rows. The letters are distinct, so at most one test
        /// matches.
        /// </summary>
        private int GetImage(string code)
        {
            int index_image = 0;
            if (code == "Q")
            {
                index_image = 2;
            }
            if (code == "A")
            {
                index_image = 3;
            }
            if (code == "G")
            {
                index_image = 4;
            }
            if (code == "S")
            {
                index_image = 5;
            }
            if (code == "P")
            {
                index_image = 6;
            }
            if (code == "T")
            {
                index_image = 7;
            }
            if (code == "B")
            {
                index_image = 8;
            }
            if (code == "V")
            {
                index_image = 9;
            }
            return index_image;
        }
        #endregion
        #region Screen Size
        /// <summary>
        /// Each click grows pictureBox1 by 8 px in both directions and then redraws it through
        /// Update_Screen.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            pictureBox1.Width += 8;
            pictureBox1.Height += 8;
            Update_Screen();
            toolStripStatusLabel1.Text = "168";
        }
        #endregion
        #region TEXT FILM
        /// <summary>
        /// Adds a text clip to the first free slot of program P_Indx. The slot is filled only if
        /// Form_Text returns OK.
        /// </summary>
        private void textToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These start at 0 and hold the old selection, so the catch below can restore it even
            // if the failure comes before they are set.
            int tmp, tmp1;
            tmp = 0; tmp1 = 0;
            try
            {
                // Playback stops before the modal dialog so the timer does not change the screen
                // while the selection is being changed.
                timer1.Stop();
                if (Prj.Dir_Work != null)
                {
                    bool flag_change = false;
                    // At least one program must be active. Otherwise the user is asked to choose a
                    // program and nothing changes.
                    for (int i = 0; i < Fixa; i++)
                    {
                        if (Prj.Prog_Active[i] == 1)
                        {
                            flag_change = true; break;
                        }
                    }
                    if (flag_change)
                    {
                        tmp = M_Indx; tmp1 = P_Indx;
                        M_Indx = 0;
                        M_Indx = 0;
                        // A slot is free when its Mode is null, which is what the New Project
                        // reset writes. The search stops at the first one, so a slot freed earlier
                        // in the list is reused before later ones.
                        for (; M_Indx < Fixa; M_Indx++)
                        {
                            if (MOV[P_Indx, M_Indx].Mode == null)
                            {
                                break;
                            }
                        }
                        // When the search runs off the end, every slot is in use. The old M_Indx
                        // is put back and a "program is full" message is shown. P_Indx was never
                        // changed here.
                        if (M_Indx == Fixa)
                        {
                            M_Indx = tmp;
                            MessageBox.Show("برنامه پر است");
                            return;
                        }
                        Form_Text frm = new Form_Text();
                        frm.Prj.width = Prj.width;
                        frm.Prj.height = Prj.height;
                        frm.pictureBox1.Width = Prj.width;
                        frm.pictureBox1.Height = Prj.height;
                        frm.bmScreen = new Bitmap(Prj.width, Prj.height);
                        frm.Prj.CadrDisp = new Rectangle(0, 0, Prj.width, Prj.height);
                        frm.Font_Index = 8;
                        frm.timer1.Interval = Timer_SetSpeed(Prj.Speed);
                        string base1 = Prj.Dir_Work + "\\Prog" + P_Indx.ToString();
                        // The file name uses MoveIndex before it is incremented. For example,
                        // P_Indx=2 and MoveIndex=7 give Work\Prog2\7_Text.qpf. The same path is
                        // rebuilt for the slot's dir from Name further down, so the two match only
                        // if MoveIndex is not changed in between.
                        frm.Prj.dir = base1 + "\\" + Prj.MoveIndex.ToString() + "_Text.qpf";
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            #region A
                            // Element 2 of QPFilm_Info is the frame count. The slot plays the
                            // whole film: start 0, stop and both lengths equal to that count.
                            int[] fm_inf = QPFilm_Info(frm.Prj.dir);
                            MOV[P_Indx, M_Indx].lenth = fm_inf[2];
                            MOV[P_Indx, M_Indx].strat = 0;
                            MOV[P_Indx, M_Indx].stop = fm_inf[2];
                            MOV[P_Indx, M_Indx].lenth_real = fm_inf[2];
                            MOV[P_Indx, M_Indx].CadrSource = frm.Prj.CadrSource;
                            MOV[P_Indx, M_Indx].CadrDisp = frm.Prj.CadrDisp;
                            MOV[P_Indx, M_Indx].Mode = "T";
                            MOV[P_Indx, M_Indx].Name = Prj.MoveIndex.ToString() + "_Text";
                            // MoveIndex goes up only after Name is built, so the next clip of any
                            // kind gets the next number.
                            Prj.MoveIndex++;
                            MOV[P_Indx, M_Indx].BaseDir = base1;
                            // CreateDirectory does nothing when Prog{P_Indx} already exists, so
                            // repeated inserts into the same program are fine.
                            Directory.CreateDirectory(base1);
                            MOV[P_Indx, M_Indx].dir = base1 + "\\" + MOV[P_Indx, M_Indx].Name + ".qpf";
                            // Every dialog setting is stored in the slot beside the film path, so
                            // each text clip carries its own effect, font and geometry values.
                            MOV[P_Indx, M_Indx].T_3D_Dynamic = frm.comboBox4.SelectedIndex;

                            MOV[P_Indx, M_Indx].T_Mode_Effect = frm.tabControl1.SelectedIndex;
                            MOV[P_Indx, M_Indx].T_Text = frm.richTextBox1.Text;
                            MOV[P_Indx, M_Indx].T_Font_Index = frm.toolStripComboBox1.SelectedIndex;
                            MOV[P_Indx, M_Indx].T_Font_Style = frm.Font_Style;
                            MOV[P_Indx, M_Indx].T_Size_Font_Index = frm.font_Size;
                            MOV[P_Indx, M_Indx].T_3D_Static = frm.Static_3D_index;
                            MOV[P_Indx, M_Indx].T_Code_EffA = frm.Code_EffA;
                            MOV[P_Indx, M_Indx].T_Code_EffB = frm.Code_EffB;
                            MOV[P_Indx, M_Indx].T_Code_EffC = frm.Code_EffC;
                            MOV[P_Indx, M_Indx].T_Code_EffD = frm.Code_EffD;
                            MOV[P_Indx, M_Indx].T_Gam_A = (int)frm.numericUpDown4.Value;
                            MOV[P_Indx, M_Indx].T_Gam_B = (int)frm.numericUpDown5.Value;
                            MOV[P_Indx, M_Indx].T_Gam_C = (int)frm.numericUpDown6.Value;
                            MOV[P_Indx, M_Indx].T_Gam_D = (int)frm.numericUpDown3.Value;
                            MOV[P_Indx, M_Indx].T_Repeat_B = (int)frm.numericUpDown2.Value;
                            MOV[P_Indx, M_Indx].Text_Color = frm.comboBox1.SelectedIndex;
                            MOV[P_Indx, M_Indx].T_AntiAlias = frm.comboBox2.SelectedIndex;
                            MOV[P_Indx, M_Indx].Film_Text_trackbar_ = frm.trackBar1.Value;
                            MOV[P_Indx, M_Indx].T_Text_H = (int)frm.Text_H.Value;
                            MOV[P_Indx, M_Indx].T_Text_Skirt = (int)frm.Text_Skirt.Value;
                            MOV[P_Indx, M_Indx].T_Text_W = (int)frm.Text_W.Value;
                            MOV[P_Indx, M_Indx].T_Stop_AB = (int)frm.Stop_AB.Value;
                            MOV[P_Indx, M_Indx].T_LeftRight = frm.T_LeftRight;
                            MOV[P_Indx, M_Indx].T_Stop_BC = (int)frm.Stop_BC.Value;
                            MOV[P_Indx, M_Indx].Film_Text = frm.T_FilmText;
                            MOV[P_Indx, M_Indx].Film_Text_Mono = frm.T_FilmText_Mono;
                            MOV[P_Indx, M_Indx].FilmText_CadrDisp = frm.Prj.FilmText_CadrDisp;
                            MOV[P_Indx, M_Indx].T_Angel = (int)frm.numericAngel.Value;
                            MOV[P_Indx, M_Indx].T_Angel_Offset = (int)frm.numericAngelOfset.Value;
                            // Prj.FramMax is set to the new clip's stop before the refresh calls
                            // that follow run.
                            Prj.FramMax = MOV[P_Indx, M_Indx].stop;
                            // Scrolls the clip list to the new slot first, then refreshes the tab,
                            // the display rectangle, the tree and the clip list. The program is
                            // then played from frame 0.
                            vScrollBar1_Enshore_Visable();
                            Update_Tab1(1);
                            Update_Rect(P_Indx, M_Indx);
                            Tree();
                            Update_pictureBox2();
                            Update_Prog_FramMax();
                            Play(0, P_Indx);
                            #endregion
                        }
                        else
                        {
                            // On cancel, the film the dialog may have written to the reserved path
                            // is deleted. Since MoveIndex was not incremented, the next insert
                            // reuses the same number.
                            File.Delete(frm.Prj.dir);
                            #region B
                            M_Indx = tmp;
                            P_Indx = tmp1;
                            #endregion
                        }
                        frm.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("لطفا برنامه را انتخاب کنید");
                    }
                }
            }
            catch (Exception ex)
            {
                // The selection comes back, and the user is told why.
                M_Indx = tmp;
                P_Indx = tmp1;
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region New Project
        /// <summary>
        /// Resets the whole project. It needs a nonzero total from Update_Prog_FramMax, or it shows
        /// an "empty project" message. It also needs an active program and a Yes to the "all data
        /// will be erased" prompt. With no active program it does nothing at all.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (Update_Prog_FramMax() > 0)
            {
                timer1.Stop();
                DialogResult dlgrst = System.Windows.Forms.DialogResult.Yes;
                int j = 0;
                for (j = 0; j < Fixa; j++)
                {
                    if (Prj.Prog_Active[j] == 1)
                    {
                        break;
                    }
                }
                if (j != Fixa) // برنامه خالی نمی باشد
                {
                    dlgrst = MessageBox.Show("همه اطلاعات شما پاک می شود", "توجه", MessageBoxButtons.YesNo);
                    if (dlgrst == System.Windows.Forms.DialogResult.Yes)
                    {
                         
                        // Clearing Dir_Save leaves the project without a save path. The Work
                        // folder under the startup path is deleted with everything in it and then
                        // created empty.
                        Prj.Dir_Save = null;
                        Prj.Dir_Work = Application.StartupPath + "\\Work";
                        try
                        {
                            if (!Directory.Exists(Prj.Dir_Work))
                            {
                                Directory.CreateDirectory(Prj.Dir_Work);
                            }
                            else
                            {
                                Directory.Delete(Prj.Dir_Work, true);
                                Directory.CreateDirectory(Prj.Dir_Work);
                            }
                        }
                        catch (Exception)
                        {
                            // A failure here is only reported. The in-memory reset below still
                            // runs.
                            MessageBox.Show("خطا در ایجاد ناحیه کاری");
                        }
                        // MoveIndex restarts at 0, so new clip names begin again at "0_".
                        Prj.MoveIndex = 0;
                        for (int i = 0; i < Fixa; i++)
                        {
                            Prj.Prog_Active[i] = 0;
                            Prj.Prog_FramMax[i] = 0;
                            for (int ii = 0; ii < Fixa; ii++)
                            {
                                MOV[i, ii].BaseDir = null;
                                MOV[i, ii].dir = null;
                                MOV[i, ii].lenth = 0;
                                MOV[i, ii].lenth_real = 0;
                                // Setting Mode to null is what frees the slot for the insertion
                                // search, and a null dir hides it from the tree.
                                MOV[i, ii].Mode = null;
                                MOV[i, ii].Name = null;
                                MOV[i, ii].stop = 0;
                                MOV[i, ii].strat = 0;
                                MOV[i, ii].T_3D_Static = 0;
                                MOV[i, ii].T_Text = null;

                            }
                        }
                        Tree();
                        Update_pictureBox2();
                        Update_Prog_FramMax();
                        // The screen is replaced by a black bitmap of pictureBox1's current size.
                        Bitmap bm_screen = new Bitmap(pictureBox1.Width, pictureBox1.Height);
                        Graphics gr_screen = Graphics.FromImage(bm_screen);
                        gr_screen.Clear(Color.Black);
                        pictureBox1.Image = bm_screen;
                    }
                }
            }
            else
            {
                MessageBox.Show("پروژه خالی است");
            }
        }
        #endregion
        #region Config
        /// <summary>
        /// Opens Form_Config with the current panel and hardware settings and applies them all on
        /// OK.
        /// </summary>
        private void configToolStripMenuItem_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            Form_Config frm = new Form_Config();
            frm.Proj_Width = Prj.width;
            frm.Proj_Height = Prj.height;
            frm.Proj_ِDATA = Prj.DATA;
            frm.Proj_OE = Prj.OE;
            frm.Proj_MainBord = Prj.MainBord;
            frm.Proj_Majol = Prj.Majol;
            frm.Proj_ّFead = Prj.Fead;
            // Gama is clamped to 50 before it fills numericContrast. On OK, Gama is read back from
            // that control, so an old value above 50 is saved as 50.
            if (Prj.Gama > 50)
            {
                Prj.Gama = 50;
            }
            frm.numericContrast.Value = Prj.Gama;
            frm.Proj_AllMaxFrame = Update_Prog_FramMax();
            if (frm.ShowDialog() == DialogResult.OK)
            {

                // Clip rectangles are adjusted only when the panel shrinks in either direction.
                // This runs before Prj.width and Prj.height are overwritten, because the deltas
                // are old size minus new size.
                if (Prj.width > frm.Proj_Width || Prj.height > frm.Proj_Height)
                {
                    UP_Config_CadrDisp(Prj.width- frm.Proj_Width, Prj.height- frm.Proj_Height, frm.Proj_Width, frm.Proj_Height);
                }
                Prj.width = frm.Proj_Width;
                Prj.height = frm.Proj_Height;
                Prj.DATA = frm.Proj_ِDATA;
                Prj.OE = frm.Proj_OE;
                Prj.MainBord = frm.Proj_MainBord;
                Prj.Majol = frm.Proj_Majol;
                Prj.Fead = frm.Proj_ّFead;
                Prj.Gama =(int)frm.numericContrast.Value;
                Config_SET();
                // The display rectangle and the X, Y, Width and Height fields reset to the full
                // new panel. A selected slot with a length then has its own rectangle used
                // instead.
                Prj.CadrDisp = new Rectangle(0, 0, Prj.width, Prj.height);
                numericX.Value = 0;
                numericY.Value = 0;
                numericWidth.Value = Prj.width;
                numericHeight.Value = Prj.height;
                if (P_Indx >= 0 && M_Indx >= 0)
                {
                    if (MOV[P_Indx, M_Indx].lenth > 0)
                    {
                        Prj.CadrDisp = MOV[P_Indx, M_Indx].CadrDisp;
                    }
                }
                Update_Screen();
                // Playback restarts from frame 0 of program 0, whichever program was selected.
                Play(0, 0);
                Tools_Visable();
            }
            frm.Dispose();
        }
        #endregion
        #region UP_Config_CadrDisp
        /// <summary>
        /// Shrinks the display rectangle of every clip with a real length in an active program when
        /// the panel gets smaller. Width and Height shrink by the delta. If that would leave 16 px
        /// or less, the clip takes the whole new panel width or height from 0 instead. Example:
        /// the width goes from 256 to 192 (delta 64). A clip at X=0, W=256 becomes W=192. A clip
        /// at X=150, W=70 overhangs, and 70-64=6 is 16 or less, so it becomes X=0, W=192.
        /// </summary>
        private void UP_Config_CadrDisp(int X_Dalta, int Y_Delta, int PW_new, int PH_new)
        {
            for (int i = 0; i < Fixa; i++)
            {
                // check active prog
                if (Prj.Prog_Active[i] == 1)
                {
                    for (int j = 0; j < Fixa; j++)
                    {
                        if (MOV[i, j].lenth_real > 0)
                        {
                            // Only a clip whose right edge passes the new width changes, and in
                            // the shrink branch its X stays put. Example: X=100, W=120, new width
                            // 192, delta 64. Then 220 > 192 and 120-64 = 56 > 16, so W becomes 56
                            // and the clip ends at 156.
                            if (MOV[i, j].CadrDisp.X + MOV[i, j].CadrDisp.Width > PW_new)
                            {
                                if ((MOV[i, j].CadrDisp.Width - X_Dalta) > 16)
                                {
                                    MOV[i, j].CadrDisp.Width = MOV[i, j].CadrDisp.Width - X_Dalta;
                                }
                                else
                                {
                                    MOV[i, j].CadrDisp.X = 0;
                                    MOV[i, j].CadrDisp.Width = PW_new;
                                }
                            }
                            // Height is handled on its own with the same rule, so a clip can be
                            // trimmed on one axis and reset on the other.
                            if (MOV[i, j].CadrDisp.Y + MOV[i, j].CadrDisp.Height > PH_new)
                            {
                                if ((MOV[i, j].CadrDisp.Height - Y_Delta) > 16)
                                {
                                    MOV[i, j].CadrDisp.Height = MOV[i, j].CadrDisp.Height - Y_Delta;
                                }
                                else
                                {
                                    MOV[i, j].CadrDisp.Y = 0;
                                    MOV[i, j].CadrDisp.Height = PH_new;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Tools Visable
        private void Tools_Visable()
        {
            // toolTime is shown only for MainBord values of 4 and above. Config calls this after
            // applying a new MainBord.
            if (Prj.MainBord > 3)
            {
                toolTime.Visible = true;
            }
            else
            {
                toolTime.Visible = false;
            }
        }
        #endregion
        #region Sampel6x16
        private void button8_Click(object sender, EventArgs e)
        {
            // The dialog is shown modally, and nothing is read back from it.
            Form_Test_Sampel frm = new Form_Test_Sampel();
            frm.ShowDialog();
        }
        #endregion
        #region BORDER EDIT
        /// <summary>
        /// Adds a border clip to the first free slot of program P_Indx, using the same checks and
        /// the same slot search as the text insert. Here no try/catch surrounds the work.
        /// </summary>
        private void borderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int tmp, tmp1;
            if (Prj.Dir_Work != null)
            {
                timer1.Stop();
                bool flag_change = false;// برای تعیین اینکه یک پروژه فعال شده موجود است
                for (int i = 0; i < Fixa; i++)
                {
                    if (Prj.Prog_Active[i] == 1)
                    {
                        flag_change = true; break;
                    }
                }
                if (flag_change)
                {
                    tmp = M_Indx; tmp1 = P_Indx;
                    M_Indx = 0;
                    M_Indx = 0;
                    for (; M_Indx < Fixa; M_Indx++)
                    {
                        if (MOV[P_Indx, M_Indx].Mode == null)
                        {
                            break;
                        }
                    }
                    if (M_Indx == Fixa)
                    {
                        M_Indx = tmp;
                        MessageBox.Show("برنامه پر است");
                        return;
                    }
                    Form_Border frm = new Form_Border();
                    // The dialog reads its border images from the BORD folder under the startup
                    // path.
                    frm.dir_image = Application.StartupPath + "\\BORD";
                    frm.Prj_Width = Prj.width;
                    frm.Prj_Height = Prj.height;
                    frm.pictureBox1.Width = Prj.width;
                    frm.pictureBox1.Height = Prj.height;
                    frm.timer1.Interval = Timer_SetSpeed(Prj.Speed);
                    frm.CadrDisp = new Rectangle(0, 0, Prj.width, Prj.height);
                    frm.numericWidth.Value = Prj.width;
                    frm.numericHeight.Value = Prj.height;
                    frm.toolStripComboBox1.SelectedIndex = 0;
                    string base1 = Prj.Dir_Work + "\\Prog" + P_Indx.ToString();
                    frm.dir = base1 + "\\" + Prj.MoveIndex.ToString() + "_Border.qpf";
                    // The dialog's frame count is preset from GetFramTextInProgram for the
                    // selected program.
                    frm.numericUpDown1.Value = GetFramTextInProgram(P_Indx);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        int[] ar_tmp = QPFilm_Info(frm.dir);
                        MOV[P_Indx, M_Indx].lenth = ar_tmp[2];
                        MOV[P_Indx, M_Indx].strat = 0;
                        MOV[P_Indx, M_Indx].stop = ar_tmp[2];
                        MOV[P_Indx, M_Indx].lenth_real = ar_tmp[2];
                        MOV[P_Indx, M_Indx].CadrDisp = frm.CadrDisp;
                        // Source and display rectangles are both set from the dialog's rectangle,
                        // so the border is drawn unscaled.
                        MOV[P_Indx, M_Indx].CadrSource = frm.CadrDisp;
                        MOV[P_Indx, M_Indx].Mode = "B";
                        MOV[P_Indx, M_Indx].Name = Prj.MoveIndex.ToString() + "_Border";
                        Prj.MoveIndex++;
                        MOV[P_Indx, M_Indx].BaseDir = base1;
                        Directory.CreateDirectory(base1);
                        MOV[P_Indx, M_Indx].dir = base1 + "\\" + MOV[P_Indx, M_Indx].Name + ".qpf";

                        MOV[P_Indx, M_Indx].T_Code_EffA =frm.CadrSelect;
                        MOV[P_Indx, M_Indx].T_Gam_A = (int)frm.numericGam.Value;
                        // T_Code_EffA and T_Gam_A hold the dialog's CadrSelect and numericGam
                        // value, and T_Code_EffB holds the combo index. The check boxes below
                        // become 0 or 1 flags in the remaining fields.
                        MOV[P_Indx, M_Indx].T_Code_EffB = frm.toolStripComboBox1.SelectedIndex;
                        // An unchecked box leaves its field at 0, whatever value the slot held
                        // before.
                        MOV[P_Indx, M_Indx].T_Gam_B = MOV[P_Indx, M_Indx].T_Gam_C = MOV[P_Indx, M_Indx].T_Gam_D = MOV[P_Indx, M_Indx].T_Repeat_B = 0;
                        if (frm.checkBox1.Checked)
                        {
                            MOV[P_Indx, M_Indx].T_Gam_B = 1;
                        }
                        if (frm.checkBox2.Checked)
                        {
                            MOV[P_Indx, M_Indx].T_Gam_C= 1;
                        }
                        if (frm.checkBox3.Checked)
                        {
                            MOV[P_Indx, M_Indx].T_Gam_D = 1;
                        }
                        if (frm.checkBox4.Checked)
                        {
                            MOV[P_Indx, M_Indx].T_Repeat_B = 1;
                        }
                        vScrollBar1_Enshore_Visable();
                        Prj.FramMax = MOV[P_Indx, M_Indx].stop;
                        Update_Tab1(1);
                        Update_Rect(P_Indx, M_Indx);
                        Tree();
                        Update_pictureBox2();
                        Update_Prog_FramMax();
                        Play(0, P_Indx);
                    }
                    else
                    {
                        // On cancel, only the selection is restored. MoveIndex was not advanced,
                        // so its number is reused next time.
                        M_Indx = tmp;
                        P_Indx = tmp1;
                    }
                    frm.Dispose();
                }
                else
                {
                    MessageBox.Show("لطفا برنامه را انتخاب کنید");
                }
            }
        }
        #endregion
        #region vScrollBar1_Enshore_Visable
        /// <summary>
        /// Keeps M_Indx inside the 5-row window that starts at vScrollBar1.Value, and copies any
        /// new scroll value into vs. Example with Value=3: M_Indx=5 is inside (3&lt;5&lt;8) and
        /// nothing changes. M_Indx=10 sets Value to 5, and M_Indx=2 sets it to 2. A negative M_Indx
        /// is ignored.
        /// </summary>
        private void vScrollBar1_Enshore_Visable()
        {
            if (M_Indx >= 0)
            {
                if (M_Indx > vScrollBar1.Value && M_Indx < vScrollBar1.Value + 5)
                {
                }
                else
                {
                    // Because the inside test is strict, M_Indx equal to Value lands here and is
                    // written back unchanged.
                    if (M_Indx <= vScrollBar1.Value)
                    {
                        vScrollBar1.Value = M_Indx;
                        vs = vScrollBar1.Value;
                    }
                    else
                    {
                        vScrollBar1.Value = M_Indx - 5;
                        vs = vScrollBar1.Value;
                    }
                }
            }
        }
        #endregion
        #region AVI FILM
        /// <summary>
        /// Imports a video file as an "A" clip through Form_Converter_Video. The slot is reserved
        /// and named before the conversion dialog opens, and cleared again if it is cancelled.
        /// </summary>
        private void aVIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int tmp, tmp1;
            if (Prj.Dir_Work != null)
            {
                timer1.Stop();
                bool flag_change = false;// برای تعیین اینکه یک پروژه فعال شده موجود است
                for (int i = 0; i < Fixa; i++)
                {
                    if (Prj.Prog_Active[i] == 1)
                    {
                        flag_change = true; break;
                    }
                }
                if (flag_change)
                {
                    OpenFileDialog OpenAvi = new OpenFileDialog();
                    OpenAvi.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
                    // The filter lists avi, mpg, mpeg, wmv, mp4 and mov in one group.
                    OpenAvi.Filter = " Video File (*.avi,*.mpg,*.mpeg,*.wmv,*.mp4,*.mov)|*.avi;*.mpg;*.mpeg;*.wmv;*.mp4;*.mov;";
                    if (OpenAvi.ShowDialog() == DialogResult.OK)
                    {
                        tmp = M_Indx; tmp1 = P_Indx;
                        try
                        {
                            M_Indx = 0;
                            M_Indx = 0;
                            for (; M_Indx < Fixa; M_Indx++)
                            {
                                if (MOV[P_Indx, M_Indx].Mode == null)
                                {
                                    break;
                                }
                            }
                            MOV[P_Indx, M_Indx].CadrDisp = new Rectangle(0, 0, Prj.width, Prj.height);
                            MOV[P_Indx, M_Indx].Mode = "A";
                            // The name joins MoveIndex with the source file name without its
                            // extension. For example, MoveIndex 4 and intro.mp4 give "4_intro",
                            // stored as Prog{P_Indx}\4_intro.qpf.
                            MOV[P_Indx, M_Indx].Name = Prj.MoveIndex.ToString() + "_" + Path.GetFileNameWithoutExtension(OpenAvi.FileName);
                            Prj.MoveIndex++;
                            string base1 = Prj.Dir_Work + "\\Prog" + P_Indx.ToString();
                            MOV[P_Indx, M_Indx].BaseDir = base1;
                            Directory.CreateDirectory(base1);
                            MOV[P_Indx, M_Indx].dir = base1 + "\\" + MOV[P_Indx, M_Indx].Name + ".qpf";
                            Form_Converter_Video frm = new Form_Converter_Video();
                            frm.dir_Base = OpenAvi.FileName;
                            frm.dir_Out = MOV[P_Indx, M_Indx].dir;
                            // The converter writes its frames as JPEG, at the panel size, in
                            // colour, and the user may change the size.
                            frm.FormatSave = ImageFormat.Jpeg;
                            frm.P_Width = Prj.width;
                            frm.P_Height = Prj.height;
                            frm.Grayscale = false;
                            frm.SizeChanged_Enable = true;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                int fram_max = frm.MaxFrame;
                                MOV[P_Indx, M_Indx].lenth = fram_max;
                                MOV[P_Indx, M_Indx].strat = 0;
                                MOV[P_Indx, M_Indx].stop = fram_max;
                                // CadrSource takes the converter's P_Width and P_Height after the
                                // dialog, so a size chosen there is kept. CadrDisp stays at the
                                // full panel.
                                MOV[P_Indx, M_Indx].CadrSource = new Rectangle(0, 0, frm.P_Width, frm.P_Height);
                                MOV[P_Indx, M_Indx].lenth_real = fram_max;
                                Prj.FramMax = MOV[P_Indx, M_Indx].stop;
                                vScrollBar1_Enshore_Visable();
                                Tree();
                                Update_Tab1(1);
                                Update_Rect(P_Indx, M_Indx);
                                Update_pictureBox2();
                                Update_Prog_FramMax();
                                Play(0, P_Indx);
                            }
                            else
                            {
                                // Cancel rolls back the reservation. MoveIndex goes back one but
                                // not below 0, and Mode, Name, dir and BaseDir return to null so
                                // the slot counts as free again.
                                if (Prj.MoveIndex > 0)
                                {
                                    Prj.MoveIndex--;
                                }
                                MOV[P_Indx, M_Indx].Mode = null;
                                MOV[P_Indx, M_Indx].Name = null;
                                MOV[P_Indx, M_Indx].dir = null;
                                MOV[P_Indx, M_Indx].BaseDir = null;
                                M_Indx = tmp;
                                P_Indx = tmp1;
                            }
                            frm.Dispose();
                        }
                        catch (Exception I)
                        {
                            // Any exception goes to Import_Failed with the selection saved before
                            // the search and the exception text.
                            Import_Failed(tmp, tmp1, I.ToString());
                        }
                    }
                }
                else
                {
                    MessageBox.Show("لطفا برنامه را انتخاب کنید");
                }
            }
        }
        #endregion
        #region *** vScrollBar1_Scroll
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // The new scroll position is copied into vs before the clip list is redrawn.
            vs = vScrollBar1.Value;
            Update_pictureBox2();
        }
        #endregion ***
        #region *** pictureBox2_MouseDown
        private void pictureBox2_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The clip list has a 34 px header and 32 px rows, offset by the scroll value.
                // Example: e.Y=100 and Value=2 give (66/32)+2 = 4. Clicks in the header are
                // rejected by the check below.
                int indx_mouse = ((e.Y - 34) / 32) + vScrollBar1.Value;
                if (e.Y > 34)
                {
                    // Only slots with a real length react, so clicking an empty row changes
                    // nothing.
                    if (MOV[P_Indx, indx_mouse].lenth_real > 0)
                    {
                        timer1.Stop();
                        if (P_Indx >= 0)
                        {
                            M_Indx = indx_mouse;
                            Tree();
                            Update_pictureBox2();
                            Update_Rect(P_Indx, M_Indx);
                            Play(0, P_Indx);
                        }
                        // A right click first selects the row as above. M_Indx already points at
                        // the clicked clip when the action chosen in Form_MouseRight runs. Codes 1
                        // to 6 pick delete, up, down, edit, copy and paste, and any other code
                        // does nothing.
                        if (e.Button == MouseButtons.Right)
                        {
                            Form_MouseRight frm = new Form_MouseRight();
                            frm.Location = new Point(Cursor.Position.X - 5, Cursor.Position.Y - 10);
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                if (frm.code == 1)
                                {
                                    MOV_Delete();
                                }
                                if (frm.code == 2)
                                {
                                    MOV_UP();
                                }
                                if (frm.code == 3)
                                {
                                    MOV_DOWN();
                                }
                                if (frm.code == 4)
                                {
                                    MOV_EDIT();
                                }
                                if (frm.code == 5)
                                {
                                    MOV_COPY();
                                }
                                if (frm.code == 6)
                                {
                                    MOV_PASTE();
                                }
                            }
                            frm.Dispose();
                        }
                    }
                }
            }
            catch { }
        }
        #endregion ***

        
        private void button1_Click_1(object sender, EventArgs e)
        {
            // Deletes through MOV_Delete directly, with none of the row or selection checks the
            // right-click path makes first.
            MOV_Delete();
        }
    }
}
