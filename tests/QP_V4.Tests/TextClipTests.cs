/*
 * Checks text clips from two sides. The first three tests drive Form1 and its Form_Text dialog
 * through App and read the film back with Form1.QPFilm_Info, which returns width, height and frame
 * count. The other tests build a Form_Text_Proc_Effect directly with the Effect helper and call
 * Effect_3Step, which renders entry, hold, middle and exit, or Effect_1Step, which renders the
 * single effect chosen by Code_EffD. Frames are then inspected through
 * Form_Export_QPD.QPFilm_Read. Expected frame counts follow from panel size divided by speed, plus
 * holds of 10 frames.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace QP_V4.Tests
{
    public class TextClipTests
    {
        [Fact]
        public void AddsATextClipWhoseFilmPlays()
        {
            using (Form1 form = App.Start())
            {
                // The text dialog needs a program to add its clip to.
                App.Click(form, "toolStripButton4_Click");
                App.Modal(() => App.Click(form, "textToolStripMenuItem_Click"), f =>
                {
                    Form_Text t = (Form_Text)f;
                    // Tahoma is expected as the dialog's starting font.
                    Assert.Equal("Tahoma", t.toolStripComboBox1.Text);
                    t.richTextBox1.Text = "AB\nCD";
                    // Entry effect 2 at speed 8, which come back below as T_Code_EffA and T_Gam_A.
                    t.comboBoxA.SelectedItem = 2;
                    t.numericUpDown4.Value = 8;
                    t.buttonOK.PerformClick();
                });
                Form1.Mo clip = App.Get<Form1.Mo[,]>(form, "MOV")[0, 0];
                // Entry: width 128 / speed 8 = 16 frames, then two holds of 10.
                Assert.Equal(new[] { 128, 64, 36 }, Form1.QPFilm_Info(clip.dir));
                Assert.Equal("T", clip.Mode);
                Assert.Equal("AB\nCD", clip.T_Text);
                Assert.Equal(36, clip.lenth_real);
                Assert.Equal(2, clip.T_Code_EffA);
                Assert.Equal(8, clip.T_Gam_A);
                Assert.Equal(8, clip.T_Font_Index);
                // A text clip's source spans the whole 128 x 64 panel.
                Assert.Equal(new Rectangle(0, 0, 128, 64), clip.CadrSource);

                // Play draws into pictureBox1, whose image is then scanned.
                App.Call(form, "Play", 20, 0);
                Bitmap view = (Bitmap)App.Get<PictureBox>(form, "pictureBox1").Image;
                bool lit = false;
                // Sampling every second pixel in both directions is enough to find drawn text; a
                // pixel counts when its red and blue both exceed 200.
                for (int x = 0; x < view.Width; x += 2)
                {
                    for (int y = 0; y < view.Height; y += 2)
                    {
                        lit |= view.GetPixel(x, y).R > 200 && view.GetPixel(x, y).B > 200;
                    }
                }
                Assert.True(lit);
            }
        }

        [Fact]
        public void EditingKeepsTheStoredSettingsAndRewritesTheFilm()
        {
            using (Form1 form = App.Start())
            {
                App.Click(form, "toolStripButton4_Click");
                App.Modal(() => App.Click(form, "textToolStripMenuItem_Click"), f =>
                {
                    Form_Text t = (Form_Text)f;
                    t.richTextBox1.Text = "AB";
                    t.toolStripComboBox1.SelectedIndex = 3;
                    // Black text in a white outline.
                    t.comboBox1.SelectedIndex = 1;
                    t.Text_Skirt.Value = 1;
                    t.comboBox2.SelectedIndex = 1;
                    t.comboBox4.SelectedIndex = 1;
                    t.buttonOK.PerformClick();
                });
                // M_Indx 0 selects the slot that button4 then opens for editing.
                App.Set(form, "M_Indx", 0);
                App.Modal(() => App.Click(form, "button4_Click"), f =>
                {
                    Form_Text t = (Form_Text)f;
                    // The reopened dialog must show every setting from the first pass.
                    Assert.Equal("AB", t.richTextBox1.Text);
                    Assert.Equal(3, t.toolStripComboBox1.SelectedIndex);
                    Assert.Equal(1, t.comboBox1.SelectedIndex);
                    Assert.Equal(1, t.Text_Skirt.Value);
                    Assert.Equal(1, t.comboBox2.SelectedIndex);
                    Assert.Equal(1, t.comboBox4.SelectedIndex);
                    // The second tab, item 2 of comboBoxD and speed 4 choose effect D, and
                    // T_Mode_Effect is expected to read 1 afterwards.
                    t.tabControl1.SelectedIndex = 1;
                    t.comboBoxD.SelectedItem = 2;
                    t.numericUpDown3.Value = 4;
                    // Black text alone, which counts as drawn all the same.
                    t.Text_Skirt.Value = 0;
                    t.buttonOK.PerformClick();
                });
                Form1.Mo clip = App.Get<Form1.Mo[,]>(form, "MOV")[0, 0];
                // D slides a text strip as wide as the panel across it: (128 + 128) / 4 frames.
                Assert.Equal(64, Form1.QPFilm_Info(clip.dir)[2]);
                // The clip's stop follows the new film length.
                Assert.Equal(64, clip.stop);
                Assert.Equal(1, clip.T_Mode_Effect);
                Assert.Equal(3, clip.T_Font_Index);
                Assert.Equal(1, clip.T_3D_Dynamic);
            }
        }

        [Fact]
        public void TextTestPanelAndEmptyText()
        {
            using (Form1 form = App.Start())
            {
                string test = Path.Combine(Application.StartupPath, "TextTest.qpf");
                // Deleting the film first means the assertion reads one written by this run.
                File.Delete(test);
                // button5 renders to TextTest.qpf in the startup folder, with no program added
                // beforehand.
                App.Modal(() => App.Click(form, "button5_Click"), f =>
                {
                    ((Form_Text)f).richTextBox1.Text = "";
                    ((Form_Text)f).buttonOK.PerformClick();
                });
                // An empty text still makes a film: its frames are blank.
                Assert.Equal(new[] { 128, 64, 20 }, Form1.QPFilm_Info(test));

                App.Click(form, "toolStripButton4_Click");
                // Cancelling must leave the slot empty and MoveIndex at 0.
                App.Modal(() => App.Click(form, "textToolStripMenuItem_Click"), f => ((Form_Text)f).DialogResult = DialogResult.Cancel);
                Assert.Null(App.Get<Form1.Mo[,]>(form, "MOV")[0, 0].Mode);
                Assert.Equal(0, App.Prj<int>(form, "MoveIndex"));
            }
        }

        [Theory]
        // Entry 128/4, hold 10, middle 100/10 twice, exit 128/8.
        [InlineData(0, 2, 1, 2, 0, 78)]
        public void EffectFrameCounts(int mode, int a, int b, int c, int d, int frames)
        {
            // Effect sets every speed to 4 and Repeat_B to 1; this test then overrides them with
            // its own values.
            Form_Text_Proc_Effect proc = Effect(new Bitmap(128, 64), a, b, c);
            proc.Mode_Effect = mode;
            proc.Code_EffD = d;
            proc.Gam_A = 4;
            proc.Gam_B = 10;
            proc.Gam_C = 8;
            proc.Gam_D = 4;
            proc.Repeat_B = 2;
            proc.Stop_A = 1;
            proc.Effect_3Step();
            // 32 entry frames (128 / 4) + 10 hold + 20 middle (100 / 10, twice) + 16 exit (128 /
            // 8) = 78.
            Assert.Equal(new[] { 128, 64, frames }, Form1.QPFilm_Info(proc.dir_Save));
            Assert.Equal(frames, proc.FrameMax);
            // Reading index frames - 1 shows that the last frame was written at full panel width.
            using (Image last = Form_Export_QPD.QPFilm_Read(proc.dir_Save, frames - 1))
            {
                Assert.Equal(128, last.Width);
            }
        }

        [Fact]
        public void SectorEffectsFasterThanHalfThePanelHaveNoSteps()
        {
            // Entry 64 and exit 65 on a panel 64 high: speed 33 gives no steps.
            Form_Text_Proc_Effect proc = Effect(new Bitmap(128, 64), 64, 0, 65);
            proc.Gam_A = proc.Gam_C = 33;
            proc.Stop_A = 1;
            // Its own film, so that a throw, which leaves the film open, blocks no other test.
            proc.dir_Save = Path.Combine(Path.GetTempPath(), "qp_sector.qpf");
            proc.Effect_3Step();
            // The 10 frames left are the hold that Stop_A 1 adds, as in EffectFrameCounts.
            Assert.Equal(new[] { 128, 64, 10 }, Form1.QPFilm_Info(proc.dir_Save));
        }

        [Fact]
        public void VerticalChaosOnASquarePanelRendersEachStep()
        {
            // One-step code 40 at speed 1 on a 64 x 64 panel: (64 + 64) / 1 steps.
            Form_Text_Proc_Effect proc = Effect(new Bitmap(64, 64), 0, 0, 0);
            // CadrDisp must match the square bitmap, since Effect sets 128 x 64.
            proc.CadrDisp = new Rectangle(0, 0, 64, 64);
            proc.Code_EffD = 40;
            proc.Gam_D = 1;
            proc.dir_Save = Path.Combine(Path.GetTempPath(), "qp_chaos.qpf");
            proc.Effect_1Step();
            Assert.Equal(new[] { 64, 64, 128 }, Form1.QPFilm_Info(proc.dir_Save));
        }

        [Theory]
        // Middle 11: row 0 of the first frame has no wave offset and stands as the text's row 0.
        [InlineData(0, 11, 0, 110, 0)]
        // Middle 32 after entry 63 (255 / 4 / 4 = 15 steps) first shows the inverted text: white
        // where the text is dark.
        [InlineData(63, 32, 15, 8, 30)]
        public void MiddleEffectsFirstFrameIsWhiteAt(int a, int b, int frame, int x, int y)
        {
            // Only columns 96 to 127 are white; the rest of a new bitmap stays transparent black.
            Bitmap text = new Bitmap(128, 64);
            using (Graphics g = Graphics.FromImage(text))
            {
                g.FillRectangle(Brushes.White, 96, 0, 32, 64);
            }
            Form_Text_Proc_Effect proc = Effect(text, a, b, 0);
            // The exit code is 0, and the helper's speeds of 4 apply.
            proc.Effect_3Step();
            using (Bitmap first = (Bitmap)Form_Export_QPD.QPFilm_Read(proc.dir_Save, frame))
            {
                // In the first case (110, 0) lies in the white strip; in the second (8, 30) lies
                // in the dark part, so white there can only come from the inversion.
                Assert.Equal(Color.White.ToArgb(), first.GetPixel(x, y).ToArgb());
            }
        }

        [Fact]
        public void TrapeziusDrawsEachColumnIntoANewBitmap()
        {
            Bitmap text = new Bitmap(128, 64);
            using (Graphics g = Graphics.FromImage(text))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Red, 0, 0, 1, 64);
            }
            // Ratio 4 on a white bitmap whose first column is red.
            Bitmap t = Effect(text, 0, 0, 0).Trapezius(text, 4);
            // Columns left of the ratio stay empty; column 40 keeps its own white.
            Assert.Equal(0, t.GetPixel(2, 10).A);
            Assert.Equal(Color.White.ToArgb(), t.GetPixel(40, 10).ToArgb());
        }

        /// <summary>
        /// The effect render as Form_Text.Render sets it up for a 128 x 64 panel, with one speed
        /// for all steps, into a film in the temp folder.
        /// </summary>
        static Form_Text_Proc_Effect Effect(Bitmap text, int a, int b, int c)
        {
            Form_Text_Proc_Effect proc = new Form_Text_Proc_Effect();
            proc.bm_TXT = text;
            proc.CadrDisp = new Rectangle(0, 0, 128, 64);
            // Every test that keeps this path shares one film file, which works because xUnit runs
            // the tests of one class one after another.
            proc.dir_Save = Path.Combine(Path.GetTempPath(), "qp_effect.qpf");
            proc.Format = ImageFormat.Png;
            proc.Code_EffA = a;
            proc.Code_EffB = b;
            proc.Code_EffC = c;
            proc.Gam_A = proc.Gam_B = proc.Gam_C = 4;
            proc.Repeat_B = 1;
            return proc;
        }
    }
}
