using System.IO;
using System.Windows.Forms;
using Xunit;

namespace QP_V4.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsEmptyThenAddsAProgramAndPlays()
        {
            using (Form1 form = App.Start())
            {
                Assert.NotNull(App.Get<PictureBox>(form, "pictureBox3").Image);
                object prj = App.Get<object>(form, "Prj");
                Assert.True(Directory.Exists(App.Get<string>(prj, "Dir_Work")));
                Assert.Equal(0, App.Get<int[]>(prj, "Prog_Active")[0]);

                App.Click(form, "toolStripButton4_Click");
                Assert.Equal(1, App.Get<int[]>(prj, "Prog_Active")[0]);
                Assert.True(Directory.Exists(Path.Combine(Application.StartupPath, "Work", "Prog0")));

                App.Click(form, "toolStripButton1_Click");
                App.Click(form, "toolStripButton3_Click");
                Assert.Equal("FENVENIA Electronic", App.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
            }
        }
    }
}
