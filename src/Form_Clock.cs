using System;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The clock settings: Prj_Remote is the clock's on/off state, Prj_RemoteReg its setting.
    /// </summary>
    public class Form_Clock : Form
    {
        public int Prj_Remote;
        public int Prj_RemoteReg;

        public Form_Clock()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Form_Clock";
            this.Text = "Clock";
            this.ResumeLayout(false);
        }
    }
}
