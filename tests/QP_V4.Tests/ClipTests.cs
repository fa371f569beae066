/*
 * Drives the clip list of the main window through App's reflection helpers: each test opens the
 * window, clicks toolStripButton4 once for each program it uses, fills slots with AddClip and sets
 * the MoveIndex counter by hand, since AddClip does not advance it. The private handlers are then
 * called directly, with App.Modal answering the confirmation and message windows. The checks read
 * the MOV slots, the film files on disk and the counter afterwards.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QP_V4.Tests
{
    public class ClipTests
    {
        /// <summary>
        /// Aims one click at the middle of a list row, with rows 32 pixels tall below a 34-pixel
        /// top; row 1 gives y = 34 + 32 + 16 = 82.
        /// </summary>
        static MouseEventArgs Row(int row, MouseButtons button = MouseButtons.Left)
        {
            return new MouseEventArgs(button, 1, 50, 34 + 32 * row + 16, 0);
        }

        /// <summary>
        /// Names in the first four slots of program p, with null for an empty slot.
        /// </summary>
        static string[] Names(Form1 form, int p)
        {
            Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");
            return Enumerable.Range(0, 4).Select(m => mov[p, m].Name).ToArray();
        }

        [Fact]
        public void ListSelectsMovesAndDeletesClipsWithTheirFilms()
        {
            using (Form1 form = App.Start())
            {
                App.Click(form, "toolStripButton4_Click");
                App.AddClip(form, 0, 0, "0_a", Color.Red);
                App.AddClip(form, 0, 1, "1_b", Color.Green);
                App.AddClip(form, 0, 2, "2_c", Color.Blue);
                // Three clips are in place, so the counter is set to 3, as three imports would
                // leave it.
                App.SetPrj(form, "MoveIndex", 3);
                Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");

                // A left click on row 1 selects slot 1.
                App.Call(form, "pictureBox2_MouseDown", null, Row(1));
                Assert.Equal(1, App.Get<int>(form, "M_Indx"));
                // button2 swaps the selected clip with the one above, and the selection follows it
                // to slot 0; button3 then moves it back down.
                App.Click(form, "button2_Click");
                Assert.Equal(new[] { "1_b", "0_a", "2_c", null }, Names(form, 0));
                Assert.Equal(0, App.Get<int>(form, "M_Indx"));
                App.Click(form, "button3_Click");
                Assert.Equal(new[] { "0_a", "1_b", "2_c", null }, Names(form, 0));

                // The path is read before the delete, because the delete shifts 2_c down into slot
                // 1.
                string film = mov[0, 1].dir;
                // The delete asks for confirmation, which is answered Yes; the film of the deleted
                // clip goes, the later clips close the gap, and 2_c keeps its own film file.
                App.Modal(() => App.Click(form, "button1_Click_1"), App.Yes);
                Assert.Equal(new[] { "0_a", "2_c", null, null }, Names(form, 0));
                Assert.False(File.Exists(film));
                Assert.True(File.Exists(mov[0, 1].dir));
                // The file-name counter keeps running, so the next clip gets a new file.
                Assert.Equal(3, App.Prj<int>(form, "MoveIndex"));
            }
        }

        [Fact]
        public void CopyPastesIntoAnotherProgramOnly()
        {
            using (Form1 form = App.Start())
            {
                App.Click(form, "toolStripButton4_Click");
                App.Click(form, "toolStripButton4_Click");
                App.AddClip(form, 0, 0, "0_a", Color.Red);
                // One clip exists, so the counter starts at 1.
                App.SetPrj(form, "MoveIndex", 1);
                Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");
                App.Set(form, "P_Indx", 0);
                App.Set(form, "M_Indx", 0);
                App.Call(form, "MOV_COPY");

                // A paste into the clip's own program is refused with a message, and slot 1 stays
                // empty.
                App.Modal(() => App.Call(form, "MOV_PASTE"), App.OK);
                Assert.Null(mov[0, 1].Mode);

                App.Set(form, "P_Indx", 1);
                // In program 1 the copy lands in slot 0 with a new film file; its name carries the
                // counter value 1, the counter rises to 2, and the program's length becomes the
                // clip's single frame.
                App.Call(form, "MOV_PASTE");
                Assert.Equal("1_C", mov[1, 0].Name);
                Assert.True(File.Exists(mov[1, 0].dir));
                Assert.NotEqual(mov[0, 0].dir, mov[1, 0].dir);
                Assert.Equal(2, App.Prj<int>(form, "MoveIndex"));
                Assert.Equal(1, App.Prj<int[]>(form, "Prog_FramMax")[1]);
            }
        }

        [Fact]
        public void AFullProgramTakesNoMoreClipsUntilOneIsDeleted()
        {
            // Two empty files for the Open dialogs to pick.
            string gif = Path.Combine(Path.GetTempPath(), "qp_full.gif"), bmp = Path.Combine(Path.GetTempPath(), "qp_full.bmp");
            File.WriteAllText(gif, "");
            File.WriteAllText(bmp, "");
            using (Form1 form = App.Start())
            {
                App.Click(form, "toolStripButton4_Click");
                App.Click(form, "toolStripButton4_Click");
                App.AddClip(form, 0, 0, "c", Color.Red);
                // Program 1 gets clips in all of slots 0 to 99, named after their slot.
                for (int m = 0; m < 100; m++)
                {
                    App.AddClip(form, 1, m, m + "_f", Color.Green);
                }
                App.SetPrj(form, "MoveIndex", 100);
                Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");
                string prog1 = App.Prj<string>(form, "Dir_Work") + "\\Prog1";
                App.Set(form, "P_Indx", 0);
                App.Set(form, "M_Indx", 0);
                App.Call(form, "MOV_COPY");
                App.Set(form, "P_Indx", 1);
                App.Set(form, "M_Indx", 5);

                // Paste, each import and each new text, vector or border say so, and leave the
                // clips, the folder, the counter and the selection as they were.
                App.Modal(() => App.Call(form, "MOV_PASTE"), App.OK);
                App.Modal(() => App.Click(form, "gIFToolStripMenuItem_Click"), App.FileName(gif), App.OK);
                App.Modal(() => App.Click(form, "imageToolStripMenuItem_Click"), App.FileName(bmp), App.OK);
                foreach (string handler in new[] { "textToolStripMenuItem_Click", "vector_Click", "borderToolStripMenuItem_Click" })
                {
                    App.Modal(() => App.Click(form, handler), App.OK);
                }
                Assert.Equal(100, Directory.GetFiles(prog1).Length);
                Assert.Equal(100, App.Prj<int>(form, "MoveIndex"));
                Assert.Equal(new[] { 1, 5 }, new[] { App.Get<int>(form, "P_Indx"), App.Get<int>(form, "M_Indx") });

                // Deleting slot 5 moves each later clip up by one, so 99_f ends in slot 98 and
                // slot 99 is empty.
                App.Modal(() => App.Click(form, "button1_Click_1"), App.Yes);
                Assert.Equal("99_f", mov[1, 98].Name);
                Assert.Null(mov[1, 99].Mode);

                // With no program active, nothing is pasted over the selected clip.
                App.Set(form, "M_Indx", 0);
                // Clears the active flag of the first 100 programs.
                System.Array.Clear(App.Prj<int[]>(form, "Prog_Active"), 0, 100);
                App.Modal(() => App.Call(form, "MOV_PASTE"), App.OK);
                Assert.Equal("0_f", mov[1, 0].Name);
            }
        }

        [Fact]
        public void RightClickMenuRunsTheChosenAction()
        {
            using (Form1 form = App.Start())
            {
                App.Click(form, "toolStripButton4_Click");
                App.AddClip(form, 0, 0, "0_a", Color.Red);
                App.AddClip(form, 0, 1, "1_b", Color.Green);
                // A right click on row 1 opens Form_MouseRight as a modal window; its
                // toolStripButton2 gives the same swap as button2 in the first test.
                App.Modal(() => App.Call(form, "pictureBox2_MouseDown", null, Row(1, MouseButtons.Right)),
                    f => ((Form_MouseRight)f).toolStripButton2.PerformClick());
                Assert.Equal(new[] { "1_b", "0_a", null, null }, Names(form, 0));
            }
        }
    }
}
