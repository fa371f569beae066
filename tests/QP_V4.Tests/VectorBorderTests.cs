/*
 * Renders vector, border and frame clips and checks the films they produce. The first four tests
 * go through Form1 and its Form_Vector, Form_Border and Form_Cadre dialogs via App. The last two
 * build a Form_Cadr_Proc_Effect directly and call Effect_3Step or Effect_1Step. Frame copies one
 * film frame into a standalone Bitmap, and Inside reports where its lit pixels fall, so a test can
 * assert that drawing stays within a rectangle.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace QP_V4.Tests
{
    public class VectorBorderTests
    {
        static Bitmap Frame(string film, int f)
        {
            using (Image img = Form_Export_QPD.QPFilm_Read(film, f))
            {
                // Copying into a new Bitmap lets the image that was read be disposed while the
                // caller keeps the pixels.
                return new Bitmap(img);
            }
        }

        /// <summary>True when some pixel inside the area is lit and none outside it.</summary>
        static bool Inside(Bitmap frame, Rectangle area)
        {
            bool lit = false;
            for (int x = 0; x < frame.Width; x++)
            {
                for (int y = 0; y < frame.Height; y++)
                {
                    Color c = frame.GetPixel(x, y);
                    // A pixel is lit when it is not fully transparent and its channels sum past
                    // 60, so near-black stays off.
                    bool on = c.A > 0 && c.R + c.G + c.B > 60;
                    if (on && !area.Contains(x, y))
                    {
                        // Any lit pixel outside the area ends the scan at once; a frame with
                        // nothing lit returns false.
                        return false;
                    }
                    lit |= on;
                }
            }
            return lit;
        }

        [Fact]
        public void VectorClipIsAddedAndEdited()
        {
            using (Form1 form = App.Start())
            {
                App.Click(form, "toolStripButton4_Click");
                App.Modal(() => App.Click(form, "vector_Click"), f =>
                {
                    Form_Vector v = (Form_Vector)f;
                    // A left click at (85, 10) on the dialog's picture box, sent straight to the
                    // handler by name.
                    App.Call(v, "pictureBox1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 85, 10, 0));
                    // 30 becomes the film's frame count.
                    v.numericUpDown1.Value = 30;
                    v.numericX.Value = 10;
                    v.numericY.Value = 5;
                    v.numericWidth.Value = 50;
                    v.numericHeight.Value = 40;
                    v.buttonOK.PerformClick();
                });
                Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");
                Rectangle area = new Rectangle(10, 5, 50, 40);
                Assert.Equal("V", mov[0, 0].Mode);
                // Here QPFilm_Info is reached through App.Call, the same method that the text
                // tests call statically.
                Assert.Equal(new[] { 128, 64, 30 }, (int[])App.Call(form, "QPFilm_Info", mov[0, 0].dir));
                Assert.Equal(area, mov[0, 0].CadrDisp);
                Assert.Equal(area, mov[0, 0].CadrSource);
                Assert.Equal(1, mov[0, 0].T_Gam_A);
                // The last frame, index 29, must draw only inside the chosen area.
                Assert.True(Inside(Frame(mov[0, 0].dir, 29), area));

                App.Set(form, "M_Indx", 0);
                App.Modal(() => App.Click(form, "button4_Click"), f =>
                {
                    Form_Vector v = (Form_Vector)f;
                    // The dialog reopens with effect 0 and switches to 1, which comes back as
                    // T_Code_EffA.
                    Assert.Equal(0, v.comboBox1.SelectedIndex);
                    v.comboBox1.SelectedIndex = 1;
                    v.numericUpDown1.Value = 40;
                    v.numericY.Value = 16;
                    v.buttonOK.PerformClick();
                });
                Assert.Equal(40, mov[0, 0].stop);
                // Only Y changed, so the rectangle keeps X 10 and the size 50 x 40.
                Assert.Equal(new Rectangle(10, 16, 50, 40), mov[0, 0].CadrDisp);
                Assert.Equal(1, mov[0, 0].T_Code_EffA);
                Assert.Equal(40, ((int[])App.Call(form, "QPFilm_Info", mov[0, 0].dir))[2]);
            }
        }

        [Fact]
        public void BorderClipIsDrawnAlongTheCheckedSides()
        {
            using (Form1 form = App.Start())
            {
                App.Click(form, "toolStripButton4_Click");
                // A free slot can keep the settings of a clip that was there before.
                App.Get<Form1.Mo[,]>(form, "MOV")[0, 0].T_Gam_C = 1;
                // The dialog must reset T_Gam_C to 0 rather than keep the 1 set above.
                App.Modal(() => App.Click(form, "borderToolStripMenuItem_Click"), f =>
                {
                    Form_Border b = (Form_Border)f;
                    // The dialog offers 200 frames by default; 25 is used instead.
                    Assert.Equal(200, b.numericUpDown1.Value);
                    b.numericUpDown1.Value = 25;
                    // Of the four sides, only checkBox1 stays checked.
                    b.checkBox2.Checked = false;
                    b.checkBox3.Checked = false;
                    b.checkBox4.Checked = false;
                    b.buttonOK.PerformClick();
                });
                Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");
                Assert.Equal("B", mov[0, 0].Mode);
                Assert.Equal(new[] { 128, 64, 25 }, (int[])App.Call(form, "QPFilm_Info", mov[0, 0].dir));
                Assert.Equal(25, mov[0, 0].lenth_real);
                Assert.Equal(0, mov[0, 0].T_Gam_C);
                // Only the top side is drawn: a band of the 8-pixel tile.
                Assert.True(Inside(Frame(mov[0, 0].dir, 0), new Rectangle(0, 0, 128, 8)));

                App.Set(form, "M_Indx", 0);
                App.Modal(() => App.Click(form, "button4_Click"), f =>
                {
                    Form_Border b = (Form_Border)f;
                    // On reopening, the dialog restores the sides that were checked.
                    Assert.True(b.checkBox1.Checked);
                    Assert.False(b.checkBox2.Checked);
                    b.checkBox2.Checked = true;
                    b.buttonOK.PerformClick();
                });
                // Checking a second side sets T_Gam_C to 1, and lit pixels then fall outside the
                // top band.
                Assert.Equal(1, mov[0, 0].T_Gam_C);
                Assert.False(Inside(Frame(mov[0, 0].dir, 0), new Rectangle(0, 0, 128, 8)));
            }
        }

        [Fact]
        public void VectorNeedsItsPictures()
        {
            string first = Path.Combine(Application.StartupPath, "VECTOR", "0.jpg");
            // Moving 0.jpg aside leaves the vector pictures incomplete; the finally block puts it
            // back even if an assertion fails.
            File.Move(first, first + ".away");
            try
            {
                using (Form1 form = App.Start())
                {
                    App.Click(form, "toolStripButton4_Click");
                    // The message that follows is answered with OK, and no clip is added.
                    App.Modal(() => App.Click(form, "vector_Click"), App.OK);
                    Assert.Null(App.Get<Form1.Mo[,]>(form, "MOV")[0, 0].Mode);
                }
            }
            finally
            {
                File.Move(first + ".away", first);
            }
        }

        [Fact]
        public void FrameEffectWritesAFilmOfThePicture()
        {
            string picture = Path.Combine(Path.GetTempPath(), "qp_cadre.png");
            string film = Path.Combine(Path.GetTempPath(), "qp_cadre_" + System.Guid.NewGuid().ToString("N") + ".qpf");
            using (Bitmap bm = new Bitmap(20, 10))
            {
                Graphics.FromImage(bm).Clear(Color.Red);
                // The red picture that the frame dialog will load.
                bm.Save(picture);
            }
            using (Form1 form = App.Start())
            {
                // Three dialogs are answered in order: the Form_Cadre handler, the picture file
                // opened by buttonPicture, then the film's save path.
                App.Modal(() => App.Click(form, "CadreDoortoolStripMenuItem2_Click"), f =>
                {
                    Form_Cadre c = (Form_Cadre)f;
                    c.buttonPicture.PerformClick();
                    c.numericWidth.Value = 64;
                    c.numericHeight.Value = 32;
                    c.buttonOK.PerformClick();
                }, App.FileName(picture), App.FileName(film));
                // Effect 1 holds the picture still for 100 frames.
                Assert.Equal(new[] { 64, 32, 100 }, (int[])App.Call(form, "QPFilm_Info", film));
                // Frame 50, halfway through the film, is red at the centre point (32, 16).
                Assert.Equal(Color.Red.ToArgb(), Frame(film, 50).GetPixel(32, 16).ToArgb());
            }
        }

        [Theory]
        // On a frame wider than high, effect B 11 keeps the whole width.
        [InlineData(0, 11, 0, 128, 32, 128, 32, 0, 100, 0, "Blue")]
        // A 34 below 64 wide and A 56 grow toward the whole frame.
        [InlineData(34, 0, 0, 32, 32, 32, 32, 15, 7, 16, "Red")]
        [InlineData(56, 0, 0, 64, 32, 64, 32, 11, 50, 16, "Blue")]
        // A 77 and 73 reveal a picture wider or taller than the frame.
        [InlineData(77, 0, 0, 128, 32, 64, 32, 25, 5, 16, "Red")]
        [InlineData(73, 0, 0, 64, 64, 64, 32, 20, 10, 5, "Red")]
        public void EffectsFillTheFrame(int a, int b, int c, int pictureWidth, int pictureHeight, int width, int height, int frame, int x, int y, string colour)
        {
            string film = Path.Combine(Path.GetTempPath(), "qp_cadr_effect.qpf");
            // The left half of the picture is red, the right half blue.
            Bitmap picture = new Bitmap(pictureWidth, pictureHeight);
            using (Graphics gr = Graphics.FromImage(picture))
            {
                gr.Clear(Color.Red);
                // The blue rectangle starts at the midpoint and runs past the right edge, so
                // everything right of the middle is blue.
                gr.FillRectangle(Brushes.Blue, pictureWidth / 2, 0, pictureWidth, pictureHeight);
            }
            // Form_Cadr_Proc_Effect is disposable, and the using block ends it before the film is
            // read back.
            using (Form_Cadr_Proc_Effect proc = new Form_Cadr_Proc_Effect
            {
                bm_TXT = picture, CadrDisp = new Rectangle(0, 0, width, height), dir_Save = film, Format = ImageFormat.Png,
                Code_EffA = a, Code_EffB = b, Code_EffC = c, Gam_A = 4, Gam_B = 1, Gam_C = 1, Repeat_B = 1
            })
            {
                proc.Effect_3Step();
            }
            // In the first row, a 128 x 32 picture on a 128 x 32 frame shows blue at (100, 0) in
            // frame 0, in its right half. In the fourth row, a 128-wide picture on a 64-wide frame
            // shows red at (5, 16) in frame 25, from its left half.
            Assert.Equal(Color.FromName(colour).ToArgb(), Frame(film, frame).GetPixel(x, y).ToArgb());
        }

        [Theory]
        // The mirrored path effects D 18, 26 and 28 on an odd width or height.
        [InlineData(18, 63, 32, 63)]
        [InlineData(26, 63, 32, 63)]
        [InlineData(28, 64, 33, 33)]
        // The waves D 40 and 45 on a frame taller than wide.
        [InlineData(40, 32, 64, 64)]
        [InlineData(45, 32, 64, 64)]
        public void PathEffectsTakeOddOrTallSizes(int code, int width, int height, int frames)
        {
            // Each code gets its own film name, so the cases of this theory write separate files.
            string film = Path.Combine(Path.GetTempPath(), "qp_cadr_odd" + code + ".qpf");
            using (Form_Cadr_Proc_Effect proc = new Form_Cadr_Proc_Effect
            {
                bm_TXT = new Bitmap(width, height), CadrDisp = new Rectangle(0, 0, width, height), dir_Save = film, Format = ImageFormat.Png,
                Mode_Effect = 1, Code_EffD = code, Gam_D = 2
            })
            {
                // Only Mode_Effect 1, Code_EffD and speed 2 are set for this single effect.
                proc.Effect_1Step();
            }
            // The film must keep the odd or tall size exactly as given.
            Assert.Equal(new[] { width, height, frames }, Form1.QPFilm_Info(film));
        }
    }
}
