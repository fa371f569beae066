using System;
using System.Windows.Forms;

namespace QP_V4
{
    public class Form_Codec : Form
    {
        public Form_Codec()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Form_Codec";
            this.Text = "Codec";
            this.ResumeLayout(false);
        }
    }
}
