using System;
using System.Windows.Forms;

namespace QP_V4
{
    public class Form_Cadre : Form
    {
        public Form_Cadre()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Form_Cadre";
            this.Text = "Cadre";
            this.ResumeLayout(false);
        }
    }
}
