/*
 * Shows six command buttons in a borderless window that the caller places and that stays off the
 * taskbar. The chosen command comes back through code and DialogResult OK; losing focus closes the
 * window with code still 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The right-click menu: a borderless strip of six buttons at the cursor. Button N closes it
    /// with OK and code N (1 delete, 2 up, 3 down, 4 edit, 5 copy, 6 paste); the caller hides the
    /// buttons that do not apply.
    /// </summary>
    public class Form_MouseRight : Form
    {
        public int code = 0;

        public Form_MouseRight()
        {
            InitializeComponent();
        }

        private void toolStripButton_Click(object sender, EventArgs e)
        {
            // Uses the item's position in the strip, so hidden buttons keep their codes: Copy is
            // item 4 and always gives 5.
            code = toolStrip1.Items.IndexOf((ToolStripItem)sender) + 1;
            DialogResult = DialogResult.OK;
        }

        private void Form_MouseRight_Deactivate(object sender, EventArgs e)
        {
            Close();
        }

        public ToolStrip toolStrip1;
        public ToolStripButton toolStripButton1;
        public ToolStripButton toolStripButton2;
        public ToolStripButton toolStripButton3;
        public ToolStripButton toolStripButton4;
        public ToolStripButton toolStripButton5;
        public ToolStripButton toolStripButton6;

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripButton6});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStripButton1.Text = "X";
            this.toolStripButton1.ToolTipText = "Delete";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton2.Text = "Up";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton3.Text = "Down";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton4.Text = "Edit";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton5.Text = "Copy";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton6.Text = "Paste";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // Form_MouseRight
            // 
            this.ClientSize = new System.Drawing.Size(60, 150);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_MouseRight";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.Form_MouseRight_Deactivate);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
