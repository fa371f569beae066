/*
 * Tests two film rules. QPFilm_Info reads width, height and frame count from a film header and
 * gives zeros for a missing file or one too short for the header. Update_Prog_FramMax fills
 * Prog_Frame-Max for each program and returns the total.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace QP_V4.Tests
{
    public class FilmRuleTests
    {
        [Fact]
        public void FilmInfoReadsTheHeaderOrGivesZeros()
        {
            using (Form1 form = App.Start())
            {
                string path = Path.Combine(Path.GetTempPath(), "qp_info.qpf");
                Film.Write(path, 40, 20, Color.Red, Color.Green, Color.Blue);
                Assert.Equal(new[] { 40, 20, 3 }, (int[])App.Call(form, "QPFilm_Info", path));
                Assert.Equal(new[] { 0, 0, 0 }, (int[])App.Call(form, "QPFilm_Info", path + ".none"));
                // The 26 zero bytes are fewer than the 32 header bytes Film.Write puts before the
                // frame offsets.
                File.WriteAllBytes(path, new byte[26]);
                Assert.Equal(new[] { 0, 0, 0 }, (int[])App.Call(form, "QPFilm_Info", path));
            }
        }

        [Fact]
        public void ProgramFramesAreTheLastStopAndTheTotalTheirSum()
        {
            using (Form1 form = App.Start())
            {
                Form1.Mo[,] mov = App.Get<Form1.Mo[,]>(form, "MOV");
                // Program 0 has stops 30 and 12 and counts 30, the larger of the two. Program 3
                // counts 8, so the total is 30 + 8 = 38.
                mov[0, 0].Mode = "T";
                mov[0, 0].stop = 30;
                mov[0, 1].Mode = "G";
                mov[0, 1].stop = 12;
                mov[3, 5].Mode = "B";
                mov[3, 5].stop = 8;
                // A free slot (null Mode) does not count, whatever stop it kept.
                mov[4, 0].stop = 50;
                Assert.Equal(38, (int)App.Call(form, "Update_Prog_FramMax"));
                int[] frames = App.Prj<int[]>(form, "Prog_FramMax");
                Assert.Equal(30, frames[0]);
                Assert.Equal(8, frames[3]);
                Assert.Equal(0, frames[4]);
            }
        }
    }
}
