using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The .qpe export for MainBord 5: Form_Export's layout, but it is given no gamma table
    /// (frames stay as rendered) and no Remote or RemoteReg (written as 0), and it shows the
    /// "file saved" box itself.
    /// </summary>
    public class Form_Export1 : Form_Export
    {
        public Form_Export1()
        {
            InitializeComponent();
            Report = true;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Form_Export1";
            this.Text = "Form_Export1";
            this.ResumeLayout(false);
        }
    }
}
