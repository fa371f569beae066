/*
 * Tests playback, the speed and zoom controls, and editing a clip's area in the preview. Playback
 * is stepped by calling timer1_Tick by hand so each frame can be checked. Shown reads the centre
 * pixel of the preview image.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace QP_V4.Tests
{
    public class PlaybackTests
    {
        /// <summary>
        /// The centre pixel falls inside any clip that fills the panel, so it gives that frame's
        /// colour.
        /// </summary>
        static Color Shown(Form1 form)
        {
            Bitmap view = (Bitmap)App.Get<PictureBox>(form, "pictureBox1").Image;
            return view.GetPixel(view.Width / 2, view.Height / 2);
        }

        [Fact]
        public void PlaysEachProgramsFramesThenTheNextProgram()
        {
            using (Form1 form = App.Start())
            {
                // Programs 0, 1 and 2 are added, with program 1 left empty.
                App.Click(form, "toolStripButton4_Click");
                App.Click(form, "toolStripButton4_Click");
                App.Click(form, "toolStripButton4_Click");
                App.AddClip(form, 0, 0, "0_a", Color.Red, Color.Lime);
                App.AddClip(form, 2, 0, "1_b", Color.Blue);
                Timer timer = App.Get<Timer>(form, "timer1");

                // toolStripButton1 starts the timer and toolStripButton2 stops it, so the ticks
                // below come only from the test.
                App.Click(form, "toolStripButton1_Click");
                Assert.True(timer.Enabled);
                App.Click(form, "toolStripButton2_Click");
                Assert.False(timer.Enabled);
                // Ticks show program 0's red and lime frames, then skip empty program 1 to show
                // program 2's blue, then wrap back to red.
                foreach (Color expected in new[] { Color.Red, Color.Lime, Color.Blue, Color.Red })
                {
                    App.Click(form, "timer1_Tick");
                    Assert.Equal(expected.ToArgb(), Shown(form).ToArgb());
                }
                // toolStripButton3 resets both the frame and the program counter to 0.
                App.Click(form, "toolStripButton3_Click");
                Assert.Equal(0, App.Prj<int>(form, "frame"));
                Assert.Equal(0, App.Get<int>(form, "Prog_Count"));
            }
        }

        [Fact]
        public void SpeedAndZoomSetTheTimerAndThePreview()
        {
            using (Form1 form = App.Start())
            {
                // Speed index 8 sets the timer interval to 5 ms and stores 8 as Speed.
                App.Get<ToolStripComboBox>(form, "toolStripComboBox5").SelectedIndex = 8;
                Assert.Equal(5, App.Get<Timer>(form, "timer1").Interval);
                Assert.Equal(8, App.Prj<int>(form, "Speed"));

                App.Click(form, "toolStripButton4_Click");
                App.Click(form, "toolStripButton4_Click");
                App.AddClip(form, 0, 0, "0_a", Color.Red);
                App.AddClip(form, 1, 0, "1_b", Color.Lime);
                App.Set(form, "P_Indx", 1);
                // Zooming in redraws the selected program 1, and both the box and its image become
                // 128 * 4 wide.
                App.Click(form, "toolStripButton10_Click");
                Assert.Equal(128 * 4, App.Get<PictureBox>(form, "pictureBox1").Width);
                Assert.Equal(Color.Lime.ToArgb(), Shown(form).ToArgb());
                Assert.Equal(128 * 4, App.Get<PictureBox>(form, "pictureBox1").Image.Width);
                App.Click(form, "toolStripButton10_Click");
                App.Click(form, "toolStripButton10_Click");
                Assert.Equal("5", App.Get<ToolStripLabel>(form, "toolStripLabel2").Text);
                // After six zoom-out clicks the preview is back to 128 wide, the panel width.
                for (int i = 0; i < 6; i++)
                {
                    App.Click(form, "toolStripButton11_Click");
                }
                Assert.Equal(128, App.Get<PictureBox>(form, "pictureBox1").Width);
            }
        }

        [Fact]
        public void DraggingOrTypingSetsTheClipArea()
        {
            using (Form1 form = App.Start())
            {
                App.Click(form, "toolStripButton4_Click");
                App.AddClip(form, 0, 0, "0_a", Color.Red);
                App.Call(form, "pictureBox2_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 50, 50, 0));
                Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");

                // Zoom 2 shows each panel pixel 3 times; the right edge is at x = 128.
                App.Call(form, "pictureBox1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 127 * 3, 90, 0));
                App.Call(form, "pictureBox1_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 107 * 3, 90, 0));
                App.Call(form, "pictureBox1_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 107 * 3, 90, 0));
                Assert.Equal(new Rectangle(0, 0, 108, 64), mov[0, 0].CadrDisp);
                // The selected clip's area is outlined while checkBox1 is checked.
                Bitmap view = (Bitmap)App.Get<PictureBox>(form, "pictureBox1").Image;
                // Screen x 108 * 3 - 1 = 323 is the last column of panel pixel 107, the area's
                // right column. It shows the yellow outline while the box is checked and the
                // clip's red once it is not.
                Assert.Equal(Color.Yellow.ToArgb(), view.GetPixel(108 * 3 - 1, 30).ToArgb());
                App.Get<CheckBox>(form, "checkBox1").Checked = false;
                view = (Bitmap)App.Get<PictureBox>(form, "pictureBox1").Image;
                Assert.Equal(Color.Red.ToArgb(), view.GetPixel(108 * 3 - 1, 30).ToArgb());

                // X = 100 with a width of 108 would pass 128, so x is held at 128 - 108 = 20.
                App.Get<NumericUpDown>(form, "numericX").Value = 100;
                App.Call(form, "numericX_KeyPress", null, new KeyPressEventArgs('\r'));
                Assert.Equal(new Rectangle(20, 0, 108, 64), mov[0, 0].CadrDisp);
                // A start of 5 moves the one-frame clip so its stop becomes 5 + 1 = 6.
                App.Get<NumericUpDown>(form, "numericStart").Value = 5;
                App.Call(form, "numericStart_KeyPress", null, new KeyPressEventArgs('\r'));
                Assert.Equal(6, mov[0, 0].stop);
            }
        }
    }
}
