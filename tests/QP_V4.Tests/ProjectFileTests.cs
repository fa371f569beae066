/*
 * Round-trips a project through Form1's own menus. Build fills a window with clips and with
 * settings away from the defaults, the test saves it, and a second window opens the file.
 * AssertSame then compares the two windows field by field through the App helpers, which reach
 * members by name. The save menu writes a file whose first byte is 1, while Project_Save_V43_
 * writes one whose first byte is 0, and the open menu reads both. Other tests check that a failed
 * open lets go of the file, that the new-project command clears state and deletes films, and that
 * closing offers to save.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace QP_V4.Tests
{
    public class ProjectFileTests
    {
        static string NewPath(string name)
        {
            // A fresh GUID in each name keeps test files apart between tests and between runs.
            return Path.Combine(Path.GetTempPath(), "qp_" + name + "_" + System.Guid.NewGuid().ToString("N") + ".qpp");
        }

        /// <summary>Two programs, three clips, and settings away from the defaults.</summary>
        static Form1 Build()
        {
            Form1 form = App.Start();
            App.Click(form, "toolStripButton4_Click");
            App.Click(form, "toolStripButton4_Click");
            App.AddClip(form, 0, 0, "0_a", Color.Red, Color.Lime);
            App.AddClip(form, 0, 1, "1_b", Color.Blue);
            App.AddClip(form, 1, 0, "2_c", Color.Yellow);
            // MOV is the window's clip grid, indexed [program, slot]; changing its entries here
            // changes what the save writes.
            Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");
            mov[0, 1].CadrDisp = new Rectangle(10, 5, 40, 20);
            mov[0, 1].strat = 3;
            mov[0, 1].stop = 7;
            mov[0, 1].SlowSpeed = 2;
            mov[1, 0].T_Text = "Hello";
            App.SetPrj(form, "MoveIndex", 3);
            App.SetPrj(form, "Speed", 4);
            App.SetPrj(form, "MainBord", 4);
            App.SetPrj(form, "DATA", 1);
            App.SetPrj(form, "Time", 6);
            App.SetPrj(form, "Gama", 12);
            App.SetPrj(form, "Remote", 1);
            App.SetPrj(form, "RemoteReg", 9);
            return form;
        }

        static void Open(Form1 form, string path)
        {
            // The open menu shows a file dialog, which App.FileName answers with the given path.
            App.Modal(() => App.Click(form, "openToolStripMenuItem_Click"), App.FileName(path));
        }

        /// <summary>
        /// Compares the opened project with the saved one. Both windows use the one Work folder,
        /// which the second emptied at its start, so the first film's bytes are passed in.
        /// </summary>
        static void AssertSame(Form1 saved, Form1 opened, bool format1, byte[] film)
        {
            Form1.Mo[,] a = App.Get<Form1.Mo[,]>(saved, "MOV");
            Form1.Mo[,] b = App.Get<Form1.Mo[,]>(opened, "MOV");
            // The per-program arrays must match element by element.
            foreach (string field in new[] { "Prog_Active", "Prog_FramMax" })
            {
                Assert.Equal(App.Prj<int[]>(saved, field), App.Prj<int[]>(opened, field));
            }
            // A file in the older format is compared without Gama, Remote and RemoteReg, which
            // this test does not expect that format to keep.
            foreach (string field in format1 ? new[] { "MoveIndex", "Speed", "MainBord", "DATA", "Time", "Gama", "Remote", "RemoteReg" } : new[] { "MoveIndex", "Speed", "MainBord", "DATA", "Time" })
            {
                Assert.Equal(App.Prj<int>(saved, field), App.Prj<int>(opened, field));
            }
            // Two programs by three slots covers every clip Build made plus the empty slots (0,2),
            // (1,1) and (1,2), whose Mode stays null on both sides and skips the other checks.
            for (int p = 0; p < 2; p++)
            {
                for (int m = 0; m < 3; m++)
                {
                    Assert.Equal(a[p, m].Mode, b[p, m].Mode);
                    if (a[p, m].Mode == null)
                    {
                        continue;
                    }
                    Assert.Equal(a[p, m].Name, b[p, m].Name);
                    Assert.Equal(a[p, m].CadrDisp, b[p, m].CadrDisp);
                    Assert.Equal(a[p, m].CadrSource, b[p, m].CadrSource);
                    Assert.Equal(a[p, m].strat, b[p, m].strat);
                    Assert.Equal(a[p, m].stop, b[p, m].stop);
                    Assert.Equal(a[p, m].SlowSpeed, b[p, m].SlowSpeed);
                    Assert.Equal(a[p, m].T_Text, b[p, m].T_Text);
                }
            }
            // Only the first clip's film is compared byte for byte, against bytes read before the
            // second window cleared the shared Work folder.
            Assert.Equal(film, File.ReadAllBytes(b[0, 0].dir));
        }

        [Fact]
        public void SavedProjectOpensTheSame()
        {
            string path = NewPath("save");
            // A one-byte file with a .gif extension gives the import dialog a file to point at.
            string gif = Path.ChangeExtension(NewPath("cancelled"), ".gif");
            File.WriteAllBytes(gif, new byte[] { 1 });
            using (Form1 saved = Build())
            {
                // A cancelled import leaves no clip behind for the saver.
                App.Set(saved, "P_Indx", 1);
                App.Modal(() => App.Click(saved, "gIFToolStripMenuItem_Click"), App.FileName(gif), f => f.Close());
                // The save answers a file dialog and then a confirmation.
                App.Modal(() => App.Click(saved, "saveToolStripMenuItem_Click"), App.FileName(path), App.OK);
                // Save records its path in Dir_Save, whereas Save As leaves Dir_Save null.
                Assert.Equal(path, App.Prj<string>(saved, "Dir_Save"));
                byte[] film = File.ReadAllBytes(App.Get<Form1.Mo[,]>(saved, "MOV")[0, 0].dir);
                using (Form1 opened = App.Start())
                {
                    Open(opened, path);
                    // A first byte of 1 marks the current format, against the 0 expected from
                    // Project_Save_V43_.
                    Assert.Equal(1, File.ReadAllBytes(path)[0]);
                    AssertSame(saved, opened, true, film);
                    // Besides fields, the opened window's controls must reflect the loaded
                    // settings.
                    Assert.Equal(4, App.Get<ToolStripComboBox>(opened, "toolStripComboBox5").SelectedIndex);
                    Assert.True(App.Get<ToolStripButton>(opened, "toolTime").Available);
                }
            }
        }

        [Fact]
        public void OldFormatProjectOpensTheSame()
        {
            string path = NewPath("v43");
            using (Form1 saved = Build())
            {
                App.Call(saved, "Project_Save_V43_", path);
                Assert.Equal(0, File.ReadAllBytes(path)[0]);
                byte[] film = File.ReadAllBytes(App.Get<Form1.Mo[,]>(saved, "MOV")[0, 0].dir);
                using (Form1 opened = App.Start())
                {
                    Open(opened, path);
                    AssertSame(saved, opened, false, film);
                }
            }
        }

        [Fact]
        public void AFailedOpenFreesTheFileAndKeepsTheWorkFolder()
        {
            // An old-format project cut short inside its header.
            string path = NewPath("cut");
            // Twelve zero bytes: the leading 0 sends the open to the old-format reader, which then
            // runs out of data.
            File.WriteAllBytes(path, new byte[12]);
            using (Form1 form = App.Start())
            {
                App.Modal(() => App.Click(form, "openToolStripMenuItem_Click"), App.FileName(path), App.OK);
                // Opening with FileShare.None throws if the failed open still holds a handle, so
                // this empty block is itself the assertion.
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                // Adding a program after the failure needs the Work folder, so Prog0 must exist
                // afterwards.
                App.Click(form, "toolStripButton4_Click");
                Assert.True(Directory.Exists(Path.Combine(Application.StartupPath, "Work", "Prog0")));
            }
        }

        [Fact]
        public void NewProjectEmptiesTheProjectAndSaveAsKeepsThePath()
        {
            string path = NewPath("saveas");
            using (Form1 form = Build())
            {
                App.Modal(() => App.Click(form, "saveAsToolStripMenuItem_Click"), App.FileName(path), App.OK);
                Assert.True(File.Exists(path));
                Assert.Null(App.Prj<string>(form, "Dir_Save"));

                // The film path is kept so that its deletion can be checked after the reset.
                string film = App.Get<Form1.Mo[,]>(form, "MOV")[0, 0].dir;
                App.Modal(() => App.Click(form, "toolStripMenuItem3_Click"), App.Yes);
                // All 100 entries of Prog_Active return to zero.
                Assert.Equal(new int[100], App.Prj<int[]>(form, "Prog_Active"));
                Assert.Null(App.Get<Form1.Mo[,]>(form, "MOV")[0, 0].Mode);
                Assert.False(File.Exists(film));
                // Update_Prog_FramMax recomputes the total from the cleared state and must give 0.
                Assert.Equal(0, (int)App.Call(form, "Update_Prog_FramMax"));
            }
        }

        [Fact]
        public void ClosingAsksToSaveAProjectWithFrames()
        {
            string path = NewPath("close");
            Form1 form = Build();
            // Closing prompts to save; Yes leads to the file dialog and then the confirming OK.
            App.Modal(() => form.Close(), App.Yes, App.FileName(path), App.OK);
            Assert.True(File.Exists(path));
            // Close ran inside App.Modal, so the form is disposed here rather than by a using
            // block.
            form.Dispose();
        }
    }
}
