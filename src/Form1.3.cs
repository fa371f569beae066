/*
 * Opens modal editing dialogs for one clip slot of the two-dimensional MOV table, indexed by
 * program and clip. It also copies and pastes slots between programs, and imports a GIF file as a
 * new clip. Each editor follows the same path: it copies the slot's fields into the dialog, calls
 * ShowDialog, writes values back only on OK, recomputes lenth, strat and stop from QPFilm_Info or
 * the dialog, and ends with a run of Update_ and Tree calls and Play with 0 and the program index.
 * The methods share the selection P_Indx and M_Indx, the copy mark P_Indx_C and M_Indx_C, and the
 * Prj.MoveIndex counter used to build unique clip names. A slot whose Mode is null counts as free.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using System.Runtime.InteropServices;

namespace QP_V4
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Edits a vector clip through Form_Vector. Values go into the dialog from MOV[indx0,
        /// indx1], and only an OK result writes them back and stamps the slot with Mode "V".
        /// </summary>
        public void Vector_Edit(int indx0,int indx1)
        {
            Form_Vector V= new Form_Vector();
            // Application.StartupPath is the folder of the running executable, so the dialog gets
            // the VECTOR folder beside it as dir_Vector.
            V.dir_Vector = Application.StartupPath + "\\VECTOR";
            V.Prj_Width= Prj.width ;
            V.Prj_Height= Prj.height;
            V.CadrDisp.Width = MOV[indx0, indx1].CadrDisp.Width;
            V.CadrDisp.Height = MOV[indx0, indx1].CadrDisp.Height;
             // Timer_SetSpeed turns the project speed into the preview timer's interval, and every
             // dialog in this file uses the same conversion.
             V.timer1.Interval = Timer_SetSpeed(Prj.Speed);
            // NumericUpDown.Value throws ArgumentOutOfRangeException when the value lies outside
            // the control's Minimum and Maximum, so the stored rectangle and length must fit the
            // dialog's ranges.
            V.numericX.Value = MOV[indx0, indx1].CadrDisp.X;
            V.numericY.Value = MOV[indx0, indx1].CadrDisp.Y;
            V.numericWidth.Value = MOV[indx0, indx1].CadrDisp.Width;
            V.numericHeight.Value = MOV[indx0, indx1].CadrDisp.Height;
            V.FilmText_CadrDisp=MOV[indx0, indx1].FilmText_CadrDisp;
            V.numericUpDown1.Value = MOV[indx0, indx1].lenth;
            V.Select_combo = MOV[indx0, indx1].T_Code_EffA;
            V.Select_Indexُ = MOV[indx0, indx1].T_Gam_A;
            // From here to Film_Text_Mono the values are read from the selected slot MOV[P_Indx,
            // M_Indx], not from indx0 and indx1, and the write-back below uses the same split.
            V.vScrollBar1.Value = MOV[P_Indx, M_Indx].T_Gam_B;
            V.Loc_Rectangel.X = MOV[P_Indx, M_Indx].T_Gam_C;
            V.Loc_Rectangel.Y = MOV[P_Indx, M_Indx].T_Gam_D;
            V.V_FilmText=MOV[P_Indx, M_Indx].Film_Text;
            V.V_FilmText_Mono = MOV[P_Indx, M_Indx].Film_Text_Mono;
            V.dir=MOV[indx0, indx1].dir;
            // ShowDialog blocks until the dialog closes, and every write to MOV sits inside this
            // branch, so a cancelled dialog leaves the slot unchanged.
            if (V.ShowDialog() == DialogResult.OK)
            {
                // Element 2 of the array from QPFilm_Info serves as the clip's frame count here
                // and in the other editors, while Film_Edit uses elements 0 and 1 as picture
                // sizes.
                int dirfilm_lengh = QPFilm_Info(V.dir)[2];
                MOV[indx0, indx1].lenth = dirfilm_lengh;
                MOV[indx0, indx1].strat = 0;
                MOV[indx0, indx1].stop = dirfilm_lengh;
                // The display and source rectangles both take the dialog's CadrDisp, so they are
                // equal after a vector edit.
                MOV[indx0, indx1].CadrDisp = V.CadrDisp;
                MOV[indx0, indx1].CadrSource = V.CadrDisp;
                MOV[indx0, indx1].FilmText_CadrDisp = V.FilmText_CadrDisp;
                MOV[indx0, indx1].Mode = "V";
                // lenth is replaced here by the spin box value, while stop keeps the count read
                // from the file. For a 120-frame file with the spin box at 80, lenth becomes 80
                // and stop stays 120.
                MOV[indx0, indx1].lenth =(int) V.numericUpDown1.Value;
                MOV[indx0, indx1].T_Code_EffA = V.comboBox1.SelectedIndex;
                MOV[indx0, indx1].T_Gam_A = V.Select_Indexُ;
                MOV[indx0, indx1].T_Gam_B = V.vScrollBar1.Value;
                MOV[indx0, indx1].T_Gam_C = V.Loc_Rectangel.X;
                MOV[indx0, indx1].T_Gam_D = V.Loc_Rectangel.Y;
                MOV[P_Indx, M_Indx].Film_Text=V.V_FilmText;
                MOV[P_Indx, M_Indx].Film_Text_Mono=V.V_FilmText_Mono;
                // Prj.FramMax takes this clip's stop before the refresh calls run.
                Prj.FramMax = MOV[indx0, indx1].stop;
                Update_Tab1(2);
                Update_Rect(indx0, indx1);
                Tree();
                Update_pictureBox2();
                Update_Prog_FramMax();
                Play(0, indx0);
            }
            else
            {
            }
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here after either outcome.
            V.Dispose();
        }
        /// <summary>
        /// Records only the indices of the selected slot, not its data. MOV_PASTE reads the source
        /// slot at paste time, so edits made between copy and paste are pasted too. If either
        /// selection index is -1, the previous mark stays.
        /// </summary>
        void MOV_COPY()
        {
            if (P_Indx > -1 && M_Indx > -1)
            {
                P_Indx_C = P_Indx;
                M_Indx_C = M_Indx;
            }
        }
        /// <summary>
        /// Pastes the marked slot, together with a copy of its film file, into the first free slot
        /// of the selected program P_Indx. The source and target programs must differ.
        /// </summary>
        void MOV_PASTE()
        {
            if (P_Indx_C > -1 && M_Indx_C > -1)
            {
                if (P_Indx > -1)
                {
                    if (P_Indx != P_Indx_C)
                    {
                        // AA becomes true if any of the first Fixa entries of Prj.Prog_Active
                        // equals 1.
                        bool AA = false;
                        for (int ind0 = 0; ind0 < Fixa; ind0++)
                        {
                            if (Prj.Prog_Active[ind0] == 1)
                            {
                                AA = true;
                            }
                        }
                        // M_Old keeps the selection so that it can be restored when the paste is
                        // refused.
                        int M_Old = M_Indx;
                        if (AA)
                        {
                            M_Indx = 0;
                            M_Indx = 0;
                            // The loop stops at the first slot with a null Mode, or leaves M_Indx
                            // equal to Fixa when every slot before Fixa is in use.
                            for (M_Indx = 0; M_Indx < Fixa; M_Indx++)
                            {
                                if (MOV[P_Indx, M_Indx].Mode == null)
                                {
                                    break;
                                }
                            }
                        }
                        // With no program active, or no free slot, nothing is pasted and the
                        // selection stays.
                        if (!AA || M_Indx == Fixa)
                        {
                            M_Indx = M_Old;
                            MessageBox.Show(AA ? "برنامه پر است" : "لطفا برنامه را انتخاب کنید");
                            return;
                        }
                        // Names come from the Prj.MoveIndex counter with a _C suffix. With
                        // MoveIndex 7 and P_Indx 2, the new file is Dir_Work\Prog2\7_C.qpf.
                        string less_Name = Prj.MoveIndex + "_C";
                        string prg0_Dir = Prj.Dir_Work + "\\Prog" + P_Indx;
                        string B_File = prg0_Dir + "\\" + less_Name + ".qpf";
                        // The file is copied before any slot field is written, and File.Copy here
                        // does not overwrite. If it throws, for instance because the target
                        // already exists, the slot keeps a null Mode and MoveIndex is not
                        // advanced, although M_Indx already points at the free slot.
                        File.Copy(MOV[P_Indx_C, M_Indx_C].dir, B_File);
                        Prj.MoveIndex++;
                        // BaseDir, dir and Name point at the target program's folder and the
                        // copied file rather than at the source's, so the pasted clip has its own
                        // file. The other fields follow one by one from the source slot.
                        MOV[P_Indx, M_Indx].BaseDir = prg0_Dir;
                        MOV[P_Indx, M_Indx].CadrDisp = MOV[P_Indx_C, M_Indx_C].CadrDisp;
                        MOV[P_Indx, M_Indx].CadrSource = MOV[P_Indx_C, M_Indx_C].CadrSource;
                        MOV[P_Indx, M_Indx].dir = B_File;
                        MOV[P_Indx, M_Indx].Film_Text = MOV[P_Indx_C, M_Indx_C].Film_Text;
                        MOV[P_Indx, M_Indx].Film_Text_Mono = MOV[P_Indx_C, M_Indx_C].Film_Text_Mono;
                        MOV[P_Indx, M_Indx].lenth = MOV[P_Indx_C, M_Indx_C].lenth;
                        MOV[P_Indx, M_Indx].lenth_real = MOV[P_Indx_C, M_Indx_C].lenth_real;
                        MOV[P_Indx, M_Indx].Mode = MOV[P_Indx_C, M_Indx_C].Mode;
                        MOV[P_Indx, M_Indx].Name = less_Name;
                        MOV[P_Indx, M_Indx].OffsetText = MOV[P_Indx_C, M_Indx_C].OffsetText;
                        MOV[P_Indx, M_Indx].SlowSpeed = MOV[P_Indx_C, M_Indx_C].SlowSpeed;
                        MOV[P_Indx, M_Indx].stop = MOV[P_Indx_C, M_Indx_C].stop;
                        MOV[P_Indx, M_Indx].strat = MOV[P_Indx_C, M_Indx_C].strat;
                        MOV[P_Indx, M_Indx].T_Code_EffA = MOV[P_Indx_C, M_Indx_C].T_Code_EffA;
                        MOV[P_Indx, M_Indx].T_Code_EffB = MOV[P_Indx_C, M_Indx_C].T_Code_EffB;
                        MOV[P_Indx, M_Indx].T_Code_EffC = MOV[P_Indx_C, M_Indx_C].T_Code_EffC;
                        MOV[P_Indx, M_Indx].T_Code_EffD = MOV[P_Indx_C, M_Indx_C].T_Code_EffD;
                        MOV[P_Indx, M_Indx].T_Font_Index = MOV[P_Indx_C, M_Indx_C].T_Font_Index;
                        MOV[P_Indx, M_Indx].T_Font_Style = MOV[P_Indx_C, M_Indx_C].T_Font_Style;
                        MOV[P_Indx, M_Indx].T_Gam_A = MOV[P_Indx_C, M_Indx_C].T_Gam_A;
                        MOV[P_Indx, M_Indx].T_Gam_B = MOV[P_Indx_C, M_Indx_C].T_Gam_B;
                        MOV[P_Indx, M_Indx].T_Gam_C = MOV[P_Indx_C, M_Indx_C].T_Gam_C;
                        MOV[P_Indx, M_Indx].T_Gam_D = MOV[P_Indx_C, M_Indx_C].T_Gam_D;
                        MOV[P_Indx, M_Indx].T_LeftRight = MOV[P_Indx_C, M_Indx_C].T_LeftRight;
                        MOV[P_Indx, M_Indx].T_3D_Dynamic = MOV[P_Indx_C, M_Indx_C].T_3D_Dynamic;
                        MOV[P_Indx, M_Indx].T_Mode_Effect = MOV[P_Indx_C, M_Indx_C].T_Mode_Effect;
                        MOV[P_Indx, M_Indx].T_Repeat_B = MOV[P_Indx_C, M_Indx_C].T_Repeat_B;
                        MOV[P_Indx, M_Indx].T_Size_Font_Index = MOV[P_Indx_C, M_Indx_C].T_Size_Font_Index;
                        MOV[P_Indx, M_Indx].T_AntiAlias = MOV[P_Indx_C, M_Indx_C].T_AntiAlias;
                        MOV[P_Indx, M_Indx].T_3D_Static = MOV[P_Indx_C, M_Indx_C].T_3D_Static;
                        MOV[P_Indx, M_Indx].T_Stop_AB = MOV[P_Indx_C, M_Indx_C].T_Stop_AB;
                        MOV[P_Indx, M_Indx].T_Stop_BC = MOV[P_Indx_C, M_Indx_C].T_Stop_BC;
                        MOV[P_Indx, M_Indx].T_Text = MOV[P_Indx_C, M_Indx_C].T_Text;
                        MOV[P_Indx, M_Indx].Film_Text_trackbar_ = MOV[P_Indx_C, M_Indx_C].Film_Text_trackbar_;
                        MOV[P_Indx, M_Indx].T_Text_H = MOV[P_Indx_C, M_Indx_C].T_Text_H;
                        MOV[P_Indx, M_Indx].T_Text_Skirt = MOV[P_Indx_C, M_Indx_C].T_Text_Skirt;
                        MOV[P_Indx, M_Indx].T_Text_W = MOV[P_Indx_C, M_Indx_C].T_Text_W;
                        MOV[P_Indx, M_Indx].Text_Color = MOV[P_Indx_C, M_Indx_C].Text_Color;
                        // The angle settings and Res2 through Res31 are not taken from the source
                        // and are reset to 0.
                        MOV[P_Indx, M_Indx].T_Angel = 0;
                        MOV[P_Indx, M_Indx].T_Angel_Offset = 0;
                        MOV[P_Indx, M_Indx].Res2 = 0;
                        MOV[P_Indx, M_Indx].Res3 = 0;
                        MOV[P_Indx, M_Indx].Res4 = 0;
                        MOV[P_Indx, M_Indx].Res5 = 0;
                        MOV[P_Indx, M_Indx].Res6 = 0;
                        MOV[P_Indx, M_Indx].Res7 = 0;
                        MOV[P_Indx, M_Indx].Res8 = 0;
                        MOV[P_Indx, M_Indx].Res9 = 0;
                        MOV[P_Indx, M_Indx].Res10 = 0;
                        MOV[P_Indx, M_Indx].Res11 = 0;
                        MOV[P_Indx, M_Indx].Res12 = 0;
                        MOV[P_Indx, M_Indx].Res13 =0 ;
                        MOV[P_Indx, M_Indx].Res14 = 0;
                        MOV[P_Indx, M_Indx].Res15 = 0;
                        MOV[P_Indx, M_Indx].Res16 = 0;
                        MOV[P_Indx, M_Indx].Res17 = 0;
                        MOV[P_Indx, M_Indx].Res18 = 0;
                        MOV[P_Indx, M_Indx].Res19 = 0;
                        MOV[P_Indx, M_Indx].Res20 = 0;
                        MOV[P_Indx, M_Indx].Res21 = 0;
                        MOV[P_Indx, M_Indx].Res22 = 0;
                        MOV[P_Indx, M_Indx].Res23 = 0;
                        MOV[P_Indx, M_Indx].Res24 = 0;
                        MOV[P_Indx, M_Indx].Res25 = 0;
                        MOV[P_Indx, M_Indx].Res26 = 0;
                        MOV[P_Indx, M_Indx].Res27 = 0;
                        MOV[P_Indx, M_Indx].Res28 = 0;
                        MOV[P_Indx, M_Indx].Res29 = 0;
                        MOV[P_Indx, M_Indx].Res30 = 0;
                        MOV[P_Indx, M_Indx].Res31 = 0;
                        // Like a GIF import, a newly filled slot is followed by
                        // vScrollBar1_Enshore_Visable and Update_Tab1(1), whereas the editors pass
                        // 2 to Update_Tab1.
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
                        // Reached when P_Indx equals P_Indx_C: the paste is refused, and neither
                        // the selection nor MOV changes.
                        MessageBox.Show("فایل دراین برنامه موجود است ،لطفادر برنامه دیگری کپی کنید");
                    }
                }
            }

        }
        /// <summary>
        /// Edits a border clip through Form_Border and, on OK, stamps the slot with Mode "B". The
        /// four flags T_Gam_B, T_Gam_C, T_Gam_D and T_Repeat_B travel as check boxes. A value of 1
        /// checks its box and any other value leaves it clear, and the write-back stores 1 or 0.
        /// </summary>
        public void Border_Edit(int indx0, int indx1)
        {
            Form_Border V = new Form_Border();
            // The dialog gets the BORD folder beside the executable as dir_image.
            V.dir_image = Application.StartupPath + "\\BORD";
            V.Prj_Width = Prj.width;
            V.Prj_Height = Prj.height;
            // The preview picture box is sized to the full project frame, Prj.width by Prj.height.
            V.pictureBox1.Width = Prj.width;
            V.pictureBox1.Height = Prj.height;
            V.timer1.Interval = Timer_SetSpeed(Prj.Speed);

            V.CadrDisp=MOV[indx0, indx1].CadrDisp ;
            V.numericX.Value = MOV[indx0, indx1].CadrDisp.X;
            V.numericY.Value = MOV[indx0, indx1].CadrDisp.Y;
            V.numericWidth.Value = MOV[indx0, indx1].CadrDisp.Width;
            V.numericHeight.Value = MOV[indx0, indx1].CadrDisp.Height;
            V.CadrSelect = MOV[indx0, indx1].T_Code_EffA;
            V.numericGam.Value = MOV[indx0, indx1].T_Gam_A;
            V.numericUpDown1.Value = MOV[indx0, indx1].lenth;
            // Setting SelectedIndex outside the item range throws ArgumentOutOfRangeException, so
            // T_Code_EffB must name an existing item or be -1.
            V.toolStripComboBox1.SelectedIndex=MOV[indx0, indx1].T_Code_EffB;
            // All four boxes are cleared first, so only flags equal to 1 end up checked.
            V.checkBox1.Checked =false;
            V.checkBox2.Checked = false;
            V.checkBox3.Checked = false;
            V.checkBox4.Checked = false;
            if (MOV[indx0, indx1].T_Gam_B == 1)
            {
                V.checkBox1.Checked = true;
            }
            if (MOV[indx0, indx1].T_Gam_C == 1)
            {
                V.checkBox2.Checked = true;
            }
            if (MOV[indx0, indx1].T_Gam_D == 1)
            {
                V.checkBox3.Checked = true;
            }
            if (MOV[indx0, indx1].T_Repeat_B == 1)
            {
                V.checkBox4.Checked = true;
            }
            V.dir=MOV[indx0, indx1].dir;
            if (V.ShowDialog() == DialogResult.OK)
            {
                // Unlike Vector_Edit, lenth and lenth_real both keep the file's count and the clip
                // restarts at 0. A 90-frame file gives lenth 90, strat 0 and stop 90.
                int dirfilm_lengh = QPFilm_Info(V.dir)[2];
                MOV[indx0, indx1].lenth =dirfilm_lengh;
                MOV[indx0, indx1].lenth_real = dirfilm_lengh;
                MOV[indx0, indx1].strat = 0;
                MOV[indx0, indx1].stop = dirfilm_lengh;
                MOV[indx0, indx1].CadrDisp=V.CadrDisp ;
                MOV[indx0, indx1].CadrSource=V.CadrDisp ;
                MOV[indx0, indx1].Mode ="B" ;
                MOV[indx0, indx1].T_Code_EffA=V.CadrSelect ;
                MOV[indx0, indx1].T_Gam_A=(int) V.numericGam.Value;
                // SelectedIndex is -1 when no item is selected, and that value is stored as it is.
                MOV[indx0, indx1].T_Code_EffB = V.toolStripComboBox1.SelectedIndex;
                if (V.checkBox1.Checked)
                {
                    MOV[indx0, indx1].T_Gam_B = 1;
                }
                else
                {
                    MOV[indx0, indx1].T_Gam_B = 0;
                }
                if (V.checkBox2.Checked)
                {
                    MOV[indx0, indx1].T_Gam_C = 1;
                }
                else
                {
                    MOV[indx0, indx1].T_Gam_C = 0;
                }
                if (V.checkBox3.Checked)
                {
                    MOV[indx0, indx1].T_Gam_D = 1;
                }
                else
                {
                    MOV[indx0, indx1].T_Gam_D = 0;
                }
                if (V.checkBox4.Checked)
                {
                    MOV[indx0, indx1].T_Repeat_B = 1;
                }
                else
                {
                    MOV[indx0, indx1].T_Repeat_B = 0;
                }
                
                Prj.FramMax = MOV[indx0, indx1].stop;
                Update_Tab1(2);
                Update_Rect(indx0, indx1);
                Tree();
                Update_pictureBox2();
                Update_Prog_FramMax();
                Play(0, indx0);
            }
            else
            {
            }
            // Disposed after either outcome, because ShowDialog does not dispose the form.
            V.Dispose();
        }
        /// <summary>
        /// Edits the display and source areas of a film clip through Form_EditFilm, which works on
        /// its own MOV record filled from the slot. The display rectangle goes to numericUpDown4,
        /// 3, 2 and 1 as X, Y, Width and Height, and the source rectangle to the numericX group.
        /// </summary>
        public void Film_Edit(int indx0,int indx1)
        {
            Form_EditFilm V=new Form_EditFilm ();
            V.width = Prj.width;
            V.height = Prj.height;
            V.MOV.CadrDisp = MOV[indx0, indx1].CadrDisp;
            V.numericUpDown4.Value = (int)MOV[indx0, indx1].CadrDisp.X;
            V.numericUpDown3.Value = (int)MOV[indx0, indx1].CadrDisp.Y;
            V.numericUpDown2.Value = (int)MOV[indx0, indx1].CadrDisp.Width;
            V.numericUpDown1.Value = (int)MOV[indx0, indx1].CadrDisp.Height;

            V.MOV.CadrSource = MOV[indx0, indx1].CadrSource;
            V.numericX.Value = (int)MOV[indx0, indx1].CadrSource.X;
            V.numericY.Value = (int)MOV[indx0, indx1].CadrSource.Y;
            V.numericWidth.Value = (int)MOV[indx0, indx1].CadrSource.Width;
            V.numericHeight.Value = (int)MOV[indx0, indx1].CadrSource.Height;

            // Of the values handed over here, only SlowSpeed is read back on OK, while lenth_real
            // is taken from the dialog's own record.
            V.MOV.BaseDir = MOV[indx0, indx1].BaseDir;
            V.MOV.dir = MOV[indx0, indx1].dir;
            V.MOV.lenth = MOV[indx0, indx1].lenth;
            V.MOV.stop = MOV[indx0, indx1].stop;
            V.MOV.strat = MOV[indx0, indx1].strat;
            V.timer1.Interval = Timer_SetSpeed(Prj.Speed);
            V.pictureBox2.Width = Prj.width;
            V.pictureBox2.Height = Prj.height;
            // Elements 0 and 1 of the QPFilm_Info array size pictureBox1 as width and height.
            int[] QPF = QPFilm_Info(MOV[indx0, indx1].dir);
            V.pictureBox1.Width =QPF[0];
            V.pictureBox1.Height=QPF[1];
            V.MOV.SlowSpeed = MOV[indx0, indx1].SlowSpeed;
            if (V.ShowDialog() == DialogResult.OK)
            {
                MOV[indx0, indx1].CadrSource = V.MOV.CadrSource;
                MOV[indx0, indx1].CadrDisp = V.MOV.CadrDisp;
                // strat is kept and stop is rebuilt from the new length: strat 10 with a length of
                // 50 gives stop 60. Prj.FramMax is not changed in this method.
                MOV[indx0, indx1].lenth =(int) V.numericFilmLent.Value;
                MOV[indx0, indx1].stop = MOV[indx0, indx1].strat + MOV[indx0, indx1].lenth;
               MOV[indx0, indx1].lenth_real = V.MOV.lenth_real;
               MOV[indx0, indx1].SlowSpeed = V.MOV.SlowSpeed;
               Tree();
                Update_Tab1(2);
                Update_Rect(indx0, indx1);
                Update_pictureBox2();
                Update_Prog_FramMax();
                Play(0, indx0);
            }
            V.Dispose();
        }
        /// <summary>
        /// Edits the text settings of the selected slot MOV[P_Indx, M_Indx] and takes no indices.
        /// Some values enter through dialog properties but come back from controls. T_Font_Index
        /// goes in as Font_Index and returns from toolStripComboBox1, T_AntiAlias goes in as
        /// Skirt_Color and returns from comboBox2, and T_3D_Dynamic goes in as Mode_3D and returns
        /// from comboBox4.
        /// </summary>
        public void TXT_Edit()
        {
            Form_Text V = new Form_Text();
            V.Prj.width = Prj.width;
            V.Prj.height = Prj.height;
            V.pictureBox1.Width =Prj.width  ;
            V.pictureBox1.Height = Prj.height;
            // Each call creates a fresh bitmap the size of the project frame for the dialog.
            V.bmScreen = new Bitmap(Prj.width, Prj.height);
            V.Prj.CadrDisp = Prj.CadrDisp;
            V.Prj.CadrDisp =MOV[P_Indx, M_Indx].CadrDisp ;

            V.Prj.dir=MOV[P_Indx, M_Indx].dir;
            V.timer1.Interval = Timer_SetSpeed(Prj.Speed);
            V.Prj.CadrSource=MOV[P_Indx, M_Indx].CadrSource ;
            V.tabControl1.SelectedIndex=MOV[P_Indx, M_Indx].T_Mode_Effect;
            V.richTextBox1.Text=MOV[P_Indx, M_Indx].T_Text;
            V.Font_Index=MOV[P_Indx, M_Indx].T_Font_Index;
            V.Font_Style=MOV[P_Indx, M_Indx].T_Font_Style;
            V.font_Size=MOV[P_Indx, M_Indx].T_Size_Font_Index;
            V.Static_3D_index=MOV[P_Indx, M_Indx].T_3D_Static ;
            V.Text_Color=MOV[P_Indx, M_Indx].Text_Color ;
            V.Code_EffA=MOV[P_Indx, M_Indx].T_Code_EffA ;
            V.Code_EffB=MOV[P_Indx, M_Indx].T_Code_EffB ;
            V.Code_EffC=MOV[P_Indx, M_Indx].T_Code_EffC ;
            V.Code_EffD=MOV[P_Indx, M_Indx].T_Code_EffD ;
            V.numericUpDown4.Value=MOV[P_Indx, M_Indx].T_Gam_A ;
            V.numericUpDown5.Value=MOV[P_Indx, M_Indx].T_Gam_B ;
            V.numericUpDown6.Value=MOV[P_Indx, M_Indx].T_Gam_C ;
            V.numericUpDown3.Value=MOV[P_Indx, M_Indx].T_Gam_D ;
            V.numericUpDown2.Value=MOV[P_Indx, M_Indx].T_Repeat_B;
            // Text_Color is passed twice, as a property and as comboBox1's selected index, and on
            // OK it is read back from comboBox1 only.
            V.comboBox1.SelectedIndex=MOV[P_Indx, M_Indx].Text_Color ;
            V.trackBar1.Value=MOV[P_Indx, M_Indx].Film_Text_trackbar_ ;
            V.Text_H.Value=MOV[P_Indx, M_Indx].T_Text_H;
            V.Text_Skirt.Value=MOV[P_Indx, M_Indx].T_Text_Skirt;
            V.Text_W.Value=MOV[P_Indx, M_Indx].T_Text_W;
            V.Stop_AB.Value=MOV[P_Indx, M_Indx].T_Stop_AB;
            V.T_LeftRight =MOV[P_Indx, M_Indx].T_LeftRight;
            V.Stop_BC.Value=MOV[P_Indx, M_Indx].T_Stop_BC;
            V.Skirt_Color=MOV[P_Indx, M_Indx].T_AntiAlias;
            V.Mode_3D=MOV[P_Indx, M_Indx].T_3D_Dynamic;
            V.T_FilmText=MOV[P_Indx, M_Indx].Film_Text;
            V.T_FilmText_Mono=MOV[P_Indx, M_Indx].Film_Text_Mono;
            V.Prj.FilmText_CadrDisp=MOV[P_Indx, M_Indx].FilmText_CadrDisp;
            V.numericAngel.Value=MOV[P_Indx, M_Indx].T_Angel;
            V.numericAngelOfset.Value=MOV[P_Indx, M_Indx].T_Angel_Offset;
            if (V.ShowDialog() == DialogResult.OK)
            {
                // The frame count is read through the dialog's V.Prj.dir, and the slot's own dir
                // is not written back.
                int dirfilm_lengh = QPFilm_Info(V.Prj.dir)[2];
                MOV[P_Indx, M_Indx].lenth = dirfilm_lengh;
                MOV[P_Indx, M_Indx].lenth_real = dirfilm_lengh;
                // strat is kept and stop is strat plus the file's count, so strat 0 with a
                // 200-frame file gives stop 200.
                MOV[P_Indx, M_Indx].stop = MOV[P_Indx, M_Indx].strat + dirfilm_lengh;
                MOV[P_Indx, M_Indx].CadrDisp = V.Prj.CadrDisp;
                MOV[P_Indx, M_Indx].CadrSource = V.Prj.CadrSource;
                MOV[P_Indx, M_Indx].T_Mode_Effect=V.tabControl1.SelectedIndex;
                MOV[P_Indx, M_Indx].T_Text =V.richTextBox1.Text;
                MOV[P_Indx, M_Indx].T_Font_Index=V.toolStripComboBox1.SelectedIndex;
                MOV[P_Indx, M_Indx].T_Font_Style=V.Font_Style;
                MOV[P_Indx, M_Indx].T_Size_Font_Index=V.font_Size;
                MOV[P_Indx, M_Indx].T_3D_Static =V.Static_3D_index;
                MOV[P_Indx, M_Indx].T_Code_EffA=V.Code_EffA;
                MOV[P_Indx, M_Indx].T_Code_EffB=V.Code_EffB;
                MOV[P_Indx, M_Indx].T_Code_EffC=V.Code_EffC;
                MOV[P_Indx, M_Indx].T_Code_EffD=V.Code_EffD;
                MOV[P_Indx, M_Indx].T_Gam_A=(int)V.numericUpDown4.Value;
                MOV[P_Indx, M_Indx].T_Gam_B = (int)V.numericUpDown5.Value;
                MOV[P_Indx, M_Indx].T_Gam_C = (int)V.numericUpDown6.Value;
                MOV[P_Indx, M_Indx].T_Gam_D = (int)V.numericUpDown3.Value;
                MOV[P_Indx, M_Indx].T_Repeat_B = (int)V.numericUpDown2.Value;
                MOV[P_Indx, M_Indx].Text_Color =V.comboBox1.SelectedIndex;
                MOV[P_Indx, M_Indx].T_AntiAlias=V.comboBox2.SelectedIndex;
                MOV[P_Indx, M_Indx].Film_Text_trackbar_=V.trackBar1.Value;
                MOV[P_Indx, M_Indx].T_Text_H = (int)V.Text_H.Value;
                MOV[P_Indx, M_Indx].T_Text_Skirt=(int)V.Text_Skirt.Value;
                MOV[P_Indx, M_Indx].T_Text_W=(int)V.Text_W.Value;
                MOV[P_Indx, M_Indx].T_Stop_AB = (int)V.Stop_AB.Value;
                MOV[P_Indx, M_Indx].T_LeftRight =V.T_LeftRight;
                MOV[P_Indx, M_Indx].T_Stop_BC = (int)V.Stop_BC.Value;
                MOV[P_Indx, M_Indx].T_3D_Dynamic = V.comboBox4.SelectedIndex;
                MOV[P_Indx, M_Indx].Film_Text=V.T_FilmText;
                MOV[P_Indx, M_Indx].Film_Text_Mono = V.T_FilmText_Mono;
                MOV[P_Indx, M_Indx].FilmText_CadrDisp = V.Prj.FilmText_CadrDisp;
                MOV[P_Indx, M_Indx].T_Angel = (int)V.numericAngel.Value;
                MOV[P_Indx, M_Indx].T_Angel_Offset= (int)V.numericAngelOfset.Value;
                // Prj.FramMax takes the new stop before the views are refreshed, and Play then
                // gets 0 and the selected program.
                Prj.FramMax = MOV[P_Indx, M_Indx].stop;
                Update_Tab1(2);
                Update_Rect(P_Indx, M_Indx);
                Tree();
                Update_pictureBox2();
                Play(0, P_Indx);
            }
            else
            {
            }
            // Disposed whether the dialog returned OK or not.
            V.Dispose();
        }

        /// <summary>
        /// Imports a GIF file as a new clip in the first free slot of the selected program. The
        /// slot is claimed and named before the converter dialog opens. If the converter is
        /// cancelled, the claim is rolled back and the earlier selection restored, and any
        /// exception goes to Import_Failed with the saved indices.
        /// </summary>
        private void gIFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int A = 0;
            int B = 0;
            // Nothing happens until a work directory is set, because the clip folder is built
            // under Prj.Dir_Work.
            if (Prj.Dir_Work != null)
            {
                // timer1 is stopped before any dialog opens, and this method does not start it
                // again itself.
                timer1.Stop();
                // AA becomes true if any entry of Prj.Prog_Active equals 1. Otherwise a message
                // asks for a program to be chosen.
                bool AA = false;
                for (int ind0 = 0; ind0 < Fixa; ind0++)
                {
                    if (Prj.Prog_Active[ind0] == 1)
                    {
                        AA = true;
                    }
                }
                if (AA)
                {
                    OpenFileDialog Openfiledia = new OpenFileDialog();
                    Openfiledia.Filter = " GIF File (*.gif)|*.gif;";
                    if (Openfiledia.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {

                            // A and B hold the selection for the cancel and failure paths. They
                            // are declared outside the try block so that the catch can pass them
                            // on.
                            A = M_Indx;
                            B = P_Indx;
                            M_Indx = 0;
                            M_Indx = 0;
                            // The free-slot search from MOV_PASTE: the first slot with a null
                            // Mode, or Fixa if none is found.
                            for (M_Indx = 0; M_Indx < Fixa; M_Indx++)
                            {
                                if (MOV[P_Indx, M_Indx].Mode == null)
                                {
                                    break;
                                }
                            }

                            // The new clip is shown over the whole project frame.
                            MOV[P_Indx, M_Indx].CadrDisp = new Rectangle(0, 0, Prj.width, Prj.height);
                            MOV[P_Indx, M_Indx].Mode = "G";
                            // With MoveIndex 12, a chosen file clouds.gif and P_Indx 0, the name
                            // is 12_clouds and the film path becomes Dir_Work\Prog0\12_clouds.qpf.
                            MOV[P_Indx, M_Indx].Name = Prj.MoveIndex.ToString() + "_" + Path.GetFileNameWithoutExtension(Openfiledia.FileName);
                            Prj.MoveIndex++;
                            string prg0_Dir = Prj.Dir_Work + "\\Prog" + P_Indx;
                            MOV[P_Indx, M_Indx].BaseDir = prg0_Dir;
                            // CreateDirectory does nothing when the folder already exists, so
                            // repeated imports into one program reuse it.
                            Directory.CreateDirectory(prg0_Dir);
                            MOV[P_Indx, M_Indx].dir = prg0_Dir + "\\" + MOV[P_Indx, M_Indx].Name + ".qpf";
                            // The converter gets the GIF path as dir_Base and the slot's .qpf path
                            // as dir_Out, with JPEG as its save format.
                            Form_Converter_GIF Fconv = new Form_Converter_GIF();
                            Fconv.dir_Base = Openfiledia.FileName;
                            Fconv.dir_Out = MOV[P_Indx, M_Indx].dir;
                            Fconv.FormatSave = ImageFormat.Jpeg;
                            Fconv.Code = "GIF";
                            if (Fconv.ShowDialog() == DialogResult.OK)
                            {
                                // On OK, the converter's MaxFrame sets lenth, lenth_real and stop,
                                // strat starts at 0, and the source rectangle takes the size of
                                // the converter's image.
                                int Fconv_MaxFrame = Fconv.MaxFrame;
                                MOV[P_Indx, M_Indx].lenth = Fconv_MaxFrame;
                                MOV[P_Indx, M_Indx].strat = 0;
                                MOV[P_Indx, M_Indx].stop = Fconv_MaxFrame;
                                MOV[P_Indx, M_Indx].CadrSource = new Rectangle(0, 0, Fconv.image.Width, Fconv.image.Height);
                                MOV[P_Indx, M_Indx].lenth_real = Fconv_MaxFrame;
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
                                // Cancel undoes the claim: MoveIndex goes back, and a null Mode
                                // makes the slot free again for the next search. CadrDisp keeps
                                // the full-frame rectangle set above.
                                Prj.MoveIndex--;
                                MOV[P_Indx, M_Indx].Mode = null;
                                MOV[P_Indx, M_Indx].Name = null;
                                MOV[P_Indx, M_Indx].BaseDir = null;
                                MOV[P_Indx, M_Indx].dir = null;

                                // The selection saved before the search is restored.
                                M_Indx = A;
                                P_Indx = B;

                            }
                            Fconv.Dispose();

                        }
                        catch (Exception ex)
                        {
                            // Any exception inside the import, from the converter or from the file
                            // calls, passes the saved indices and the message to Import_Failed.
                            // This method itself does not reset the slot.
                            Import_Failed(A, B, ex.Message);
                        }
                    }

                }
                else
                {
                    MessageBox.Show("لطفا برنامه را انتخاب کنید");
                }
            }
        }
    }
}
