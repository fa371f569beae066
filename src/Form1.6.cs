/*
 * Handles the editor's toolbar, menu and mouse events for a project made of programs, each holding
 * clips. A program occupies one slot in Prj.Prog_Active and a folder named Prog{n} under
 * Prj.Dir_Work. Its clips are kept in row n of the MOV table. Dragging on pictureBox1 edits the
 * display rectangle Prj.CadrDisp through the numeric controls, and timer1 drives playback. Moving,
 * copying, pasting and deleting programs always touch two things together, the files on disk
 * (Dir_Copy, Dir_Delete) and the MOV rows (PROG_COPY, MOV_Clear), because PROG_COPY rebuilds each
 * clip path to point at the target program's folder. Most handlers end by refreshing the scroll
 * position, the tree and pictureBox2 from this shared state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing.Imaging;
using AxWMPLib;
using WMPLib;
using System.Reflection;


namespace QP_V4
{
    public unsafe partial class Form1 : Form
    {
        #region TYPE
      

        /// <summary>
        /// Drag state for pictureBox1. It is read by pictureBox1_MouseMove and reset by
        /// pictureBox1_MouseUp.
        /// </summary>
        struct Mouse_change
        {

            /// <summary>
            /// Point where the drag began, in frame pixels (mouse position divided by Zoom + 1).
            /// </summary>
            public Point loc;
            public bool start;
            /// <summary>
            /// Selects what the drag edits: "X" left edge, "Y" top edge, "W" width, "H" height, "C"
            /// whole rectangle.
            /// </summary>
            public string Code;
            /// <summary>
            /// Display rectangle as it was when the drag began. Every move is measured against it,
            /// so offsets do not accumulate.
            /// </summary>
            public Rectangle CadrDisp;
        }
        /// <summary>
        /// Settings and working state of the open project, shared by every handler in this class.
        /// </summary>
        struct project
        {

            public string name;
            public string CP;
            public string dir;
            public string Dir_Save;
            /// <summary>
            /// Root working folder. Program files live in its Prog{n} subfolders, and copy and move
            /// operations use its Copy subfolder. A null value blocks adding programs and vector
            /// clips.
            /// </summary>
            public string Dir_Work;
            /// <summary>
            /// Set by the copy button. Paste does nothing while it is null.
            /// </summary>
            public string Dir_Copy;
            /// <summary>
            /// Counter used to name new vector clips ("{MoveIndex}_Vector"). It is incremented
            /// after each one is added, so names do not repeat.
            /// </summary>
            public int MoveIndex;
            /// <summary>
            /// Program index recorded by the copy button. Paste reads that program's MOV row at
            /// paste time.
            /// </summary>
            public int Indx_Copy;
            public Bitmap BMCadrDisp;

            public int width;
            public int height;
            public int maximum;
            public int FramMax;
            /// <summary>
            /// One flag per program slot: 1 means active, 0 means free. PROG_DEL and
            /// toolStripButton4_Click treat the first 0 as the end of the active list.
            /// </summary>
            public int[] Prog_Active;
            /// <summary>
            /// Frame count of each program. A value above 0 means the program has content, which
            /// gates play, export, copy and the full-delete path.
            /// </summary>
            public int[] Prog_FramMax;

            public int timer_tick;
            public int Round;
            public int UBit;
            public bool Repeat_play;

            public int frame; // Pointer frame
            /// <summary>
            /// Selected index of toolStripComboBox5. It is passed to Timer_SetSpeed and cast to
            /// byte for export.
            /// </summary>
            public int Speed;
            /// <summary>
            /// Zoom step, kept between 0 and 4 by the zoom buttons. Screen coordinates are divided
            /// by Zoom + 1.
            /// </summary>
            public int Zoom;
            /// <summary>
            /// Display rectangle in frame pixels. Mouse dragging rebuilds it from the four numeric
            /// controls.
            /// </summary>
            public Rectangle CadrDisp;
            public int Fead;
            public int Majol;
            public int Pandol;
            public int OE;
            public int Ofset_Pndol;
            public byte MaxLenth;
            public byte MaxOe;
            public int Filter;
            public bool PEL;

            public int res1;
            public int res2;
            public int res3;
            public int res4;
            public int res5;
            public int res6;
            public int res7;
            public int res8;
            public int res9;
            public int res10;
            public int res11;
            public int res12;
            public int res13;
            public int res14;
            public int res15;
            public int res16;
            public int res17;
            public int res18;
            public int res19;
            public int res20;
            public int res21;
            public int res22;
            public int res23;
            public int res24;
            public int res25;
            public int res26;
            public int res27;
            public int res28;
            public int res29;
            public int res30;
            public int res31;

            public int Strat_A;
            public int Strat_B;
            public int Strat_C;
            public int Strat_D;
            public int Strat_E;

            public int ExportDir;

            public int Time;
            public int Gama;
            public int Remote;
            public int RemoteReg;

            public int DATA;
            public int MainBord;
        }
        /// <summary>
        /// One clip of a program, stored at MOV[program, clip]. A null Mode marks a free clip slot:
        /// vector_Click takes the first such slot. Mode "V" is set for vector clips, and
        /// GetFramTextInProgram reads clips with Mode "T".
        /// </summary>
        public struct Mo
        {
            public string Mode;
            public int lenth; //tedad frame
            public string dir; // dar didere in address fil ast
            /// <summary>
            /// Frame range start. A new vector clip gets 0 here and its full length in stop.
            /// </summary>
            public int strat;
            public int stop;
            public int lenth_real;
            public string Name;
            public Rectangle CadrDisp;
            public Rectangle CadrSource;
            /// <summary>
            /// Folder of the owning program. PROG_COPY sets it only when the source clip had one.
            /// </summary>
            public string BaseDir;

            // code DObal
            public int Film_Text;
            public int Film_Text_Mono;
            public int Film_Text_trackbar_;
            public Rectangle FilmText_CadrDisp;

            public int T_AntiAlias;
            public int T_Code_EffA;
            public int T_Code_EffB;
            public int T_Code_EffC;
            public int T_Code_EffD;
            public int T_Font_Index;
            public int T_Font_Style;
            public int T_Gam_A;
            public int T_Gam_B;
            public int T_Gam_C;
            public int T_Gam_D;
            public int T_LeftRight;
            public int T_3D_Dynamic;
            public int T_3D_Static;
            public int T_Mode_Effect;
            public int T_Repeat_B;
            public int T_Size_Font_Index;
            public int T_Stop_AB;
            public int T_Stop_BC;
            public string T_Text;
            public int T_Text_H;
            public int T_Text_Skirt;
            public int T_Text_W;
            public int Text_Color;
            public int T_Angel;
            public int T_Angel_Offset;
            /// <summary>
            /// PROG_COPY resets these to 0 rather than copying them.
            /// </summary>
            public int Res2;
            public int Res3;
            public int Res4;
            public int Res5;
            public int Res6;
            public int Res7;
            public int Res8;
            public int Res9;
            public int Res10;
            public int Res11;
            public int Res12;
            public int Res13;
            public int Res14;
            public int Res15;
            public int Res16;
            public int Res17;
            public int Res18;
            public int Res19;
            public int Res20;
            public int Res21;
            public int Res22;
            public int Res23;
            public int Res24;
            public int Res25;
            public int Res26;
            public int Res27;
            public int Res28;
            public int Res29;
            public int Res30;
            public int Res31;
            public Point OffsetText;
            public int SlowSpeed;

        }

        #endregion
        #region CONTROL
        #region APP
        /// <summary>
        /// Sets the cursor by the pointer's position relative to Prj.CadrDisp, and during a drag
        /// resizes or moves the rectangle. The result is written through the numeric controls, then
        /// the current frame is redrawn. Any exception, such as a control value outside its Minimum
        /// or Maximum, ends the handler silently.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Converts screen pixels to frame pixels. For example, Zoom 1 gives Z = 2, so a
                // mouse at (100, 60) maps to (50, 30).
                int Z = Prj.Zoom + 1;
                int x = e.X / Z;
                int y = e.Y / Z;

                // Each edge has a band from 4 below to 4 above the edge. The tests run in order
                // and the last match sets the cursor, so near a corner the later test wins.
                if (x < Prj.CadrDisp.X + 5 & x > Prj.CadrDisp.X - 5)
                {
                    Cursor.Current = Cursors.SizeWE;
                }
                if (y < Prj.CadrDisp.Y + 5 & y > Prj.CadrDisp.Y - 5)
                {
                    Cursor.Current = Cursors.SizeNS;
                }
                if (x < Prj.CadrDisp.X + Prj.CadrDisp.Width + 5 & x > Prj.CadrDisp.X + Prj.CadrDisp.Width - 5)
                {
                    Cursor.Current = Cursors.SizeWE;
                }
                if (y < Prj.CadrDisp.Y + Prj.CadrDisp.Height + 5 & y > Prj.CadrDisp.Y + Prj.CadrDisp.Height - 5)
                {
                    Cursor.Current = Cursors.SizeNS;
                }
                // A point more than 5 pixels inside every edge gets the move cursor. Points
                // between the bands and this interior keep whatever cursor the earlier tests set.
                if (x > Prj.CadrDisp.X + 5 && x < Prj.CadrDisp.X + Prj.CadrDisp.Width - 5 && y > Prj.CadrDisp.Y + 5 && y < Prj.CadrDisp.Y + Prj.CadrDisp.Height - 5)
                {
                    Cursor.Current = Cursors.SizeAll;
                }

                // Offsets are taken from the drag start point and applied to the start rectangle
                // in Mouse.CadrDisp.
                if (Mouse.start == true)
                {
                    int loc = 0;
                    // Moves the left edge but keeps the right edge fixed. X grows by loc and Width
                    // shrinks by the same amount. For example, X 10, Width 100 and loc 20 give X
                    // 30, Width 80. The new X must stay at or above 0 and more than 16 left of the
                    // right edge.
                    if (Mouse.Code == "X")
                    {
                        loc = x - Mouse.loc.X;
                        if (Mouse.CadrDisp.X + loc >= 0 && Mouse.CadrDisp.X + loc < Mouse.CadrDisp.X + Mouse.CadrDisp.Width - 16)
                        {
                            numericX.Value = Mouse.CadrDisp.X + loc;
                            numericWidth.Value = Mouse.CadrDisp.Width - loc;
                        }
                    }
                    // Same as the left-edge case, applied to the top edge and the height.
                    if (Mouse.Code == "Y")
                    {
                        loc = y - Mouse.loc.Y;
                        if (Mouse.CadrDisp.Y + loc >= 0 && Mouse.CadrDisp.Y + loc < Mouse.CadrDisp.Y + Mouse.CadrDisp.Height - 16)
                        {
                            numericY.Value = Mouse.CadrDisp.Y + loc;
                            numericHeight.Value = Mouse.CadrDisp.Height - loc;
                        }
                    }
                    // Resizes the right edge. Width must stay above 16 and the right edge within
                    // Prj.width. For example, X 10 and Prj.width 128 allow a width of up to 118.
                    if (Mouse.Code == "W")
                    {
                        loc = x - Mouse.loc.X;
                        if (Mouse.CadrDisp.Width + loc > 16 && Mouse.CadrDisp.Width + loc <= Prj.width - Mouse.CadrDisp.X)
                        {
                            numericWidth.Value = Mouse.CadrDisp.Width + loc;
                        }
                    }
                    // Same rule as the width case, applied to the bottom edge against Prj.height.
                    if (Mouse.Code == "H")
                    {
                        loc = y - Mouse.loc.Y;
                        if (Mouse.CadrDisp.Height + loc > 16 && Mouse.CadrDisp.Height + loc <= Prj.height - Mouse.CadrDisp.Y)
                        {
                            numericHeight.Value = Mouse.CadrDisp.Height + loc;
                        }
                    }
                    // Moves the whole rectangle. Each axis is checked on its own, so the rectangle
                    // can still slide along one axis while the other is at the frame border.
                    if (Mouse.Code == "C")
                    {
                        int locx = x - Mouse.loc.X;
                        int locy = y - Mouse.loc.Y;
                        if (Mouse.CadrDisp.X + Mouse.CadrDisp.Width + locx <= Prj.width && Mouse.CadrDisp.X + locx >= 0)
                        {
                            numericX.Value = Mouse.CadrDisp.X + locx;
                        }
                        if (Mouse.CadrDisp.Y + Mouse.CadrDisp.Height + locy <= Prj.height && Mouse.CadrDisp.Y + locy >= 0)
                        {
                            numericY.Value = Mouse.CadrDisp.Y + locy;
                        }
                    }
                    // Rebuilt from the controls, so a rejected step leaves the last accepted value
                    // in place.
                    Prj.CadrDisp = new Rectangle((int)numericX.Value, (int)numericY.Value, (int)numericWidth.Value, (int)numericHeight.Value);
                    UPdate_CadrDisp("");
                    Play(Prj.frame, P_Indx);
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Ends the drag. Later moves only update the cursor until the next drag starts.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            Mouse.start = false;
            Mouse.loc = new Point(0, 0);
        }

        /// <summary>
        /// Starts playback only when at least one program has frames. The selected program is
        /// scrolled into view first.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            for (int P = 0; P < Fixa; P++)
            {
                if (Prj.Prog_FramMax[P] > 0)
                {
                    vScrollBar2_Enshore_Visable();
                    timer1.Start();
                    break;
                }
            }
        }
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            timer1.Stop();
        }
        /// <summary>
        /// Stops playback and rewinds both the frame pointer and Prog_Count to 0, then resets the
        /// status text.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            Prj.frame = 0; Prog_Count = 0;
            toolStripStatusLabel1.Text = "FENVENIA Electronic";
        }

        /// <summary>
        /// Applies the chosen speed to the timer and stores the index so export and vector forms
        /// reuse it. Exceptions are swallowed.
        /// </summary>
        private void toolStripComboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int num = toolStripComboBox5.SelectedIndex;
                Timer_SetSpeed(num);
                Prj.Speed = num;
            }
            catch { }
        }

        /// <summary>
        /// While the timer is stopped, redraws the current frame once, if any program has frames.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {          
            if (!this.timer1.Enabled)
            {
                for (int P = 0; P < Fixa; P++)
                {
                    if (Prj.Prog_FramMax[P] > 0)
                    {
                        Play(Prj.frame, P_Indx);
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Exports the project to a .qpf file through Form_Export_QPFilm. Project settings and a
        /// subset of every clip's fields are copied into the form, and the form is shown modally
        /// and disposed afterwards.
        /// </summary>
        private void exportQPFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Two checks guard the export: the recomputed frame total and at least one program
            // with frames. Both empty cases show the same message.
            if (Update_Prog_FramMax() > 0)
            {
                int p = 0;
                for (p = 0; p < Fixa; p++)
                {
                    if (Prj.Prog_FramMax[p] > 0)
                    {
                        break;
                    }
                }
                if (p != Fixa)
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
                    saveFileDialog1.FileName = "Exp_QPF_0";
                    saveFileDialog1.Filter = "QPF Files (*.qpf)|*.qpf;";

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        Form_Export_QPFilm FORM = new Form_Export_QPFilm();
                        FORM.bmScreen = new Bitmap(Prj.width, Prj.height);
                        // The export path is the chosen file name, and the export name is Dir_Save
                        // without its extension.
                        FORM.Prj.ExportDIR = saveFileDialog1.FileName;
                        FORM.Prj.BMCadrDisp = Prj.BMCadrDisp;
                        FORM.Prj.CadrDisp = Prj.CadrDisp;
                        FORM.Prj.dir = Prj.Dir_Work;
                        FORM.Prj.frame = Prj.frame;
                        FORM.Prj.frameMax = Prj.FramMax;
                        FORM.Prj.height = Prj.height;
                        FORM.Prj.MoveIndex = Prj.MoveIndex;
                        FORM.Prj.name = Path.GetFileNameWithoutExtension(Prj.Dir_Save);
                        FORM.Prj.width = Prj.width;
                        FORM.Prj.Prog = Prj.Prog_Active;
                        FORM.Prj.DATA = Prj.DATA;
                        FORM.Prj.OE = Prj.OE;
                        FORM.Prj.Fead = Prj.Fead;
                        FORM.Prj.HUB = Prj.Majol;
                        FORM.Prj.MainBord = Prj.MainBord;
                        FORM.Prj.speed = (byte)Prj.Speed;
                        // Frames are exported in JPEG format.
                        FORM.Format = ImageFormat.Jpeg;

                        for (int P = 0; P < Fixa; P++)
                        {
                            FORM.Prog_FramMax[P] = Prj.Prog_FramMax[P];
                        }

                        // Copies only the path, frame range, mode, name and rectangles of each
                        // clip. The T_ text settings are not passed to the export form.
                        for (int P = 0; P < Fixa; P++)
                        {
                            for (int M = 0; M < Fixa; M++)
                            {
                                FORM.MOV[P, M].BaseDir = MOV[P, M].BaseDir;
                                FORM.MOV[P, M].CadrDisp = MOV[P, M].CadrDisp;
                                FORM.MOV[P, M].CadrSource = MOV[P, M].CadrSource;
                                FORM.MOV[P, M].dir = MOV[P, M].dir;
                                FORM.MOV[P, M].lenth = MOV[P, M].lenth;
                                FORM.MOV[P, M].lenth_real = MOV[P, M].lenth_real;
                                FORM.MOV[P, M].Mode = MOV[P, M].Mode;
                                FORM.MOV[P, M].Name = MOV[P, M].Name;
                                FORM.MOV[P, M].stop = MOV[P, M].stop;
                                FORM.MOV[P, M].strat = MOV[P, M].strat;
                            }
                        }
                        FORM.ShowDialog();
                        FORM.Dispose();
                    }
                }
                else
                {
                    MessageBox.Show("پروژه خالی است");
                }
            }
            else
            {
                MessageBox.Show("پروژه خالی است");
            }
        }
        #endregion
        #region SETUP FILM
        /// <summary>
        /// Adds a program in the first free slot, selects it and creates its Prog{p} folder.
        /// Nothing happens without a work folder.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            if (Prj.Dir_Work != null)
            {
                try
                {
                    int p = 0;
                    for (p = 0; p < Fixa; p++)
                    {
                        if (Prj.Prog_Active[p] == 0)
                        {
                            break;
                        }
                    }
                    // Exceptions raised from here on end the handler through the empty catch.
                    Prj.Prog_Active[p] = 1;
                    P_Indx = p;
                    string dir = Prj.Dir_Work + "\\" + "Prog" + p.ToString();
                    Directory.CreateDirectory(dir);
                    vScrollBar2_Enshore_Visable();
                    Tree();
                    Update_pictureBox2();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Moves vScrollBar2 so the selected program stays on screen. Rows are 20 pixels high: a
        /// pictureBox3 height of 215 gives H = 200/20 - 1 = 9 rows. From the top, each active
        /// program takes one row, and each clip with a film path takes one more. Vis counts
        /// the program rows that fit.
        /// </summary>
        private void vScrollBar2_Enshore_Visable()
        {
            int H = (pictureBox3.Height - 15) / 20 - 1; int Vis = 0;
            int count = 0;
            // Counts from the first row shown by the scroll bar.
            for (int P = vScrollBar2.Value; P < Fixa; P++)
            {
                if (Prj.Prog_Active[P] == 1)
                {
                    if (count < H){
                        Vis ++;
                    }
                    count++;
                    for (int M = 0; M < Fixa; M++)
                    {
                        if (!string.IsNullOrEmpty(MOV[P, M].dir))
                        {
                            // Once the rows fill the height, setting P and M to Fixa ends both
                            // loops.
                            if(count > H -1){
                                P = Fixa;
                                M = Fixa;
                            }
                            count++;
                        }
                    }
                }
            }
            // Removes one row from the visible count.
            Vis--;           
            if (P_Indx >= 0)
            {
                // Leaves the scroll bar alone when the selected program lies strictly inside the
                // visible range. Otherwise it scrolls up to the program, or scrolls so the program
                // sits Vis rows below the top. For example, Value 0, Vis 5 and P_Indx 7 give Value
                // 2. A P_Indx of -1, left by deleting program 0, is skipped.
                if (P_Indx > vScrollBar2.Value && P_Indx < vScrollBar2.Value + Vis)
                {
                }
                else
                {
                    if (P_Indx <= vScrollBar2.Value)
                    {
                        vScrollBar2.Value = P_Indx;
                    }
                    else
                    {
                        vScrollBar2.Value = P_Indx - Vis;
                    }
                }
            }
        }
   

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            PROG_DEL();
        }
        /// <summary>
        /// Deletes the selected program, after a Yes/No confirmation. If the program has frames,
        /// its clip entries and top-level files are cleared but the slot stays active. If it is
        /// empty, the slot is freed and its folder removed, which is allowed only for the last
        /// active program.
        /// </summary>
        private void PROG_DEL()
        {

            try
            {
                if (Prj.Prog_FramMax[P_Indx] > 0)
                {
                    DialogResult RESUL = MessageBox.Show(" آیا همه محتویات برنامه " + P_Indx.ToString() + " حذف شود؟ " + Environment.NewLine, P_Indx.ToString() + " حذف محتویات برنامه", MessageBoxButtons.YesNo);
                    if (RESUL == DialogResult.Yes)
                    {

                        // Clears the frame count and the path, mode, length, name, stop and
                        // display size of each clip. Other clip settings are left as they were.
                        Prj.Prog_FramMax[P_Indx] = 0;
                        for (int i = 0; i < Fixa; i++)
                        {
                            MOV[P_Indx, i].BaseDir = null;
                            MOV[P_Indx, i].Mode = null;
                            MOV[P_Indx, i].lenth = 0;
                            MOV[P_Indx, i].dir = null;
                            MOV[P_Indx, i].lenth_real = 0;
                            MOV[P_Indx, i].Name = null;
                            MOV[P_Indx, i].stop = 0;
                            MOV[P_Indx, i].CadrDisp.Width = 0;
                            MOV[P_Indx, i].CadrDisp.Height = 0;
                        }
                        string P_DIR = Prj.Dir_Work + "\\" + "Prog" + P_Indx.ToString();
                        // Dir_Delete removes only files directly in the folder. Subfolders remain.
                        Dir_Delete(P_DIR);
                        vScrollBar2_Enshore_Visable();
                        Tree();
                        Update_pictureBox2();
                    }
                }
                else
                {
                    // P_Max is the first free slot. Active slots run from 0 to P_Max - 1, so for
                    // example with slots 0 to 3 active only program 3 can be removed.
                    int P_Max = 0;
                    for (int i = 0; i < Fixa; i++)
                    {
                        if (Prj.Prog_Active[i] == 0)
                        {
                            P_Max = i;
                            break;
                        }
                    }
                    if (P_Indx == P_Max - 1)
                    {
                        DialogResult RESUL = MessageBox.Show(" آیا  برنامه " + P_Indx.ToString() + " حذف شود؟ " + Environment.NewLine, P_Indx.ToString() + " حذف محتویات برنامه", MessageBoxButtons.YesNo);
                        if (RESUL == DialogResult.Yes)
                        {
                            string P_DIR = Prj.Dir_Work + "\\" + "Prog" + P_Indx.ToString();
                            Prj.Prog_Active[P_Indx] = 0;
                            // Deletes the folder and everything below it.
                            Directory.Delete(P_DIR, true);
                            // Selects the previous program. Deleting program 0 leaves -1, which
                            // the scroll helper ignores.
                            P_Indx --;
                            vScrollBar2_Enshore_Visable();
                            Tree();
                            Update_pictureBox2();
                        }
                    }
                    else
                    {
                        MessageBox.Show("آخرین برنامه را می توانید حذف کنید");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies the selected program, if it has frames, by mirroring its folder into
        /// Dir_Work\Copy and recording its index. Its MOV row is not copied here.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            try
            {
                if (Prj.Prog_FramMax[P_Indx] > 0)
                {
                    Prj.Indx_Copy = P_Indx;
                    Prj.Dir_Copy = Prj.Dir_Work + "\\" + "Copy";
                    string prog_str = Prj.Dir_Work + "\\" + "Prog" + P_Indx.ToString();
                    Dir_Copy(prog_str, Prj.Dir_Copy);
                }
            }
            catch { }
        }

        /// <summary>
        /// Puts the copied program into the selected one, as PROG_UP moves programs. Nothing is
        /// done before a program is copied.
        /// </summary>
        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            try
            {
                if (Prj.Dir_Copy != null)
                {
                    timer1.Stop();
                    // Files come from the Copy folder as they were when copied. Clip settings come
                    // from the source program's MOV row as it is now.
                    Dir_Copy(Prj.Dir_Copy, Prj.Dir_Work + "\\" + "Prog" + P_Indx.ToString());
                    // PROG_COPY points the clip paths at the target folder, so it must run
                    // alongside the folder copy.
                    PROG_COPY(Prj.Indx_Copy, P_Indx);
                    Prj.Prog_Active[P_Indx] = 1;
                    Update_Prog_FramMax();
                    Tree();
                    Update_pictureBox2();
                    // Plays the pasted program from frame 0.
                    Play(0, P_Indx);
                }
            }
            catch { }
        }


        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            PROG_UP();
        }

        /// <summary>
        /// Swaps the selected program with the one above it, in both the folders and the MOV rows.
        /// The Copy folder and MOV row 99 hold the selected program in between. Steps: the current
        /// program goes to the temporary store, the upper one moves down into the current slot, and
        /// the stored one goes up. The selection then follows the moved program.
        /// </summary>
        private void PROG_UP()
        {
            try
            {
                if (Prj.Prog_Active[P_Indx - 1] > 0)
                {
                    if (P_Indx > 0)
                    {
                        timer1.Stop();
                        string copy_str = Prj.Dir_Work + "\\" + "Copy";
                        string prog_str = Prj.Dir_Work + "\\" + "Prog" + P_Indx.ToString();
                        Dir_Copy(prog_str, copy_str);
                        // Row 99 is only scratch space. Its paths point at a Prog99 folder until
                        // PROG_COPY rebuilds them for the real index in the third step.
                        PROG_COPY(P_Indx, 99);

                        string prog_str_down = Prj.Dir_Work + "\\" + "Prog" + (P_Indx - 1).ToString();
                        Dir_Copy(prog_str_down, prog_str);
                        PROG_COPY(P_Indx - 1, P_Indx);

                        Dir_Copy(copy_str, prog_str_down);
                        PROG_COPY(99, P_Indx - 1);
                        // Empties the scratch row so it does not carry clip data into later
                        // operations.
                        MOV_Clear(99);
                        P_Indx--;
                        vScrollBar2_Enshore_Visable();
                        Tree();
                        Update_pictureBox2();
                    }
                }
            }
            catch { }
        }

        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            PROG_DOWN();
        }
        /// <summary>
        /// Mirror of PROG_UP: swaps the selected program with the next one, if that one is active,
        /// through the Copy folder and MOV row 99, then selects it at its new index.
        /// </summary>
        private void PROG_DOWN()
        {
            try
            {
                if (Prj.Prog_Active[P_Indx + 1] > 0)
                {
                    timer1.Stop();
                    string copy_str = Prj.Dir_Work + "\\" + "Copy";
                    string prog_str = Prj.Dir_Work + "\\" + "Prog" + P_Indx.ToString();
                    Dir_Copy(prog_str, copy_str);
                    PROG_COPY(P_Indx, 99);

                    string prog_str_down = Prj.Dir_Work + "\\" + "Prog" + (P_Indx + 1).ToString();
                    Dir_Copy(prog_str_down, prog_str);
                    PROG_COPY(P_Indx + 1, P_Indx);

                    Dir_Copy(copy_str, prog_str_down);
                    PROG_COPY(99, P_Indx + 1);
                    MOV_Clear(99);
                    P_Indx++;
                    vScrollBar2_Enshore_Visable();
                    Tree();
                    Update_pictureBox2();
                }
            }
            catch { }
        }
        /// <summary>
        /// Deletes files directly inside dir_. Subfolders are not touched. Any error, such as a
        /// missing folder, stops the remaining deletions and is ignored.
        /// </summary>
        private void Dir_Delete(string dir_)
        {
            try
            {
                string[] dira = Directory.GetFiles(dir_);
                foreach (string x in dira)
                {
                    File.Delete(x);
                }
            }
            catch { }
        }
        /// <summary>
        /// Makes New_ hold Old's files. The target is created if absent, or its top-level files are
        /// deleted first, so CopyTo, which does not overwrite, does not hit existing files.
        /// Subfolders are copied by recursion, which empties each target subfolder the same way.
        /// Errors such as a missing source are not caught here and reach the caller's catch,
        /// skipping the caller's later steps.
        /// </summary>
        private void Dir_Copy(string Old, string New_)
        {
            if (Directory.Exists(New_) == false)
            {
                Directory.CreateDirectory(New_);
            }
            else
            {
                Dir_Delete(New_);
            }
            DirectoryInfo diSource = new DirectoryInfo(Old);

            foreach (FileInfo fi in diSource.GetFiles())
                fi.CopyTo(Path.Combine(New_, fi.Name));

            foreach (DirectoryInfo diSourceSubDir in diSource.GetDirectories())
            {
                Dir_Copy(Path.Combine(Old, diSourceSubDir.Name), Path.Combine(New_, diSourceSubDir.Name));
            }
        }

        /// <summary>
        /// Copies program Old's frame count and clip settings into program New_. Paths are rebuilt
        /// rather than copied: BaseDir becomes the Prog{New_} folder when the source had one, and
        /// dir becomes that folder plus Name + ".qpf" when Name is set. For example, a clip named
        /// "3_Vector" copied to program 2 gets Dir_Work\Prog2\3_Vector.qpf. All Res fields are
        /// reset to 0.
        /// </summary>
        private void PROG_COPY(int Old, int New_)
        {
            Prj.Prog_FramMax[New_] = Prj.Prog_FramMax[Old];
            string strDir = Prj.Dir_Work + "\\" + "Prog" + New_.ToString();

            for (int u = 0; u < Fixa; u++)
            {
                MOV[New_, u].BaseDir = null;
                if (MOV[Old, u].BaseDir != null)
                {
                    MOV[New_, u].BaseDir = strDir;
                }
                MOV[New_, u].CadrDisp = MOV[Old, u].CadrDisp;
                MOV[New_, u].CadrSource = MOV[Old, u].CadrSource;
                MOV[New_, u].dir = null;
                MOV[New_, u].Film_Text = MOV[Old, u].Film_Text;
                MOV[New_, u].Film_Text_Mono = MOV[Old, u].Film_Text_Mono;
                MOV[New_, u].lenth = MOV[Old, u].lenth;
                MOV[New_, u].lenth_real = MOV[Old, u].lenth_real;
                MOV[New_, u].Mode = MOV[Old, u].Mode;
                if (MOV[Old, u].Name != null)
                {
                    string Dir_qpf = strDir + "\\" + MOV[Old, u].Name + ".qpf";
                    MOV[New_, u].dir = Dir_qpf;
                }
                MOV[New_, u].Name = MOV[Old, u].Name;
                MOV[New_, u].OffsetText = MOV[Old, u].OffsetText;
                MOV[New_, u].SlowSpeed = MOV[Old, u].SlowSpeed;
                MOV[New_, u].stop = MOV[Old, u].stop;
                MOV[New_, u].strat = MOV[Old, u].strat;

                MOV[New_, u].T_Code_EffA = MOV[Old, u].T_Code_EffA;
                MOV[New_, u].T_Code_EffB = MOV[Old, u].T_Code_EffB;
                MOV[New_, u].T_Code_EffC = MOV[Old, u].T_Code_EffC;
                MOV[New_, u].T_Code_EffD = MOV[Old, u].T_Code_EffD;
                MOV[New_, u].T_Font_Index = MOV[Old, u].T_Font_Index;
                MOV[New_, u].T_Font_Style = MOV[Old, u].T_Font_Style;
                MOV[New_, u].T_Gam_A = MOV[Old, u].T_Gam_A;
                MOV[New_, u].T_Gam_B = MOV[Old, u].T_Gam_B;
                MOV[New_, u].T_Gam_C = MOV[Old, u].T_Gam_C;
                MOV[New_, u].T_Gam_D = MOV[Old, u].T_Gam_D;
                MOV[New_, u].T_LeftRight = MOV[Old, u].T_LeftRight;
                MOV[New_, u].T_3D_Dynamic = MOV[Old, u].T_3D_Dynamic;
                MOV[New_, u].T_Mode_Effect = MOV[Old, u].T_Mode_Effect;
                MOV[New_, u].T_Repeat_B = MOV[Old, u].T_Repeat_B;
                MOV[New_, u].T_Size_Font_Index = MOV[Old, u].T_Size_Font_Index;
                MOV[New_, u].T_AntiAlias = MOV[Old, u].T_AntiAlias;
                MOV[New_, u].T_3D_Static = MOV[Old, u].T_3D_Static;

                MOV[New_, u].T_Stop_AB = MOV[Old, u].T_Stop_AB;
                MOV[New_, u].T_Stop_BC = MOV[Old, u].T_Stop_BC;
                MOV[New_, u].T_Text = MOV[Old, u].T_Text;
                MOV[New_, u].Film_Text_trackbar_ = MOV[Old, u].Film_Text_trackbar_;
                MOV[New_, u].T_Text_H = MOV[Old, u].T_Text_H;
                MOV[New_, u].T_Text_Skirt = MOV[Old, u].T_Text_Skirt;
                MOV[New_, u].T_Text_W = MOV[Old, u].T_Text_W;
                MOV[New_, u].Text_Color = MOV[Old, u].Text_Color;
                MOV[New_, u].FilmText_CadrDisp = MOV[Old, u].FilmText_CadrDisp;
                MOV[New_, u].T_Angel = MOV[Old, u].T_Angel;
                MOV[New_, u].T_Angel_Offset = MOV[Old, u].T_Angel_Offset;

                MOV[New_, u].Res2 = 0;
                MOV[New_, u].Res3 = 0;
                MOV[New_, u].Res4 = 0;
                MOV[New_, u].Res5 = 0;
                MOV[New_, u].Res6 = 0;
                MOV[New_, u].Res7 = 0;
                MOV[New_, u].Res8 = 0;
                MOV[New_, u].Res9 = 0;
                MOV[New_, u].Res10 = 0;
                MOV[New_, u].Res11 = 0;
                MOV[New_, u].Res12 = 0;
                MOV[New_, u].Res13 = 0;
                MOV[New_, u].Res14 = 0;
                MOV[New_, u].Res15 = 0;
                MOV[New_, u].Res16 = 0;
                MOV[New_, u].Res17 = 0;
                MOV[New_, u].Res18 = 0;
                MOV[New_, u].Res19 = 0;
                MOV[New_, u].Res20 = 0;
                MOV[New_, u].Res21 = 0;
                MOV[New_, u].Res22 = 0;
                MOV[New_, u].Res23 = 0;
                MOV[New_, u].Res24 = 0;
                MOV[New_, u].Res25 = 0;
                MOV[New_, u].Res26 = 0;
                MOV[New_, u].Res27 = 0;
                MOV[New_, u].Res28 = 0;
                MOV[New_, u].Res29 = 0;
                MOV[New_, u].Res30 = 0;
                MOV[New_, u].Res31 = 0;
            }
        }
        /// <summary>
        /// Resets the clip fields of one MOV row to null or 0. The CadrDisp, CadrSource and
        /// FilmText_CadrDisp rectangles, the Res fields and the program's frame count are left
        /// unchanged.
        /// </summary>
        private void MOV_Clear(int indx)
        {
            for (int m = 0; m < Fixa; m++)
            {
                MOV[indx, m].BaseDir = null;
                MOV[indx, m].dir = null;
                MOV[indx, m].Film_Text = 0;
                MOV[indx, m].Film_Text_Mono = 0;
                MOV[indx, m].lenth = 0;
                MOV[indx, m].lenth_real = 0;
                MOV[indx, m].Mode = null;
                MOV[indx, m].Name = null;
                MOV[indx, m].OffsetText.X = 0;
                MOV[indx, m].OffsetText.Y = 0;
                MOV[indx, m].SlowSpeed = 0;
                MOV[indx, m].stop = 0;
                MOV[indx, m].strat = 0;
                MOV[indx, m].T_Code_EffA = 0;
                MOV[indx, m].T_Code_EffB = 0;
                MOV[indx, m].T_Code_EffC = 0;
                MOV[indx, m].T_Code_EffD = 0;
                MOV[indx, m].T_Font_Index = 0;
                MOV[indx, m].T_Font_Style = 0;
                MOV[indx, m].T_Gam_A = 0;
                MOV[indx, m].T_Gam_B = 0;
                MOV[indx, m].T_Gam_C = 0;
                MOV[indx, m].T_Gam_D = 0;
                MOV[indx, m].T_LeftRight = 0;
                MOV[indx, m].T_3D_Dynamic = 0;
                MOV[indx, m].T_Mode_Effect = 0;
                MOV[indx, m].T_Repeat_B = 0;
                MOV[indx, m].T_Size_Font_Index = 0;
                MOV[indx, m].T_AntiAlias = 0;
                MOV[indx, m].T_3D_Static = 0;
                MOV[indx, m].T_Stop_AB = 0;
                MOV[indx, m].T_Stop_BC = 0;
                MOV[indx, m].T_Text = null;
                MOV[indx, m].Film_Text_trackbar_ = 0;
                MOV[indx, m].T_Text_H = 0;
                MOV[indx, m].T_Text_Skirt = 0;
                MOV[indx, m].T_Text_W = 0;
                MOV[indx, m].Text_Color = 0;
                MOV[indx, m].T_Angel = 0;
                MOV[indx, m].T_Angel_Offset = 0;
            }
        }
        #endregion
        #region TOOLS CODE EFK
        /// <summary>
        /// Adds a vector clip to the selected program through Form_Vector. It requires a VECTOR
        /// folder containing 0.jpg beside the application, a work folder and an active program.
        /// When the dialog returns OK, the new clip goes into the first free clip slot of the
        /// program and playback restarts from frame 0. On cancel, the saved index values are
        /// restored.
        /// </summary>
        private void vector_Click(object sender, EventArgs e)
        {
            int P = 0, M = 0;
            string dir_vec = Application.StartupPath + "\\VECTOR\\0.jpg";
           
            if (File.Exists(dir_vec))
            {
                if (Prj.Dir_Work != null)
                {
                    timer1.Stop();
                    bool P_Active = false;
                    for (int p = 0; p < Fixa; p++)
                    {
                        if (Prj.Prog_Active[p] == 1)
                        {
                            P_Active = true;
                        }
                    }
                    if (P_Active)
                    {
                        // Saves the current index values so they can be restored on cancel or when
                        // the program is full.
                        P = M_Indx;
                        M = P_Indx;
                        M_Indx = 0;
                        M_Indx = 0;
                        // Finds the first clip slot whose Mode is null. M_Indx reaching Fixa means
                        // every slot is used.
                        for (; M_Indx < Fixa; M_Indx++)
                        {
                            if (MOV[P_Indx, M_Indx].Mode == null)
                            {
                                break;
                            }
                        }
                        if (M_Indx == Fixa)
                        {
                            M_Indx = P;
                            MessageBox.Show("برنامه پر است");
                            return;
                        }
                        Form_Vector FORM = new Form_Vector();
                        FORM.dir_Vector = Application.StartupPath + "\\VECTOR";
                        FORM.Prj_Width = Prj.width;
                        FORM.Prj_Height = Prj.height;
                        // The preview timer uses the same interval as the main playback speed.
                        FORM.timer1.Interval = Timer_SetSpeed(Prj.Speed);
                        FORM.CadrDisp = new Rectangle(0, 0, Prj.width, Prj.height);
                        FORM.numericWidth.Value = Prj.width;
                        FORM.numericHeight.Value = Prj.height;
                        FORM.Select_Indexُ = 0;
                        string Dir_Prog_ = (Prj.Dir_Work + "\\" + "Prog" + P_Indx.ToString());
                        // Matches the clip path built after OK, because Name is made from
                        // MoveIndex before it is incremented.
                        FORM.dir = Dir_Prog_ + "\\" + Prj.MoveIndex.ToString() + "_Vector.qpf";
                        // The default length follows the longest text clip in the program.
                        FORM.numericUpDown1.Value = GetFramTextInProgram(P_Indx);

                        if (FORM.ShowDialog() == DialogResult.OK)
                        {
                            // Element 2 of the film info is used as the clip's length, stop and
                            // real length.
                            int[] info = QPFilm_Info(FORM.dir);
                            MOV[P_Indx, M_Indx].lenth = info[2];
                            MOV[P_Indx, M_Indx].strat = 0;
                            MOV[P_Indx, M_Indx].stop = info[2];
                            MOV[P_Indx, M_Indx].lenth_real = info[2];
                            MOV[P_Indx, M_Indx].CadrDisp = FORM.CadrDisp;
                            MOV[P_Indx, M_Indx].CadrSource = FORM.CadrDisp;
                            MOV[P_Indx, M_Indx].FilmText_CadrDisp = FORM.FilmText_CadrDisp;
                            MOV[P_Indx, M_Indx].Mode = "V";
                            MOV[P_Indx, M_Indx].Name = Prj.MoveIndex.ToString() + "_Vector";
                            Prj.MoveIndex++;
                            MOV[P_Indx, M_Indx].BaseDir = Dir_Prog_;
                            // Creating a folder that already exists is allowed.
                            Directory.CreateDirectory(Dir_Prog_);
                            MOV[P_Indx, M_Indx].dir = Dir_Prog_ + "\\" + MOV[P_Indx, M_Indx].Name + ".qpf";

                            // Overrides the length read from the file with the form's value, so
                            // lenth can differ from stop and lenth_real.
                            MOV[P_Indx, M_Indx].lenth = (int)FORM.numericUpDown1.Value;
                            MOV[P_Indx, M_Indx].T_Code_EffA = FORM.comboBox1.SelectedIndex;
                            MOV[P_Indx, M_Indx].T_Gam_A = (int)FORM.Select_Indexُ;
                            MOV[P_Indx, M_Indx].T_Gam_B = FORM.vScrollBar1.Value;
                            MOV[P_Indx, M_Indx].T_Gam_C = FORM.Loc_Rectangel.X;
                            MOV[P_Indx, M_Indx].T_Gam_D = FORM.Loc_Rectangel.Y;
                            MOV[P_Indx, M_Indx].Film_Text = FORM.V_FilmText;
                            MOV[P_Indx, M_Indx].Film_Text_Mono = FORM.V_FilmText_Mono;

                            // Sets the project frame maximum to the new clip's stop frame before
                            // the views are refreshed.
                            Prj.FramMax = MOV[P_Indx, M_Indx].stop;
                            vScrollBar1_Enshore_Visable();
                            Update_Tab1(1);
                            Update_Rect(P_Indx, M_Indx);
                            Tree();
                            Update_pictureBox2();
                            Update_Prog_FramMax();
                            Play(0, P_Indx);
                        }
                        else
                        {
                            this.M_Indx = P;
                            this.P_Indx = M;
                        }
                        FORM.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("لطفا برنامه را انتخاب کنید");
                    }
                }
   
            }
            else
            {
                // Shown when VECTOR\0.jpg is missing. The message includes the application's
                // startup folder.
                string m1 = "لطفا فولدر";
                string m2 = " VECTOR ";
                string m3 = "را از روی دی وی دی در محل نصب نرم افزار کپی کنید";
                string m4 = Environment.NewLine + Environment.NewLine + "محل نصب نرم افزار :";
                string m5 = Environment.NewLine + Application.StartupPath;
                MessageBox.Show(m3 + m2 + m1 + m4 + m5);
            }

        }
        /// <summary>
        /// Returns the largest lenth_real among clips with Mode "T" in program p, or 200 when there
        /// are none or all are 0. For example, text clips of 120 and 300 frames give 300.
        /// </summary>
        private int GetFramTextInProgram(int p)
        {
            int count = 0;
            for (int i = 0; i < Fixa; i++)
            {
                if (MOV[p, i].Mode == "T")
                {
                    if (MOV[p, i].lenth_real > count)
                    {
                        count = MOV[p, i].lenth_real;
                    }
                }
            }
            if (count == 0)
            {
                count = 200;
            }
            return count;

        }
        #endregion
        #region ABOUT US
        /// <summary>
        /// Shows a fixed block of text lines, joined by line breaks, in a message box.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Name = "V4.5";
            string Ver = "FENVENIA Electronic";
            string Cop = "Copyright (C) 2017";
            string com = "";
            string txt = "Whatever God wills";
            string QPE = "www.qpe.example";
            MessageBox.Show(txt + Environment.NewLine + Environment.NewLine + Name + Environment.NewLine + Ver + Environment.NewLine + Cop + Environment.NewLine + com + Environment.NewLine + QPE);

        }
        #endregion

        #region Zoom
        /// <summary>
        /// Zooms in by one step, up to 4, which makes the divisor in pictureBox1_MouseMove at most
        /// 5.
        /// </summary>
        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            if (Prj.Zoom < 4)
            {
                Prj.Zoom ++;
                Update_Zoom();
            }
        }
        /// <summary>
        /// Zooms out by one step, down to 0, where screen and frame pixels match.
        /// </summary>
        private void toolStripButton11_Click(object sender, EventArgs e)
        {
            if (Prj.Zoom > 0)
            {
                Prj.Zoom--;
                Update_Zoom();
            }
        }
        #endregion

        #endregion
        #region CAD


        /// <summary>
        /// Redraws the program tree for the new scroll position.
        /// </summary>
        private void vScrollBar2_Scroll(object sender, ScrollEventArgs e)
        {
            Tree();
        }
        #endregion
    }
}
