/*
 * A modal dialog for two caller-set fields: Load shows Prj_Remote as a check box and Prj_RemoteReg
 * in a spin box, and OK copies the spin box back; Cancel leaves both as they were.
 */
using System;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The clock settings: Prj_Remote is the clock's on/off state, Prj_RemoteReg its setting, which
    /// the dialog edits and hands back on OK.
    /// </summary>
    public class Form_Clock : Form
    {
        public int Prj_Remote;
        public int Prj_RemoteReg;

        public Form_Clock()
        {
            InitializeComponent();
        }

        private void Form_Clock_Load(object sender, EventArgs e)
        {
            checkBox1.Checked = Prj_Remote > 0;
            // The spin box holds 0..255, so a Prj_RemoteReg outside that range makes this setter
            // throw.
            numericRemoteReg.Value = Prj_RemoteReg;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Prj_RemoteReg = (int)numericRemoteReg.Value;
            DialogResult = DialogResult.OK;
        }

        private CheckBox checkBox1;
        private Label label1;
        public NumericUpDown numericRemoteReg;
        public Button buttonOK;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericRemoteReg = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericRemoteReg)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox1: shows whether the clock is on; OK turns it on.
            // 
            this.checkBox1.AutoCheck = false;
            this.checkBox1.Location = new System.Drawing.Point(10, 10);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(190, 22);
            this.checkBox1.Text = "Clock on";
            this.label1.Location = new System.Drawing.Point(10, 42);
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Setting";
            this.numericRemoteReg.Location = new System.Drawing.Point(120, 40);
            this.numericRemoteReg.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericRemoteReg.Name = "numericRemoteReg";
            this.numericRemoteReg.Size = new System.Drawing.Size(80, 22);
            this.buttonOK.Location = new System.Drawing.Point(10, 75);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(110, 75);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(215, 112);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericRemoteReg);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Clock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Clock";
            this.Load += new System.EventHandler(this.Form_Clock_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericRemoteReg)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
