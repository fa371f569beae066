/*
 * Runs each import converter end to end on small media that ffmpeg makes in the temp folder, or
 * that are written byte by byte, answering the file dialog and the converter window through
 * App.Modal. Each import lands in slot 0 of program 0. The checks read the clip's mode letter and
 * length fields, the film header through QPFilm_Info, and pixel colors read back with QPFilm_Read.
 * A further test feeds each converter a file it cannot use and expects a message and no clip, film
 * or counter change; the last test reads the codec window's list.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QP_V4.Tests
{
    public class ConverterTests
    {
        // Three 16x8 frames: red, green, blue.
        const string Source = "-f lavfi -i \"color=black:s=16x8:r=5,format=rgb24,geq=r='255*eq(N\\,0)':g='255*eq(N\\,1)':b='255*eq(N\\,2)'\" -frames:v 3";

        /// <summary>Writes a file in the temp folder with ffmpeg and returns its path.</summary>
        static string Media(string name, string arguments)
        {
            // ffmpeg picks the output format from the file name's extension.
            string path = Path.Combine(Path.GetTempPath(), name);
            // -y overwrites a file left by an earlier run; WaitForExit makes sure the file is
            // complete before the test reads it.
            using (Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -nostdin -y " + arguments + " " + path) { UseShellExecute = false }))
            {
                ffmpeg.WaitForExit();
            }
            return path;
        }

        static Form1 StartWithProgram()
        {
            Form1 form = App.Start();
            App.Click(form, "toolStripButton4_Click");
            return form;
        }

        /// <summary>Runs the import handler on the file and answers the windows that follow.</summary>
        static Form1.Mo Import(Form1 form, string handler, string path, params Action<Form>[] answers)
        {
            // The file dialog is always the first window, so its answer goes ahead of the
            // caller's.
            App.Modal(() => App.Click(form, handler), new[] { App.FileName(path) }.Concat(answers).ToArray());
            return App.Get<Form1.Mo[,]>(form, "MOV")[0, 0];
        }

        static void AssertFilm(Form1 form, Form1.Mo clip, string mode, int width, int height, int frames)
        {
            Assert.Equal(mode, clip.Mode);
            // QPFilm_Info returns the film's width, height and frame count in that order.
            Assert.Equal(new[] { width, height, frames }, (int[])App.Call(form, "QPFilm_Info", clip.dir));
            Assert.Equal(frames, clip.lenth_real);
            Assert.Equal(frames, clip.stop);
            Assert.Equal(new Rectangle(0, 0, width, height), clip.CadrSource);
        }

        static void AssertColors(Form1.Mo clip, params Color[] colors)
        {
            for (int i = 0; i < colors.Length; i++)
            {
                Color c = ((Bitmap)Form_Export_QPD.QPFilm_Read(clip.dir, i)).GetPixel(4, 4);
                // The sum of the three channel differences must stay under 60, which lets GIF
                // palettes and video encoding shift colors; a red decoded as (250, 8, 0) differs
                // by 13 and passes.
                Assert.True(Math.Abs(c.R - colors[i].R) + Math.Abs(c.G - colors[i].G) + Math.Abs(c.B - colors[i].B) < 60, i + ": " + c);
            }
        }

        [Fact]
        public void GifImportWritesEveryFrame()
        {
            string gif = Media("qp_three.gif", Source);
            using (Form1 form = StartWithProgram())
            {
                // The clip name is the counter value 0 joined to the file name without its
                // extension.
                Form1.Mo clip = Import(form, "gIFToolStripMenuItem_Click", gif, f => ((Form_Converter_GIF)f).buttonOK.PerformClick());
                Assert.Equal("0_qp_three", clip.Name);
                AssertFilm(form, clip, "G", 16, 8, 3);
                // Lime, not Green: the source sets the green channel to 255, and Color.Green has
                // only 128.
                AssertColors(clip, Color.Red, Color.Lime, Color.Blue);
            }
        }

        [Fact]
        public void PictureImportRepeatsThePictureAtThePanelSize()
        {
            string bmp = Path.Combine(Path.GetTempPath(), "qp_still.bmp");
            using (Bitmap still = new Bitmap(16, 8))
            {
                using (Graphics g = Graphics.FromImage(still))
                {
                    g.Clear(Color.Red);
                }
                still.Save(bmp, ImageFormat.Bmp);
            }
            using (Form1 form = StartWithProgram())
            {
                Form1.Mo clip = Import(form, "imageToolStripMenuItem_Click", bmp, f =>
                {
                    ((Form_Converter_PIC)f).numericFrames.Value = 4;
                    ((Form_Converter_PIC)f).buttonOK.PerformClick();
                });
                // The film takes the 128x64 panel size, not the picture's 16x8.
                AssertFilm(form, clip, "P", 128, 64, 4);
                AssertColors(clip, Color.Red, Color.Red, Color.Red, Color.Red);
            }
        }

        [Fact]
        public void VideoImportWritesItsFramesAtTheChosenSize()
        {
            string video = Media("qp_three.avi", Source);
            using (Form1 form = StartWithProgram())
            {
                Form1.Mo clip = Import(form, "aVIToolStripMenuItem_Click", video, f =>
                {
                    Form_Converter_Video v = (Form_Converter_Video)f;
                    // 32x16 differs from the source's 16x8, so the film size shows that the chosen
                    // size was used.
                    v.numericWidth.Value = 32;
                    v.numericHeight.Value = 16;
                    v.buttonOK.PerformClick();
                });
                AssertFilm(form, clip, "A", 32, 16, 3);
                AssertColors(clip, Color.Red, Color.Lime, Color.Blue);
            }
        }

        [Fact]
        public void SwfImportRecordsEachFrame()
        {
            // A plain .swf header: no stage bits, 12 frames a second, 3 frames, then End.
            string swf = Path.Combine(Path.GetTempPath(), "qp_three.swf");
            // AxShockwaveFlash reads byte 8 as 0, so the rectangle has 0-bit fields and takes (5 +
            // 0 + 7) / 8 = 1 byte; it skips bytes 9 and 10 (the rate 0, 12) and reads bytes 11 and
            // 12 as the count 3 | 0 << 8 = 3.
            File.WriteAllBytes(swf, new byte[] { (byte)'F', (byte)'W', (byte)'S', 6, 15, 0, 0, 0, 0, 0, 12, 3, 0, 0, 0 });
            using (Form1 form = StartWithProgram())
            {
                // button5 starts the recording.
                Form1.Mo clip = Import(form, "sWFToolStripMenuItem_Click", swf, f => App.Get<Button>(f, "button5").PerformClick());
                AssertFilm(form, clip, "S", 128, 64, 3);
                Bitmap[] frames = Enumerable.Range(0, 3).Select(i => (Bitmap)Form_Export_QPD.QPFilm_Read(clip.dir, i)).ToArray();
                Assert.NotEqual(Pixels(frames[0]), Pixels(frames[1]));

                // A frame that cannot be saved (no save format) ends the recording with the
                // message and Cancel.
                using (Form_Converter_SWF c = new Form_Converter_SWF { P_width = 128, P_height = 64, dir_Base = swf, dir_Out = clip.dir + ".2" })
                {
                    // The form is shown so that its controls exist before button5 and the timer
                    // handler run.
                    c.Show();
                    App.Get<Button>(c, "button5").PerformClick();
                    // The handler is called directly instead of waiting for the timer; the message
                    // it shows is answered OK.
                    App.Modal(() => App.Click(c, "timer1_Tick"), App.OK);
                    Assert.Equal(DialogResult.Cancel, c.DialogResult);
                    // Closed, so it can be read.
                    Assert.Empty(File.ReadAllBytes(clip.dir + ".2"));
                }
            }
        }

        static string Pixels(Bitmap bm)
        {
            // Each pixel's ARGB value in hex, row by row, so two frames compare as strings.
            return string.Concat(Enumerable.Range(0, bm.Width * bm.Height).Select(i => bm.GetPixel(i % bm.Width, i / bm.Width).ToArgb().ToString("x")));
        }

        [Fact]
        public void WrongFileEndsWithTheMessageAndNoClip()
        {
            string text = Path.Combine(Path.GetTempPath(), "qp_text.gif");
            File.WriteAllText(text, "not a picture");
            // A short sine tone has no video stream, so ffprobe prints no size and the video width
            // stays 0.
            string sound = Media("qp_sound.wav", "-f lavfi -i sine=d=0.2");
            // A movie cut off after its first eight bytes.
            string cut = Path.Combine(Path.GetTempPath(), "qp_cut.swf");
            File.WriteAllBytes(cut, new byte[] { (byte)'F', (byte)'W', (byte)'S', 6, 8, 0, 0, 0 });
            using (Form1 form = StartWithProgram())
            {
                foreach (string[] job in new[] { new[] { "gIFToolStripMenuItem_Click", text }, new[] { "imageToolStripMenuItem_Click", text }, new[] { "aVIToolStripMenuItem_Click", sound }, new[] { "sWFToolStripMenuItem_Click", cut } })
                {
                    string shown = null;
                    // The converter is up when it reads the file and shows the message; Cancel
                    // closes it if no message follows.
                    Form1.Mo clip = Import(form, job[0], job[1], f => f.DialogResult = DialogResult.Cancel, f =>
                    {
                        // The second window should be the message; its type name is kept for the
                        // check below.
                        shown = f.GetType().Name;
                        f.DialogResult = DialogResult.OK;
                    });
                    Assert.Equal("MessageBoxForm", shown);
                    // No clip, no film, an unchanged counter and an empty program folder show that
                    // the import left nothing behind.
                    Assert.Null(clip.Mode);
                    Assert.Null(clip.dir);
                    Assert.Equal(0, App.Prj<int>(form, "MoveIndex"));
                    Assert.Empty(Directory.GetFiles(App.Prj<string>(form, "Dir_Work") + "\\Prog0"));
                }

                // A movie with no frames: Start records nothing and the window can still be closed.
                File.Copy(text, text + ".swf", true);
                bool closable = false;
                Form1.Mo swf = Import(form, "sWFToolStripMenuItem_Click", text + ".swf", f =>
                {
                    App.Get<Button>(f, "button5").PerformClick();
                    // A window with a control box is not in the progress state that App.Modal
                    // leaves alone, so it can still be closed.
                    closable = f.ControlBox;
                    f.Close();
                });
                Assert.True(closable);
                Assert.Null(swf.Mode);
            }
        }

        [Fact]
        public void CodecWindowListsTheEncoders()
        {
            using (Form1 form = App.Start())
            {
                string[] items = null;
                // button6 opens the codec window; its list is read and the window closed.
                App.Modal(() => App.Click(form, "button6_Click"), f =>
                {
                    items = ((Form_Codec)f).listBox1.Items.Cast<string>().ToArray();
                    f.Close();
                });
                // At least one entry names the JPEG MIME type, and at least one names PNG.
                Assert.Contains(items, i => i.Contains("image/jpeg"));
                Assert.Contains(items, i => i.Contains("image/png"));
            }
        }
    }
}
