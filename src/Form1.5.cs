/*
 * Loads and stores the project file of a clip editor built on Form1, and drives part of its
 * editing UI. A project file holds a leading int, the Prj settings, one Prog_Active/Prog_FramMax
 * pair per program, then one record per named MOV[i, j] slot with its settings, Mode, Name,
 * optional T_Text and the bytes of its .qpf film. Opening writes each film back under Work\ProgK,
 * and saving reads it from MOV.dir. Project_Save_V43_ writes the record layout that
 * Project_Open_V43 reads, while Project_Save writes a longer one, and the Open menu picks a reader
 * from Project_Open_CHEK's result. The numeric boxes and the mouse handler feed the clip rectangle
 * CadrDisp, which MOV and Prj share, and the zoom, speed, close and export handlers work on the
 * same Prj and MOV state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using System.Timers;

using System.Drawing.Imaging;

namespace QP_V4
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads a project in the layout written by Project_Save_V43_ into Prj and MOV, recreating
        /// each clip's .qpf film under the Work folder, then refreshes the view and starts playback
        /// from frame 0. Any failure, such as a short file or a rejected clip name, is caught and
        /// reported in a message box, and fields already read keep the values they were given.
        /// </summary>
        public void Project_Open_V43(String dir)
        {
            try
            {
                // The using declaration closes the file also when a read below throws.
                using System.IO.FileStream fs = new System.IO.FileStream(dir, FileMode.Open);
                BinaryReader reader = new BinaryReader(fs);
                // len is the total file size; it is compared with Position before each record to
                // find the end.
                long len = reader.BaseStream.Length;
                // Leading int, which Project_Save_V43_ writes as 0 and Project_Save as 1; this
                // reader does not check it and reads the rest as the V43 layout.
                int QPP_Type = reader.ReadInt32();

                // Twelve header ints in the order Project_Save_V43_ writes them; any change here
                // must match that writer.
                Prj.FramMax = reader.ReadInt32();
                Prj.width = (reader.ReadInt32());
                Prj.height = (reader.ReadInt32());
                Prj.MoveIndex = (reader.ReadInt32());
                Prj.Speed = (reader.ReadInt32());
                Prj.DATA = reader.ReadInt32();
                Prj.Majol = reader.ReadInt32();
                Prj.MainBord = reader.ReadInt32();
                Prj.OE = reader.ReadInt32();
                Prj.Fead = reader.ReadInt32();
                Prj.Zoom = reader.ReadInt32();
                Prj.Time = reader.ReadInt32();

                // Fixa Prog_Active/Prog_FramMax pairs come before the first clip record.
                for (int i = 0; i < Fixa; i++)
                {
                    Prj.Prog_Active[i] = reader.ReadInt32();
                    Prj.Prog_FramMax[i] = reader.ReadInt32();
                }

                // Scratch buffers; each read below replaces them with a new array.
                char[] p = new char[100];
                int lena = 0;
                Byte[] bmp = new byte[100];

                for (int i = 0; i < Fixa; i++)
                {
                    for (int j = 0; j < Fixa; j++)
                    {
                        // The savers write records only for clips with a Name, so a file usually
                        // holds fewer than Fixa*Fixa records, and may hold none. Reaching the end
                        // of the stream stops both loops; setting i to Fixa ends the outer one.
                        if (reader.BaseStream.Position == len)
                        {
                            i = Fixa;
                            break;
                        }
                        // Slot indices, which the saver writes from its loop counters i and j, so
                        // each record goes back to the slot it came from.
                        int k = reader.ReadInt32();
                        int l = reader.ReadInt32();

                        // The field order from here to SlowSpeed mirrors Project_Save_V43_
                        // exactly; each ReadInt32 takes 4 bytes, so one missing or extra read
                        // shifts every later field and record.
                        MOV[k, l].CadrDisp.X = (reader.ReadInt32());
                        MOV[k, l].CadrDisp.Y = (reader.ReadInt32());
                        MOV[k, l].CadrDisp.Width = (reader.ReadInt32());
                        MOV[k, l].CadrDisp.Height = (reader.ReadInt32());
                        MOV[k, l].CadrSource.X = (reader.ReadInt32());
                        MOV[k, l].CadrSource.Y = (reader.ReadInt32());
                        MOV[k, l].CadrSource.Width = (reader.ReadInt32());
                        MOV[k, l].CadrSource.Height = (reader.ReadInt32());
                        MOV[k, l].lenth = (reader.ReadInt32());
                        MOV[k, l].lenth_real = (reader.ReadInt32());
                        MOV[k, l].OffsetText.X = (reader.ReadInt32());
                        MOV[k, l].OffsetText.Y = (reader.ReadInt32());
                        MOV[k, l].stop = (reader.ReadInt32());
                        MOV[k, l].strat = (reader.ReadInt32());
                        MOV[k, l].T_3D_Static = (reader.ReadInt32());
                        MOV[k, l].T_Code_EffA = (reader.ReadInt32());
                        MOV[k, l].T_Code_EffB = (reader.ReadInt32());
                        MOV[k, l].T_Code_EffC = (reader.ReadInt32());
                        MOV[k, l].T_Code_EffD = (reader.ReadInt32());
                        MOV[k, l].T_Font_Index = (reader.ReadInt32());
                        MOV[k, l].T_Font_Style = (reader.ReadInt32());
                        MOV[k, l].T_Gam_A = (reader.ReadInt32());
                        MOV[k, l].T_Gam_B = (reader.ReadInt32());
                        MOV[k, l].T_Gam_C = (reader.ReadInt32());
                        MOV[k, l].T_Gam_D = (reader.ReadInt32());
                        MOV[k, l].T_Mode_Effect = (reader.ReadInt32());
                        MOV[k, l].T_Repeat_B = (reader.ReadInt32());
                        MOV[k, l].T_Size_Font_Index = (reader.ReadInt32());
                        MOV[k, l].Text_Color = (reader.ReadInt32());
                        MOV[k, l].Film_Text_trackbar_ = (reader.ReadInt32());
                        MOV[k, l].T_Text_H = (reader.ReadInt32());
                        MOV[k, l].T_Text_Skirt = (reader.ReadInt32());
                        MOV[k, l].T_Text_W = (reader.ReadInt32());
                        MOV[k, l].T_Stop_AB = (reader.ReadInt32());
                        MOV[k, l].T_LeftRight = (reader.ReadInt32());
                        MOV[k, l].T_Stop_BC = (reader.ReadInt32());
                        MOV[k, l].T_AntiAlias = (reader.ReadInt32());
                        MOV[k, l].T_3D_Dynamic = (reader.ReadInt32());
                        MOV[k, l].Film_Text = (reader.ReadInt32());
                        MOV[k, l].Film_Text_Mono = (reader.ReadInt32());
                        //---
                        MOV[k, l].Res6 = (reader.ReadInt32());
                        MOV[k, l].Res7 = (reader.ReadInt32());
                        MOV[k, l].Res8 = (reader.ReadInt32());
                        MOV[k, l].Res9 = (reader.ReadInt32());
                        MOV[k, l].Res10 = (reader.ReadInt32());
                        MOV[k, l].Res11 = (reader.ReadInt32());
                        MOV[k, l].Res12 = (reader.ReadInt32());
                        MOV[k, l].Res13 = (reader.ReadInt32());
                        MOV[k, l].Res14 = (reader.ReadInt32());
                        MOV[k, l].Res15 = (reader.ReadInt32());
                        MOV[k, l].Res16 = (reader.ReadInt32());
                        MOV[k, l].Res17 = (reader.ReadInt32());
                        MOV[k, l].Res18 = (reader.ReadInt32());
                        MOV[k, l].SlowSpeed = (reader.ReadInt32());
                        //-----------------------
                        lena = (reader.ReadInt32());
                        // new string(p, 0, lena) needs lena chars; at a truncated end ReadChars
                        // returns fewer, the constructor throws, and the catch reports it.
                        p = reader.ReadChars(lena);
                        MOV[k, l].Mode = (new string(p, 0, lena));
                        lena = (reader.ReadInt32());
                        p = reader.ReadChars(lena);
                        MOV[k, l].Name = (new string(p, 0, lena));
                        // A zero count means the saver had no T_Text, and then T_Text keeps the
                        // slot's earlier value, which the Open menu clears to null before loading.
                        lena = reader.ReadInt32();
                        if (lena != 0)
                        {
                            p = reader.ReadChars(lena);
                            MOV[k, l].T_Text = (new string(p, 0, lena));
                        }

                        // Each program k gets its own subfolder of the Work folder beside the
                        // executable, so a clip named clip in program 3 ends up at
                        // Work\Prog3\clip.qpf.
                        Prj.Dir_Work = Application.StartupPath + "\\Work";
                        String RDir = Prj.Dir_Work + "\\Prog" + k.ToString();
                        MOV[k, l].BaseDir = RDir;
                        MOV[k, l].dir = RDir + "\\" + MOV[k, l].Name + ".qpf";

                        // Both paths are made absolute and the base gets exactly one trailing
                        // separator, so a Name whose .. segments resolve outside the program
                        // folder is refused; for example, ..\Prog10\x under Work\Prog1 resolves
                        // into Work\Prog10 and fails the prefix test.
                        string fullBase = Path.GetFullPath(RDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        if (!Path.GetFullPath(MOV[k, l].dir).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new InvalidDataException("Invalid clip name in project file: " + MOV[k, l].Name);
                        }

                        // Creates the program folder if it is missing and keeps it if it already
                        // exists.
                        Directory.CreateDirectory(MOV[k, l].BaseDir);
                        //-------------------------------------
                        lena = reader.ReadInt32();
                        bmp = reader.ReadBytes(lena);
                        System.IO.File.WriteAllBytes(MOV[k, l].dir, bmp);

                    }
                }

                // Closes the file before the UI work below, so it is not held open while playback
                // is set up.
                reader.Close();
                //-------------UPDADE------------------
                Update_Screen();
                Update_Rect(0, 0);
                P_Indx = 0;
                M_Indx = 0;
                Tree();
                Update_pictureBox2();
                Update_Tab1(1);
                // Applies the loaded speed step to the timer and shows the same step in the combo;
                // a step outside the combo's item range throws, and the catch reports it.
                Timer_SetSpeed(Prj.Speed);
                toolStripComboBox5.SelectedIndex = Prj.Speed;

                Config_SET();
                //----------------------------------
                Play(0, P_Indx);

            }
            catch (Exception ex)
            {
                // Clips added after a failed open go to the Work folder, as after a good one.
                Prj.Dir_Work = Application.StartupPath + "\\Work";
                // These two fixed notes are shown after the exception text, one per line.
                string Erorr1 = "خطا 1 = پروژه را از روی دی وی دی باز نکنید ";
                string Erorr2 = "خطا 2 = ممکن است فایل ورژن قدیم باشد ";
                MessageBox.Show("خطا"+Environment.NewLine+ ex.Message + Environment.NewLine + Erorr1 + Environment.NewLine + Erorr2);
            }
        }

        /// <summary>
        /// Writes the full project with leading int 1: 45 header values, the program pairs, then
        /// one record per named clip with more fields than the V43 layout, followed by its .qpf
        /// bytes. FileMode.Create truncates an existing file first. Project_Open_V43 does not read
        /// this layout. Errors in reading a film propagate to the caller.
        /// </summary>
        public void Project_Save(String dir)
        {
            System.IO.FileStream fs = new System.IO.FileStream(dir, FileMode.Create);
            // The using declaration closes the file also when a clip's film cannot be read.
            using BinaryWriter writer = new BinaryWriter(fs);
            // Format marker; Project_Save_V43_ writes 0 here instead.
            writer.Write(1);

            writer.Write(Prj.FramMax);
            writer.Write(Prj.width);
            writer.Write(Prj.height);
            writer.Write(Prj.MoveIndex);
            writer.Write(Prj.Speed);
            writer.Write(Prj.DATA);
            writer.Write(Prj.Majol);
            writer.Write(Prj.MainBord);
            writer.Write(Prj.OE);
            writer.Write(Prj.Fead);
            writer.Write(Prj.Zoom);
            writer.Write(Prj.Time);
            // The values from Gama through res31 exist only in this layout; the V43 layout ends
            // its header at Time.
            writer.Write(Prj.Gama);
            writer.Write(Prj.Remote);
            writer.Write(Prj.RemoteReg);
            writer.Write(Prj.res2);
            writer.Write(Prj.res3);
            writer.Write(Prj.res4);
            writer.Write(Prj.res5);
            writer.Write(Prj.res6);
            writer.Write(Prj.res7);
            writer.Write(Prj.res8);
            writer.Write(Prj.res9);
            writer.Write(Prj.res10);
            writer.Write(Prj.res11);
            writer.Write(Prj.res12);
            writer.Write(Prj.res13);
            writer.Write(Prj.res14);
            writer.Write(Prj.res15);
            writer.Write(Prj.res16);
            writer.Write(Prj.res17);
            writer.Write(Prj.res18);
            writer.Write(Prj.res19);
            writer.Write(Prj.res20);
            writer.Write(Prj.res21);
            writer.Write(Prj.res22);
            writer.Write(Prj.res23);
            writer.Write(Prj.res24);
            writer.Write(Prj.res25);
            writer.Write(Prj.res26);
            writer.Write(Prj.res27);
            writer.Write(Prj.res28);
            writer.Write(Prj.res29);
            writer.Write(Prj.res30);
            writer.Write(Prj.res31);

            // Fixa pairs are always written, whatever the number of clips.
            for (int i = 0; i < Fixa; i++)
            {
                writer.Write(Prj.Prog_Active[i]);
                writer.Write(Prj.Prog_FramMax[i]);
            }

            char[] p = new char[100];
            Byte[] bmp = new byte[100];

            for (int i = 0; i < Fixa; i++)
            {
                for (int j = 0; j < Fixa; j++)
                {
                    // Only slots with a Name are written, so the file has no record count and the
                    // reader stops at the end of the stream.
                    if (MOV[i, j].Name != null)
                    {

                        // Slot coordinates go first so a reader can put the record back at MOV[i,
                        // j].
                        writer.Write(i);
                        writer.Write(j);

                        writer.Write(MOV[i, j].CadrDisp.X);
                        writer.Write(MOV[i, j].CadrDisp.Y);
                        writer.Write(MOV[i, j].CadrDisp.Width);
                        writer.Write(MOV[i, j].CadrDisp.Height);
                        writer.Write(MOV[i, j].CadrSource.X);
                        writer.Write(MOV[i, j].CadrSource.Y);
                        writer.Write(MOV[i, j].CadrSource.Width);
                        writer.Write(MOV[i, j].CadrSource.Height);
                        // FilmText_CadrDisp is stored only in this layout.
                        writer.Write(MOV[i, j].FilmText_CadrDisp.X);
                        writer.Write(MOV[i, j].FilmText_CadrDisp.Y);
                        writer.Write(MOV[i, j].FilmText_CadrDisp.Width);
                        writer.Write(MOV[i, j].FilmText_CadrDisp.Height);
                        writer.Write(MOV[i, j].lenth);
                        writer.Write(MOV[i, j].lenth_real);
                        writer.Write(MOV[i, j].OffsetText.X);
                        writer.Write(MOV[i, j].OffsetText.Y);
                        writer.Write(MOV[i, j].stop);
                        writer.Write(MOV[i, j].strat);
                        writer.Write(MOV[i, j].T_3D_Static);
                        writer.Write(MOV[i, j].T_Code_EffA);
                        writer.Write(MOV[i, j].T_Code_EffB);
                        writer.Write(MOV[i, j].T_Code_EffC);
                        writer.Write(MOV[i, j].T_Code_EffD);
                        writer.Write(MOV[i, j].T_Font_Index);
                        writer.Write(MOV[i, j].T_Font_Style);
                        writer.Write(MOV[i, j].T_Gam_A);
                        writer.Write(MOV[i, j].T_Gam_B);
                        writer.Write(MOV[i, j].T_Gam_C);
                        writer.Write(MOV[i, j].T_Gam_D);
                        writer.Write(MOV[i, j].T_Mode_Effect);
                        writer.Write(MOV[i, j].T_Repeat_B);
                        writer.Write(MOV[i, j].T_Size_Font_Index);
                        writer.Write(MOV[i, j].Text_Color);
                        writer.Write(MOV[i, j].Film_Text_trackbar_);
                        writer.Write(MOV[i, j].T_Text_H);
                        writer.Write(MOV[i, j].T_Text_Skirt);
                        writer.Write(MOV[i, j].T_Text_W);
                        writer.Write(MOV[i, j].T_Stop_AB);
                        writer.Write(MOV[i, j].T_LeftRight);
                        writer.Write(MOV[i, j].T_Stop_BC);
                        writer.Write(MOV[i, j].T_AntiAlias);
                        writer.Write(MOV[i, j].T_3D_Dynamic);
                        writer.Write(MOV[i, j].Film_Text);
                        writer.Write(MOV[i, j].Film_Text_Mono);
                        // SlowSpeed comes before T_Angel here, while the V43 layout puts it after
                        // Res18, so each reader must follow its own layout's order.
                        writer.Write(MOV[i, j].SlowSpeed);
                        writer.Write(MOV[i, j].T_Angel);
                        writer.Write(MOV[i, j].T_Angel_Offset);
                        writer.Write(MOV[i, j].Res2);
                        writer.Write(MOV[i, j].Res3);
                        writer.Write(MOV[i, j].Res4);
                        writer.Write(MOV[i, j].Res5);
                        //-----------------
                        writer.Write(MOV[i, j].Res6);
                        writer.Write(MOV[i, j].Res7);
                        writer.Write(MOV[i, j].Res8);
                        writer.Write(MOV[i, j].Res9);
                        writer.Write(MOV[i, j].Res10);
                        writer.Write(MOV[i, j].Res11);
                        writer.Write(MOV[i, j].Res12);
                        writer.Write(MOV[i, j].Res13);
                        writer.Write(MOV[i, j].Res14);
                        writer.Write(MOV[i, j].Res15);
                        writer.Write(MOV[i, j].Res16);
                        writer.Write(MOV[i, j].Res17);
                        writer.Write(MOV[i, j].Res18);
                        writer.Write(MOV[i, j].Res19);
                        writer.Write(MOV[i, j].Res20);
                        writer.Write(MOV[i, j].Res21);
                        writer.Write(MOV[i, j].Res22);
                        writer.Write(MOV[i, j].Res23);
                        writer.Write(MOV[i, j].Res24);
                        writer.Write(MOV[i, j].Res25);
                        writer.Write(MOV[i, j].Res26);
                        writer.Write(MOV[i, j].Res27);
                        writer.Write(MOV[i, j].Res28);
                        writer.Write(MOV[i, j].Res29);
                        writer.Write(MOV[i, j].Res30);
                        writer.Write(MOV[i, j].Res31);

                        // Mode must be non-null for any named clip, because ToCharArray on null
                        // throws NullReferenceException and nothing here catches it.
                        p = MOV[i, j].Mode.ToCharArray();
                        writer.Write(p.Length);
                        writer.Write(p);

                        p = MOV[i, j].Name.ToCharArray();
                        writer.Write(p.Length);
                        writer.Write(p);

                        // A null T_Text is stored as a zero count, which the reader takes as no
                        // text.
                        if (MOV[i, j].T_Text != null)
                        {
                            p = MOV[i, j].T_Text.ToCharArray();
                            writer.Write(p.Length);
                            writer.Write(p);

                        }
                        else
                        {
                            writer.Write(0);
                        }


                        // Embeds the clip's film file from MOV.dir; if that file is missing,
                        // ReadAllBytes throws and the exception leaves this method.
                        bmp = System.IO.File.ReadAllBytes(MOV[i, j].dir);
                        writer.Write(bmp.Length);
                        writer.Write(bmp);
                    }
                }
            }

            // The file is closed before Tree runs, so it is complete when the view refreshes; any
            // error from Tree is ignored.
            writer.Close();
            try
            {
                Tree();

            }
            catch { }
            Update_pictureBox2();
        }
        /// <summary>
        /// Writes the shorter layout with leading int 0 that Project_Open_V43 reads back: twelve
        /// header ints, the program pairs, and for each named clip the fields up to Film_Text_Mono,
        /// Res6..Res18, SlowSpeed, three strings and the film bytes. Any change to the order here
        /// must be made in Project_Open_V43 too.
        /// </summary>
        public void Project_Save_V43_(String dir)
        {
            System.IO.FileStream fs = new System.IO.FileStream(dir, FileMode.Create);
            // The using declaration closes the file also when a clip's film cannot be read.
            using BinaryWriter writer = new BinaryWriter(fs);
            // Format marker 0, which Project_Save writes as 1.
            writer.Write(0);

            writer.Write(Prj.FramMax);
            writer.Write(Prj.width);
            writer.Write(Prj.height);
            writer.Write(Prj.MoveIndex);
            writer.Write(Prj.Speed);
            writer.Write(Prj.DATA);
            writer.Write(Prj.Majol);
            writer.Write(Prj.MainBord);
            writer.Write(Prj.OE);
            writer.Write(Prj.Fead);
            writer.Write(Prj.Zoom);
            writer.Write(Prj.Time);

            for (int i = 0; i < Fixa; i++)
            {
                writer.Write(Prj.Prog_Active[i]);
                writer.Write(Prj.Prog_FramMax[i]);
            }

            char[] p = new char[100];
            Byte[] bmp = new byte[100];

            for (int i = 0; i < Fixa; i++)
            {
                for (int j = 0; j < Fixa; j++)
                {
                    // As in Project_Save, unnamed slots are skipped.
                    if (MOV[i, j].Name != null)
                    {

                        writer.Write(i);
                        writer.Write(j);

                        writer.Write(MOV[i, j].CadrDisp.X);
                        writer.Write(MOV[i, j].CadrDisp.Y);
                        writer.Write(MOV[i, j].CadrDisp.Width);
                        writer.Write(MOV[i, j].CadrDisp.Height);
                        writer.Write(MOV[i, j].CadrSource.X);
                        writer.Write(MOV[i, j].CadrSource.Y);
                        writer.Write(MOV[i, j].CadrSource.Width);
                        writer.Write(MOV[i, j].CadrSource.Height);
                        writer.Write(MOV[i, j].lenth);
                        writer.Write(MOV[i, j].lenth_real);
                        writer.Write(MOV[i, j].OffsetText.X);
                        writer.Write(MOV[i, j].OffsetText.Y);
                        writer.Write(MOV[i, j].stop);
                        writer.Write(MOV[i, j].strat);
                        writer.Write(MOV[i, j].T_3D_Static);
                        writer.Write(MOV[i, j].T_Code_EffA);
                        writer.Write(MOV[i, j].T_Code_EffB);
                        writer.Write(MOV[i, j].T_Code_EffC);
                        writer.Write(MOV[i, j].T_Code_EffD);
                        writer.Write(MOV[i, j].T_Font_Index);
                        writer.Write(MOV[i, j].T_Font_Style);
                        writer.Write(MOV[i, j].T_Gam_A);
                        writer.Write(MOV[i, j].T_Gam_B);
                        writer.Write(MOV[i, j].T_Gam_C);
                        writer.Write(MOV[i, j].T_Gam_D);
                        writer.Write(MOV[i, j].T_Mode_Effect);
                        writer.Write(MOV[i, j].T_Repeat_B);
                        writer.Write(MOV[i, j].T_Size_Font_Index);
                        writer.Write(MOV[i, j].Text_Color);
                        writer.Write(MOV[i, j].Film_Text_trackbar_);
                        writer.Write(MOV[i, j].T_Text_H);
                        writer.Write(MOV[i, j].T_Text_Skirt);
                        writer.Write(MOV[i, j].T_Text_W);
                        writer.Write(MOV[i, j].T_Stop_AB);
                        writer.Write(MOV[i, j].T_LeftRight);
                        writer.Write(MOV[i, j].T_Stop_BC);
                        writer.Write(MOV[i, j].T_AntiAlias);
                        writer.Write(MOV[i, j].T_3D_Dynamic);
                        writer.Write(MOV[i, j].Film_Text);
                        writer.Write(MOV[i, j].Film_Text_Mono);
                        //---
                        writer.Write(MOV[i, j].Res6);
                        writer.Write(MOV[i, j].Res7);
                        writer.Write(MOV[i, j].Res8);
                        writer.Write(MOV[i, j].Res9);
                        writer.Write(MOV[i, j].Res10);
                        writer.Write(MOV[i, j].Res11);
                        writer.Write(MOV[i, j].Res12);
                        writer.Write(MOV[i, j].Res13);
                        writer.Write(MOV[i, j].Res14);
                        writer.Write(MOV[i, j].Res15);
                        writer.Write(MOV[i, j].Res16);
                        writer.Write(MOV[i, j].Res17);
                        writer.Write(MOV[i, j].Res18);
                        writer.Write(MOV[i, j].SlowSpeed);
                        //-----
                        p = MOV[i, j].Mode.ToCharArray();
                        writer.Write(p.Length);
                        writer.Write(p);

                        p = MOV[i, j].Name.ToCharArray();
                        writer.Write(p.Length);
                        writer.Write(p);

                        if (MOV[i, j].T_Text != null)
                        {
                            p = MOV[i, j].T_Text.ToCharArray();
                            writer.Write(p.Length);
                            writer.Write(p);

                        }
                        else
                        {
                            writer.Write(0);
                        }


                        // ReadAllBytes throws if MOV.dir is missing; the using declaration closes
                        // the file and the exception goes to the caller.
                        bmp = System.IO.File.ReadAllBytes(MOV[i, j].dir);
                        writer.Write(bmp.Length);
                        writer.Write(bmp);
                    }
                }
            }

            writer.Close();
            try
            {
                Tree();

            }
            catch { }
            Update_pictureBox2();
        }

        /// <summary>
        /// Copies every file of sourceDirName into destDirName and, with copySubDirs, recurses into
        /// each subfolder. A missing source throws DirectoryNotFoundException, and CopyTo with
        /// overwrite false throws IOException when a destination file already exists, which stops
        /// the copy partway.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // Subfolders are listed before the destination is created, so a destination newly
            // created inside the source is not in the list.
            DirectoryInfo[] dirs = dir.GetDirectories();
            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = System.IO.Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, false);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = System.IO.Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Stops playback and asks for a .qpp file. On OK it clears the program counters and the
        /// identifying MOV fields, then loads the file. Cancel leaves the timer stopped and the
        /// project unchanged.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            System.Windows.Forms.OpenFileDialog oDATDialog = new System.Windows.Forms.OpenFileDialog();
            oDATDialog.Filter = "QPP Files (*.qpp)|*.qpp;";
            if (oDATDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Name is set to null for every slot because the savers write only named slots, so
                // without this the previous project's clips would be saved into the next file.
                // Fields not listed here, such as CadrDisp or the T_ settings, keep their old
                // values until a record overwrites them.
                Prj.MoveIndex = 0;
                for (int a = 0; a < Fixa; a++)
                {
                    Prj.Prog_Active[a] = 0;
                    Prj.Prog_FramMax[a] = 0;
                    for (int b = 0; b < Fixa; b++)
                    {
                        MOV[a, b].BaseDir = null;
                        MOV[a, b].dir = null;
                        MOV[a, b].lenth = 0;
                        MOV[a, b].lenth_real = 0;
                        MOV[a, b].Mode = null;
                        MOV[a, b].Name = null;
                        MOV[a, b].stop = 0;
                        MOV[a, b].strat = 0;
                        MOV[a, b].T_3D_Static = 0;
                        MOV[a, b].T_Text = null;
                    }
                }

                toolStripStatusLabel1.Text = "FENVENIA Electronic";
                // Dir_Save is set before loading, so the close prompt saves back to this file even
                // if the load fails.
                Prj.Dir_Save = oDATDialog.FileName;
                // A result of 0 selects the V43 reader, and any other value selects Project_Open.
                if (Project_Open_CHEK(oDATDialog.FileName)==0)
                {
                    Project_Open_V43(oDATDialog.FileName);
                }
                else
                {
                    Project_Open(oDATDialog.FileName);
                }

                // Runs after either reader, even when the V43 reader has caught an error.
                Tools_Visable();
            }
        }

        /// <summary>
        /// Maps speed steps 0..8 to timer intervals 200, 100, 65, 55, 45, 35, 25, 15 and 5; for
        /// example, s = 3 gives 55. Any other s leaves Interval unchanged, and the return value is
        /// the interval now in effect.
        /// </summary>
        private int Timer_SetSpeed(int s)
        {
            if (s == 0)
            {
                timer1.Interval = 200;
            }
            if (s == 1)
            {
                timer1.Interval = 100;
            }
            if (s == 2)
            {
                timer1.Interval = 65;
            }
            if (s == 3)
            {
                timer1.Interval = 55;
            }
            if (s == 4)
            {
                timer1.Interval = 45;
            }
            if (s == 5)
            {
                timer1.Interval = 35;
            }
            if (s == 6)
            {
                timer1.Interval = 25;
            }
            if (s == 7)
            {
                timer1.Interval = 15;
            }
            if (s == 8)
            {
                timer1.Interval = 5;
            }
            return timer1.Interval;
        }

        /// <summary>
        /// Clamps the box named by code so the rectangle stays inside Prj.width by Prj.height,
        /// writes the four position boxes into the current clip's CadrDisp and into Prj.CadrDisp,
        /// then recomputes strat and stop and replays. An empty code skips clamping.
        /// </summary>
        private void UPdate_CadrDisp(String code)
        {
            // Assigning a value outside a NumericUpDown's Minimum..Maximum throws
            // ArgumentOutOfRangeException; the empty catch then skips all remaining steps without
            // notice.
            try
            {
                if (code == "numericX")
                {
                    // Example: with width 128, numericWidth 40 and numericX 100, 128 - 40 = 88, so
                    // X becomes 88 and the right edge lands on 128. Only the box named by code is
                    // clamped; the others are used as they are.
                    if (numericX.Value > Prj.width - numericWidth.Value)
                    {
                        numericX.Value = Prj.width - numericWidth.Value;
                    }
                }
                if (code == "numericY")
                {
                    if (numericY.Value > Prj.height - numericHeight.Value)
                    {
                        numericY.Value = Prj.height - numericHeight.Value;
                    }
                }
                if (code == "numericWidth")
                {
                    if (numericWidth.Value > Prj.width - numericX.Value)
                    {
                        numericWidth.Value = Prj.width - numericX.Value;
                    }
                }
                if (code == "numericHeight")
                {
                    if (numericHeight.Value > Prj.height - numericY.Value)
                    {
                        numericHeight.Value = Prj.height - numericY.Value;
                    }
                }

                // The current clip is MOV[P_Indx, M_Indx]; Prj.CadrDisp gets the same rectangle,
                // and pictureBox1_MouseDown hit-tests against it.
                MOV[this.P_Indx, this.M_Indx].CadrDisp = new System.Drawing.Rectangle((int)numericX.Value, (int)numericY.Value, (int)numericWidth.Value, (int)numericHeight.Value);
                Prj.CadrDisp = MOV[this.P_Indx, this.M_Indx].CadrDisp;

                // stop is always strat plus the clip's lenth; for example, start 10 and lenth 25
                // give stop 35.
                int lenth = MOV[this.P_Indx, this.M_Indx].lenth;
                MOV[this.P_Indx, this.M_Indx].strat = (int)numericStart.Value;
                MOV[this.P_Indx, this.M_Indx].stop = (int)numericStart.Value + lenth;
                Update_pictureBox2();
                Update_Prog_FramMax();
                Play(0, P_Indx);
            }
            catch { }

        }

        /// <summary>
        /// Zoom holds the factor minus one: Zoom 0 shows 1x, and Zoom 2 sizes pictureBox1 to three
        /// times bmScreen. The label shows the factor, and Play redraws the current frame at the
        /// new size.
        /// </summary>
        private void Update_Zoom()
        {
            pictureBox1.Width = bmScreen.Width * (Prj.Zoom + 1);
            pictureBox1.Height = bmScreen.Height * (Prj.Zoom + 1);
            toolStripLabel2.Text = (Prj.Zoom + 1).ToString();
            Update_Screen();

            Play(Prj.frame, P_Indx);
        }

        /// <summary>
        /// Stops and disposes the timer so no tick runs during the dialogs, then offers to save
        /// only if some program has a positive Prog_FramMax. If the user answers yes and there is
        /// no Dir_Save, it asks for a path; cancelling that dialog saves nothing and the form still
        /// closes, since e.Cancel is never set. Saving uses Project_Save, the longer layout.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Stop();
            timer1.Dispose();

            int prove = 0;
            // prove stops at the first program that has frames; reaching Fixa means no program has
            // any.
            for (prove = 0; prove < Fixa; prove++)
            {
                if (Prj.Prog_FramMax[prove] > 0)
                {
                    break;
                }

            }
            if (prove != Fixa)
            {
                DialogResult res = System.Windows.Forms.MessageBox.Show("آیا پروژه ذخیره شود؟", "توجه", MessageBoxButtons.YesNo);
                if (res == System.Windows.Forms.DialogResult.Yes)
                {
                    if (Prj.Dir_Save == null)
                    {
                        System.Windows.Forms.SaveFileDialog oDATSaveDialog = new System.Windows.Forms.SaveFileDialog();
                        oDATSaveDialog.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
                        oDATSaveDialog.Filter = "QPP Files (*.qpp)|*.qpp;";
                        if (oDATSaveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            Prj.Dir_Save = oDATSaveDialog.FileName;
                            Project_Save(Prj.Dir_Save);
                            MessageBox.Show("پروژه ذخیره شد");
                        }
                    }
                    else
                    {
                        Project_Save(Prj.Dir_Save);
                        MessageBox.Show("پروژه ذخیره شد");
                    }
                }

            }
        }

        /// <summary>
        /// Exports only when Update_Prog_FramMax returns a positive value and some program has
        /// frames, and otherwise shows a message. It gives Form_Export_QPD the display settings,
        /// the program frame counts and ten location and timing fields of every MOV slot, then
        /// shows it modally and disposes it.
        /// </summary>
        private void exportQPDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Update_Prog_FramMax() > 0)
            {
                int prove = 0;
                for (prove = 0; prove < Fixa; prove++)
                {
                    if (Prj.Prog_FramMax[prove] > 0)
                    {
                        break;
                    }

                }
                if (prove != Fixa)
                {
                    System.Windows.Forms.SaveFileDialog oDATSaveDialog = new System.Windows.Forms.SaveFileDialog();
                    oDATSaveDialog.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
                    oDATSaveDialog.FileName = "Exp_LEDV3";
                    oDATSaveDialog.Filter = "QPD Files (*.qpd)|*.qpd;";
                    if (oDATSaveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Form_Export_QPD f = new Form_Export_QPD();
                        // The export form gets its own bitmap of project size rather than
                        // bmScreen.
                        f.bmScreen = new Bitmap(Prj.width, Prj.height);
                        f.Prj.ExportDIR = oDATSaveDialog.FileName;
                        f.Prj.BMCadrDisp = Prj.BMCadrDisp;
                        f.Prj.CadrDisp = Prj.CadrDisp;
                        f.Prj.dir = Prj.Dir_Work;
                        f.Prj.frame = Prj.frame;
                        f.Prj.frameMax = Prj.FramMax;
                        f.Prj.height = Prj.height;
                        f.Prj.MoveIndex = Prj.MoveIndex;
                        // name is the project file name without folder or extension, and it is
                        // null while Dir_Save is still null.
                        f.Prj.name = Path.GetFileNameWithoutExtension(Prj.Dir_Save); ;
                        f.Prj.width = Prj.width;
                        f.Prj.Prog = Prj.Prog_Active;
                        f.Prj.DATA = Prj.DATA;
                        f.Prj.OE = Prj.OE;
                        f.Prj.Fead = Prj.Fead;
                        f.Prj.HUB = Prj.Majol;
                        f.Prj.MainBord = Prj.MainBord;
                        // Speed is narrowed to a byte; the steps 0..8 fit.
                        f.Prj.speed = (Byte)Prj.Speed;

                        for (int a = 0; a < Fixa; a++)
                        {
                            f.Prog_FramMax[a] = Prj.Prog_FramMax[a];
                        }

                        // Only these ten fields are passed for each slot; text and effect settings
                        // stay with this form.
                        for (int a = 0; a < Fixa; a++)
                        {
                            for (int b = 0; b < Fixa; b++)
                            {
                                f.MOV[a, b].BaseDir = MOV[a, b].BaseDir;
                                f.MOV[a, b].CadrDisp = MOV[a, b].CadrDisp;
                                f.MOV[a, b].CadrSource = MOV[a, b].CadrSource;
                                f.MOV[a, b].dir = MOV[a, b].dir;
                                f.MOV[a, b].lenth = MOV[a, b].lenth;
                                f.MOV[a, b].lenth_real = MOV[a, b].lenth_real;
                                f.MOV[a, b].Mode = MOV[a, b].Mode;
                                f.MOV[a, b].Name = MOV[a, b].Name;
                                f.MOV[a, b].stop = MOV[a, b].stop;
                                f.MOV[a, b].strat = MOV[a, b].strat;
                            }
                        }


                        f.ShowDialog();
                        f.Dispose();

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

        /// <summary>
        /// A mouse press on the box applies the edit, and code names the box so only its value is
        /// clamped.
        /// </summary>
        private void numericX_MouseDown(object sender, MouseEventArgs e)
        {
            UPdate_CadrDisp("numericX");
        }

        /// <summary>
        /// Enter is key char 13; other keys do nothing here, so typing alone does not move the
        /// rectangle.
        /// </summary>
        private void numericX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                UPdate_CadrDisp("numericX");
            }
        }

        private void numericY_MouseDown(object sender, MouseEventArgs e)
        {
            UPdate_CadrDisp("numericY");
        }

        private void numericY_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                UPdate_CadrDisp("numericY");
            }
        }

        private void numericWidth_MouseDown(object sender, MouseEventArgs e)
        {
            UPdate_CadrDisp("numericWidth");
        }

        private void numericWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                UPdate_CadrDisp("numericWidth");
            }
        }

        private void numericHeight_MouseDown(object sender, MouseEventArgs e)
        {
            UPdate_CadrDisp("numericHeight");
        }

        private void numericHeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                UPdate_CadrDisp("numericHeight");
            }
        }

        /// <summary>
        /// numericStart passes an empty code, so no box is clamped and only strat and stop change
        /// while the rectangle is rewritten as it stands.
        /// </summary>
        private void numericStart_MouseDown(object sender, MouseEventArgs e)
        {
            UPdate_CadrDisp("");
        }

        private void numericStart_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                UPdate_CadrDisp("");
            }
        }

        /// <summary>
        /// Starts a drag on pictureBox1: converts the click to bitmap pixels, stops playback, saves
        /// the starting rectangle and point in Mouse, and sets Mouse.Code to the edge or inner area
        /// that was hit.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {

            try
            {
                // Divides by the zoom factor; for example, Zoom 1 gives factor 2, so a click at
                // (50, 30) maps to pixel (25, 15).
                int a = Prj.Zoom + 1;
                int X = e.X / a;
                int Y = e.Y / a;
                timer1.Stop();
                Mouse.start = true;
                Mouse.CadrDisp = Prj.CadrDisp;
                Mouse.loc = new System.Drawing.Point(X, Y);

                // Each band reaches 5 pixels either side with exclusive bounds, so 4 pixels count.
                // Later tests overwrite earlier ones: near the corner of X and Y the code is Y,
                // and W and H win over X and Y. When nothing matches, Mouse.Code keeps its
                // previous value.
                if (X < Prj.CadrDisp.X + 5 & X > Prj.CadrDisp.X - 5)
                {
                    Mouse.Code = "X";
                }
                if (Y < Prj.CadrDisp.Y + 5 & Y > Prj.CadrDisp.Y - 5)
                {
                    Mouse.Code = "Y";
                }
                if (X < Prj.CadrDisp.X + Prj.CadrDisp.Width + 5 & X > Prj.CadrDisp.X + Prj.CadrDisp.Width - 5)
                {
                    Mouse.Code = "W";
                }
                if (Y < Prj.CadrDisp.Y + Prj.CadrDisp.Height + 5 & Y > Prj.CadrDisp.Y + Prj.CadrDisp.Height - 5)
                {
                    Mouse.Code = "H";
                }
                // C needs the point to be more than 5 pixels inside every edge. Example with
                // CadrDisp (10, 10, 40, 20): (12, 25) hits only the X band and gives X, while (30,
                // 20) hits no band and gives C.
                if (X > Prj.CadrDisp.X + 5
                    && X < Prj.CadrDisp.X + Prj.CadrDisp.Width - 5
                    && Y > Prj.CadrDisp.Y + 5
                    && Y < Prj.CadrDisp.Y + Prj.CadrDisp.Height - 5)
                {
                    Mouse.Code = "C";
                }


            }
            catch
            {
            }

        }

    }
}
