/*
 * Tests film clip editing, through Form_EditFilm opened from the main window and through
 * Form_SlowSpeed run on its own. Read turns a film into one int array: the header speed first,
 * then the ARGB of pixel (0, 0) of each frame. Expected builds the same shape, so a whole film is
 * compared in one assertion. Slow presets the read and save paths, frame count and new speed, then
 * shows the dialog. PNG frames keep colours exact, so ARGB values can be compared directly.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QP_V4.Tests
{
    public class FilmEditTests
    {
        static readonly Color[] Frames = { Color.Red, Color.Lime, Color.Blue, Color.Yellow };

        /// <summary>The header speed, then the color of each frame of the film.</summary>
        static int[] Read(string film)
        {
            // The array gets one slot per frame plus slot 0 for the speed.
            int[] read = new int[Form1.QPFilm_Info(film)[2] + 1];
            using (Form_SlowSpeed slow = new Form_SlowSpeed())
            {
                read[0] = slow.QPFilm_Info_SlowSpeed(film);
            }
            for (int f = 1; f < read.Length; f++)
            {
                // QPFilm_Read counts frames from 0 while the array counts them from 1.
                using (Bitmap bm = new Bitmap(Form_Export_QPD.QPFilm_Read(film, f - 1)))
                {
                    read[f] = bm.GetPixel(0, 0).ToArgb();
                }
            }
            return read;
        }

        static int[] Expected(int speed, params Color[] frames)
        {
            return new[] { speed }.Concat(frames.Select(c => c.ToArgb())).ToArray();
        }

        static void Slow(string from, string to, int speed)
        {
            // MaxFrame is taken from the source film's header, so the dialog converts every frame.
            using (Form_SlowSpeed slow = new Form_SlowSpeed { dir_Read = from, dir_Save = to, MaxFrame = Form1.QPFilm_Info(from)[2], SlowSpeed_New = speed, Format = ImageFormat.Png })
            {
                slow.ShowDialog();
            }
        }

        /// <summary>The main window with one program holding a clip of Frames.</summary>
        static Form1 StartWithClip()
        {
            Form1 form = App.Start();
            App.Click(form, "toolStripButton4_Click");
            App.AddClip(form, 0, 0, "0_a", Frames);
            return form;
        }

        /// <summary>Opens the edit dialog on clip 0 of program 0 and answers it.</summary>
        static void Edit(Form1 form, Action<Form_EditFilm> answer)
        {
            // The dialog works on whichever clip P_Indx and M_Indx select, so both are set before
            // button4 is clicked.
            App.Set(form, "P_Indx", 0);
            App.Set(form, "M_Indx", 0);
            App.Modal(() => App.Click(form, "button4_Click"), f => answer((Form_EditFilm)f));
        }

        [Fact]
        public void EditSetsCropPlaceAndSlowSpeedOfAFilmClip()
        {
            using (Form1 form = StartWithClip())
            {
                Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");
                // The clip spans frames 3 to 7, which is 4 frames.
                mov[0, 0].strat = 3;
                mov[0, 0].stop = 7;
                Edit(form, d =>
                {
                    // The four numericX/Y/Width/Height boxes set the source crop and
                    // numericUpDown4, 3, 2 and 1 set the display area. Slow speed 1 shows each
                    // frame twice.
                    d.numericSlowSpeed.Value = 1;
                    d.numericX.Value = 8;
                    d.numericY.Value = 4;
                    d.numericWidth.Value = 64;
                    d.numericHeight.Value = 32;
                    d.numericUpDown4.Value = 10;
                    d.numericUpDown3.Value = 20;
                    d.numericUpDown2.Value = 32;
                    d.numericUpDown1.Value = 16;
                    d.buttonOK.PerformClick();
                });

                Form1.Mo clip = mov[0, 0];
                Assert.Equal(new Rectangle(8, 4, 64, 32), clip.CadrSource);
                Assert.Equal(new Rectangle(10, 20, 32, 16), clip.CadrDisp);
                Assert.Equal(1, clip.SlowSpeed);
                // The 4 frames doubled give 8, and stop moves to 3 + 8 = 11.
                Assert.Equal(8, clip.lenth_real);
                Assert.Equal(8, clip.lenth);
                Assert.Equal(11, clip.stop);
                Assert.Equal(Expected(1, Color.Red, Color.Red, Color.Lime, Color.Lime, Color.Blue, Color.Blue, Color.Yellow, Color.Yellow), Read(clip.dir));
                // Frame 3 of program 0 is the clip's first frame, which is red.
                App.Call(form, "Play", 3, 0);
                Bitmap screen = App.Get<Bitmap>(form, "bmScreen");
                // The display area spans x 10 to 41 and y 20 to 35. So (41, 35) is its last pixel,
                // while (42, 20) lies just right of it and (10, 36) just below.
                Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(41, 35).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), screen.GetPixel(42, 20).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), screen.GetPixel(10, 36).ToArgb());
            }
        }

        [Fact]
        public void SlowSpeedRepeatsEachKeptFrameAndStoresTheSpeed()
        {
            // Fixed names are used, and each run overwrites both files.
            string a = Path.Combine(Path.GetTempPath(), "qp_slow_a.qpf");
            string b = Path.Combine(Path.GetTempPath(), "qp_slow_b.qpf");
            Film.Write(a, 8, 4, Color.Red, Color.Lime, Color.Blue);
            // Speed 2 writes each frame speed + 1 = 3 times.
            Slow(a, b, 2);
            Assert.Equal(Expected(2, Color.Red, Color.Red, Color.Red, Color.Lime, Color.Lime, Color.Lime, Color.Blue, Color.Blue, Color.Blue), Read(b));
            // Going back to speed 0 keeps one frame of every run of 3.
            Slow(b, a, 0);
            Assert.Equal(Expected(0, Color.Red, Color.Lime, Color.Blue), Read(a));
            // Equal speeds write the film again unchanged.
            Slow(a, b, 0);
            Assert.Equal(Expected(0, Color.Red, Color.Lime, Color.Blue), Read(b));
            // A count that is no multiple of the old speed + 1 keeps its last, shorter run.
            Film.Write(a, 8, 4, Color.Red, Color.Red, Color.Lime, Color.Lime, Color.Blue);
            byte[] film = File.ReadAllBytes(a);
            // Byte 16 is the low byte of the fifth header int32, the speed. Setting it to 1 makes
            // the runs R R | L L | B, read as one frame each.
            film[16] = 1;
            File.WriteAllBytes(a, film);
            Slow(a, b, 0);
            Assert.Equal(Expected(0, Color.Red, Color.Lime, Color.Blue), Read(b));
        }

        [Fact]
        public void CancelLeavesTheClipAndItsFilmAsTheyWere()
        {
            using (Form1 form = StartWithClip())
            {
                Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");
                // The clip and its film bytes are captured before the dialog so both can be
                // compared after the cancel.
                Form1.Mo before = mov[0, 0];
                byte[] film = File.ReadAllBytes(before.dir);
                Edit(form, d =>
                {
                    // The speed, display x and film length are all changed, so the cancel has to
                    // discard each of them.
                    d.numericSlowSpeed.Value = 2;
                    d.numericUpDown4.Value = 5;
                    d.numericFilmLent.Value = 3;
                    d.buttonCancel.PerformClick();
                });
                Assert.Equal(before, mov[0, 0]);
                Assert.Equal(film, File.ReadAllBytes(before.dir));
            }
        }
    }
}
