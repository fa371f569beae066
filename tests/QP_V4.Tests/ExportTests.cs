/*
 * Tests the three export commands by building a small project, running each export handler with
 * its file dialog and message boxes answered, then reading the written file back. Build makes two
 * programs and sets every project value that lands in a file header. Export turns the message
 * boxes into strings tagged with who showed them. AssertFrames and Ints read the raw frame bytes
 * and int32 header slots the tests expect. The .qpd, .qpe and .qpf layouts are each checked, along
 * with exporting the last program slot and refusing an empty project.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QP_V4.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Frame is the byte size of one raw RGB frame with no padding: 128 * 64 * 3 = 24576.
        /// </summary>
        const int W = 128, H = 64, Frame = W * H * 3;

        /// <summary>The colours at (32, 32) and (96, 32) of each of the project's five frames.</summary>
        static readonly Color[][] Shown =
        {
            new[] { Color.Red, Color.Red }, new[] { Color.Gray, Color.Gray }, new[] { Color.Black, Color.Black },
            new[] { Color.Black, Color.Blue }, new[] { Color.Black, Color.Blue }
        };

        /// <summary>
        /// Program 0: a red then gray clip. Program 1: a one-frame blue clip on the right half,
        /// shown from frame 1 to 2.
        /// </summary>
        static Form1 Build()
        {
            // Each toolStripButton4 click adds one program, so the project has programs 0 and 1.
            Form1 form = App.Start();
            App.Click(form, "toolStripButton4_Click");
            App.Click(form, "toolStripButton4_Click");
            // Program 0's two frames are the first two rows of Shown.
            App.AddClip(form, 0, 0, "0_a", Color.Red, Color.Gray);
            App.AddClip(form, 1, 0, "1_b", Color.Blue);
            Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");
            // The blue clip covers only x 64 to 127 and runs from frame 1 up to stop 3 of program
            // 1. Program 1 therefore lasts 3 frames: its frame 0 is black and its frames 1 and 2
            // are blue on the right. Added to program 0's 2 frames, that makes the 5 frames of
            // Shown.
            mov[1, 0].CadrDisp = new Rectangle(64, 0, 64, 64);
            mov[1, 0].strat = 1;
            mov[1, 0].stop = 3;
            App.SetPrj(form, "Speed", 4);
            // Each setting gets its own value so the .qpe header test can tell which slot holds
            // which.
            foreach (var s in new[] { ("DATA", 1), ("OE", 2), ("Fead", 3), ("Majol", 4), ("Time", 6), ("Gama", 5), ("Remote", 1), ("RemoteReg", 9) })
            {
                App.SetPrj(form, s.Item1, s.Item2);
            }
            return form;
        }

        /// <summary>
        /// Runs an export menu handler, answering its file dialog with path, and returns the
        /// message boxes that followed the export: each one's text after who showed it (message
        /// boxes are answered OK).
        /// </summary>
        static List<string> Export(Form1 form, string handler, string path, int windows)
        {
            // The message texts are collected in the order the boxes appear.
            List<string> seen = new List<string>();
            Action<Form> note = f =>
            {
                // The prefix records whether a Form_Export_QPD window was open when the box came
                // up, which tells the exporter's boxes from the main form's.
                seen.Add((Application.OpenForms.OfType<Form_Export_QPD>().Any() ? "exporter: " : "Form1: ") + App.Get<string>(f, "msgbox_text"));
                f.DialogResult = DialogResult.OK;
            };
            // The modal answers are used in order: the file dialog gets the path first, then each
            // of the next windows message boxes gets note.
            App.Modal(() => App.Click(form, handler), new[] { App.FileName(path) }.Concat(Enumerable.Repeat(note, windows)).ToArray());
            return seen;
        }

        static string NewPath(string ext)
        {
            // A GUID in the name keeps tests and repeated runs from writing to the same file.
            return Path.Combine(Path.GetTempPath(), "qp_export_" + Guid.NewGuid().ToString("N") + ext);
        }

        /// <summary>Checks the five raw RGB frames from start, each byte through gamma if given.</summary>
        static void AssertFrames(byte[] file, int start, byte[] gamma)
        {
            // The file must end exactly after the fifth frame, so nothing may follow the frames.
            Assert.Equal(start + 5 * Frame, file.Length);
            for (int f = 0; f < 5; f++)
            {
                for (int k = 0; k < 2; k++)
                {
                    // This is the offset of pixel (32 + 64k, 32), counted row by row at 3 bytes a
                    // pixel. For f = 1 and k = 1 it is start + 24576 + (4096 + 96) * 3 = start +
                    // 24576 + 12576.
                    int at = start + f * Frame + (32 * W + 32 + 64 * k) * 3;
                    Color c = Shown[f][k];
                    byte[] rgb = { c.R, c.G, c.B };
                    // The bytes are stored in R, G, B order, and with a gamma table each channel
                    // is replaced by its entry.
                    Assert.Equal(gamma == null ? rgb : rgb.Select(b => gamma[b]).ToArray(), file.Skip(at).Take(3).ToArray());
                }
            }
        }

        static int[] Ints(byte[] file, int count)
        {
            // The ints are read back to back from offset 0, four bytes each.
            return Enumerable.Range(0, count).Select(i => BitConverter.ToInt32(file, i * 4)).ToArray();
        }

        [Fact]
        public void QpdHasTheConfigBlockThenRgbFrames()
        {
            using (Form1 form = Build())
            {
                string path = NewPath(".qpd");
                List<string> seen = Export(form, "exportQPDToolStripMenuItem_Click", path, 1);
                Assert.StartsWith("exporter: فایل ذخیره شد", seen[0]);
                byte[] file = File.ReadAllBytes(path);
                // The config block holds width at byte 100, height at 110 and frame count at 200
                // as uint16 values, and the frames start at byte 512.
                Assert.Equal(W, BitConverter.ToUInt16(file, 100));
                Assert.Equal(H, BitConverter.ToUInt16(file, 110));
                Assert.Equal(5, BitConverter.ToUInt16(file, 200));
                AssertFrames(file, 512, null);
            }
        }

        [Fact]
        public void QpeHasTheSettingsThenFramesWithGammaBelowBoard5()
        {
            using (Form1 form = Build())
            {
                // Board 4 is below 5, so this export takes the path that applies gamma and writes
                // the remote settings.
                App.SetPrj(form, "MainBord", 4);
                string path = NewPath(".qpe");
                List<string> seen = Export(form, "sendFlashToolStripMenuItem_Click", path, 1);
                Assert.StartsWith("Form1: ", seen[0]);
                Assert.Contains("تعداد فریم = 5", seen[0]);
                byte[] file = File.ReadAllBytes(path);
                // The header is twelve int32s (48 bytes), which is why the frames start at 48.
                // Width, height and frame count come first, and slot 8 holds the board number.
                Assert.Equal(new[] { W, H, 5, 5, 1, 2, 3, 4, 4, 6, 1, 9 }, Ints(file, 12));
                byte[] gamma = (byte[])App.Call(form, "CreateGammaArray", 1.5);
                // The table is built with 1.5 and maps 128 to 161, so the frame check proves the
                // bytes went through it.
                Assert.Equal(161, gamma[128]);
                AssertFrames(file, 48, gamma);

                // Board 5 gets no gamma and no remote settings, and its exporter reports itself.
                App.SetPrj(form, "MainBord", 5);
                path = NewPath(".qpe");
                seen = Export(form, "sendFlashToolStripMenuItem_Click", path, 1);
                Assert.StartsWith("exporter: ", seen[0]);
                Assert.Contains("تعداد فریم = 5", seen[0]);
                file = File.ReadAllBytes(path);
                // On board 5 slot 8 holds 5 and the remote slots 10 and 11 are zero.
                Assert.Equal(new[] { W, H, 5, 5, 1, 2, 3, 4, 5, 6, 0, 0 }, Ints(file, 12));
                AssertFrames(file, 48, null);
            }
        }

        [Fact]
        public void QpfIsTheShowAsOneFilm()
        {
            using (Form1 form = Build())
            {
                string path = NewPath(".qpf");
                List<string> seen = Export(form, "exportQPFToolStripMenuItem_Click", path, 1);
                Assert.StartsWith("exporter: ", seen[0]);
                // QPFilm_Info returns width, height and frame count from the film header.
                Assert.Equal(new[] { W, H, 5 }, (int[])App.Call(form, "QPFilm_Info", path));
                // The fifth header int32 holds 4, the value set as Speed.
                Assert.Equal(4, Ints(File.ReadAllBytes(path), 5)[4]);
                for (int f = 0; f < 5; f++)
                {
                    using (Bitmap bm = new Bitmap(Form_Export_QPD.QPFilm_Read(path, f)))
                    {
                        for (int k = 0; k < 2; k++)
                        {
                            Color c = bm.GetPixel(32 + 64 * k, 32), e = Shown[f][k];
                            // JPEG is lossy: each channel within 8.
                            Assert.True(Math.Abs(c.R - e.R) + Math.Abs(c.G - e.G) + Math.Abs(c.B - e.B) < 24, $"frame {f}: {c}");
                        }
                    }
                }
            }
        }

        [Fact]
        public void TheLastProgramIsExportedToo()
        {
            // Program 99 after program 98 ran the search past the end; after 97 it was skipped.
            foreach (int other in new[] { 97, 98 })
            {
                using (Form1 form = App.Start())
                {
                    // Program other holds a red clip and program 99, the last slot, holds a blue
                    // one.
                    App.AddClip(form, other, 0, "0_a", Color.Red);
                    App.AddClip(form, 99, 0, "1_b", Color.Blue);
                    string path = NewPath(".qpd");
                    Export(form, "exportQPDToolStripMenuItem_Click", path, 1);
                    byte[] file = File.ReadAllBytes(path);
                    // One frame per program: the config block plus two frames.
                    Assert.Equal(512 + 2 * Frame, file.Length);
                    // The byte at 512 + Frame + 2 is the blue channel of pixel (0, 0) in the
                    // second frame, so it must come from program 99.
                    Assert.Equal(255, file[512 + Frame + 2]);
                }
            }
        }

        [Fact]
        public void EmptyProjectIsRefused()
        {
            using (Form1 form = App.Start())
            {
                // One program exists but has no clips, and each of the three exports must refuse
                // with the same message through a single box.
                App.Click(form, "toolStripButton4_Click");
                foreach (string handler in new[] { "sendFlashToolStripMenuItem_Click", "exportQPDToolStripMenuItem_Click", "exportQPFToolStripMenuItem_Click" })
                {
                    string text = null;
                    App.Modal(() => App.Click(form, handler), f => { text = App.Get<string>(f, "msgbox_text"); f.DialogResult = DialogResult.OK; });
                    Assert.Equal("پروژه خالی است", text);
                }
            }
        }
    }
}
