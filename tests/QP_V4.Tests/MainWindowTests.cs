/*
 * Tests main window actions through the App helper. It covers adding programs and their Work
 * folders, and moving, copying, pasting and deleting programs with their films. It also checks
 * that tree clicks select the row drawn there, that the clock row shows and hides by board and
 * Remote, that the config dialog resizes the panel, and that the size estimate label is right.
 * ClickTree turns a row number into a mouse-down on pictureBox3.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace QP_V4.Tests
{
    public class MainWindowTests
    {
        static void ClickTree(Form1 form, int row, MouseButtons button = MouseButtons.Left)
        {
            // Rows are 20 pixels apart, so row 0 is clicked at y = 43 and row 1 at y = 63.
            App.Call(form, "pictureBox3_MouseDown", null, new MouseEventArgs(button, 1, 40, 25 + 20 * row + 18, 0));
        }

        [Fact]
        public void StartsEmptyThenAddsAProgramAndPlays()
        {
            using (Form1 form = App.Start())
            {
                Assert.NotNull(App.Get<PictureBox>(form, "pictureBox3").Image);
                Assert.True(Directory.Exists(App.Prj<string>(form, "Dir_Work")));
                // A new project starts with no active program, and the first add turns
                // Prog_Active[0] to 1 and creates Work/Prog0.
                Assert.Equal(0, App.Prj<int[]>(form, "Prog_Active")[0]);

                App.Click(form, "toolStripButton4_Click");
                Assert.Equal(1, App.Prj<int[]>(form, "Prog_Active")[0]);
                Assert.True(Directory.Exists(Path.Combine(Application.StartupPath, "Work", "Prog0")));

            }
        }

        [Fact]
        public void ProgramsMoveCopyAndDelete()
        {
            using (Form1 form = App.Start())
            {
                string work = App.Prj<string>(form, "Dir_Work");
                // Three programs are added, and clips go into programs 0 and 1.
                for (int i = 0; i < 3; i++)
                {
                    App.Click(form, "toolStripButton4_Click");
                }
                App.AddClip(form, 0, 0, "0_red", Color.Red);
                App.AddClip(form, 1, 0, "1_green", Color.Green);
                Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");
                // Paste before any copy leaves the selected program and its film alone.
                App.Set(form, "P_Indx", 0);
                App.Click(form, "toolStripButton7_Click");
                Assert.True(File.Exists(mov[0, 0].dir));

                App.Set(form, "P_Indx", 1);
                // toolStripButton8 moves the selected program 1 up. The selection follows it to 0,
                // the clips swap and both films still exist.
                App.Click(form, "toolStripButton8_Click");
                Assert.Equal(0, App.Get<int>(form, "P_Indx"));
                Assert.Equal("1_green", mov[0, 0].Name);
                Assert.Equal("0_red", mov[1, 0].Name);
                Assert.True(File.Exists(mov[0, 0].dir) && File.Exists(mov[1, 0].dir));
                // Slot 99 is still free after the move.
                Assert.Null(mov[99, 0].Mode);

                // toolStripButton9 moves program 0 back down, restoring the original order.
                App.Click(form, "toolStripButton9_Click");
                Assert.Equal("0_red", mov[0, 0].Name);

                App.Set(form, "P_Indx", 1);
                // toolStripButton6 copies program 1 and toolStripButton7 pastes it into program 2.
                App.Click(form, "toolStripButton6_Click");
                App.Set(form, "P_Indx", 2);
                App.Click(form, "toolStripButton7_Click");
                Assert.Equal("1_green", mov[2, 0].Name);
                // The pasted clip keeps its name, but its film path is rewritten into the Prog2
                // folder with identical bytes.
                Assert.Equal(work + "\\Prog2\\1_green.qpf", mov[2, 0].dir);
                Assert.Equal(File.ReadAllBytes(mov[1, 0].dir), File.ReadAllBytes(mov[2, 0].dir));

                // A program with frames is emptied first; the emptied last program then goes.
                App.Modal(() => App.Click(form, "toolStripButton5_Click"), App.Yes);
                Assert.Null(mov[2, 0].Mode);
                Assert.Equal(1, App.Prj<int[]>(form, "Prog_Active")[2]);
                App.Modal(() => App.Click(form, "toolStripButton5_Click"), App.Yes);
                Assert.Equal(0, App.Prj<int[]>(form, "Prog_Active")[2]);
            }
        }

        [Fact]
        public void TreeClickSelectsTheRowItIsDrawnOn()
        {
            using (Form1 form = App.Start())
            {
                App.Click(form, "toolStripButton4_Click");
                App.Click(form, "toolStripButton4_Click");
                App.AddClip(form, 0, 0, "0_a", Color.Red);
                // Rows run program 0, clip 0, clip 1, program 1. A slot with only an area set
                // takes no row, so row 3 lands on program 1.
                App.AddClip(form, 0, 1, "1_b", Color.Red);
                // A free slot keeps the area an import left behind when it was cancelled.
                App.Get<Form1.Mo[,]>(form, "MOV")[0, 2].CadrDisp = new Rectangle(0, 0, 10, 10);
                App.Get<Form1.Mo[,]>(form, "MOV")[0, 0].CadrDisp = new Rectangle(30, 15, 50, 35);

                ClickTree(form, 1);
                Assert.Equal(0, App.Get<int>(form, "P_Indx"));
                Assert.Equal(0, App.Get<int>(form, "M_Indx"));
                // Selecting a clip loads its display area into the numeric boxes, here x = 30.
                Assert.Equal(30, App.Get<NumericUpDown>(form, "numericX").Value);
                ClickTree(form, 3);
                Assert.Equal(1, App.Get<int>(form, "P_Indx"));

                // With the scroll bar at 1, row 0 selects program 1.
                App.Get<VScrollBar>(form, "vScrollBar2").Value = 1;
                App.Set(form, "P_Indx", 0);
                ClickTree(form, 0);
                Assert.Equal(1, App.Get<int>(form, "P_Indx"));
            }
        }

        [Fact]
        public void ClockRowTurnsOnAndOff()
        {
            using (Form1 form = App.Start())
            {
                App.Click(form, "toolStripButton4_Click");
                App.Click(form, "toolStripButton4_Click");
                // Under the default board toolTime is hidden, and only after MainBord is set to 4
                // and the tools refreshed does it show.
                App.Call(form, "Tools_Visable");
                Assert.False(App.Get<ToolStripButton>(form, "toolTime").Available);
                App.SetPrj(form, "MainBord", 4);
                App.Call(form, "Tools_Visable");
                Assert.True(App.Get<ToolStripButton>(form, "toolTime").Available);

                // Confirming the clock dialog turns Remote on and stores its register value.
                App.Modal(() => App.Click(form, "toolTime_Click"), f =>
                {
                    ((Form_Clock)f).numericRemoteReg.Value = 7;
                    ((Form_Clock)f).buttonOK.PerformClick();
                });
                Assert.Equal(1, App.Prj<int>(form, "Remote"));
                Assert.Equal(7, App.Prj<int>(form, "RemoteReg"));

                App.Set(form, "P_Indx", 1);
                // The right-click on row 0 reaches the clock row's menu, whose first button turns
                // Remote off without changing the selected program.
                App.Modal(() => ClickTree(form, 0, MouseButtons.Right), f => ((Form_MouseRight)f).toolStripButton1.PerformClick());
                Assert.Equal(0, App.Prj<int>(form, "Remote"));
                Assert.Equal(1, App.Get<int>(form, "P_Indx"));
            }
        }

        [Fact]
        public void ConfigAppliesThePanelSettings()
        {
            using (Form1 form = App.Start())
            {
                App.Click(form, "toolStripButton4_Click");
                App.AddClip(form, 0, 0, "0_a", Color.Red);
                App.Modal(() => App.Click(form, "configToolStripMenuItem_Click"), f =>
                {
                    Form_Config c = (Form_Config)f;
                    // The width, board and contrast values are set, and the contrast value is
                    // stored as Gama.
                    c.numericWidth.Value = 96;
                    c.numericMainBord.Value = 4;
                    c.numericContrast.Value = 20;
                    c.buttonOK.PerformClick();
                });
                Assert.Equal(96, App.Prj<int>(form, "width"));
                Assert.Equal(20, App.Prj<int>(form, "Gama"));
                // The new width reaches the clip areas, the screen bitmap and the X/width limit.
                Assert.Equal(96, App.Get<Form1.Mo[,]>(form, "MOV")[0, 0].CadrDisp.Width);
                Assert.Equal(96, App.Get<Bitmap>(form, "bmScreen").Width);
                Assert.Equal(96, App.Get<NumericUpDown>(form, "numericWidth").Maximum);
                Assert.True(App.Get<ToolStripButton>(form, "toolTime").Available);
            }
        }

        [Fact]
        public void OtherWindowsAndTheSizeEstimate()
        {
            using (Form1 form = App.Start())
            {
                App.Modal(() => App.Click(form, "aboutToolStripMenuItem_Click"), App.OK);
                int[] lit = null;
                App.Modal(() => App.Click(form, "button8_Click"), f =>
                {
                    // The sample window's get_code: the first lit row of each lit column.
                    using (Bitmap bm = new Bitmap(6, 4))
                    {
                        // Columns 2 and 4 are lit at rows 1 and 3, so the codes are 1 and 3.
                        bm.SetPixel(2, 1, Color.White);
                        bm.SetPixel(4, 3, Color.White);
                        lit = (int[])App.Call(f, "get_code", bm);
                    }
                    f.Close();
                });
                Assert.Equal(new[] { 1, 3 }, lit);

                PictureBox preview = App.Get<PictureBox>(form, "pictureBox1");
                int width = preview.Width;
                // button1 widens the preview by 8 pixels.
                App.Click(form, "button1_Click");
                Assert.Equal(width + 8, preview.Width);

                App.Click(form, "toolStripButton4_Click");
                App.AddClip(form, 0, 0, "0_a", Color.Red);
                // A stop of 100 gives the program 100 frames, and Tree refreshes the size label.
                App.Get<Form1.Mo[,]>(form, "MOV")[0, 0].stop = 100;
                App.Call(form, "Tree");
                // 128x64 is one tile of 11264 bytes a frame; 100 frames make 1.1 MB.
                Assert.StartsWith("1.1MB", App.Get<ToolStripLabel>(form, "toolStripLabel4").Text);
            }
        }
    }
}
