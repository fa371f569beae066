/*
 * A modal settings dialog: the caller fills the Proj_ fields, Load copies them into the spin
 * boxes, and OK copies the spin boxes back and closes with OK, so the fields hold the user's
 * values only after OK. Cancel leaves every field as set. numericContrast has no field, so the
 * caller reads and writes that control directly, and Proj_AllMaxFrame is only displayed.
 */
using System;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The panel settings: size, DATA, OE, main board, module, fade and contrast. The caller sets
    /// the Proj_ fields and numericContrast, and reads them back after OK.
    /// </summary>
    public class Form_Config : Form
    {
        public int Proj_Width;
        public int Proj_Height;
        /// <summary>
        /// This name and Proj_ّFead each hold a combining mark after the underscore, so references
        /// must match them exactly.
        /// </summary>
        public int Proj_ِDATA;
        public int Proj_OE;
        public int Proj_MainBord;
        public int Proj_Majol;
        public int Proj_ّFead;
        // The project's frame count, shown with the film size it gives.
        public int Proj_AllMaxFrame;

        public Form_Config()
        {
            InitializeComponent();
        }

        private void Form_Config_Load(object sender, EventArgs e)
        {
            // Each setter throws when its field is out of range: 16..4096 for width and height,
            // 0..255 for the other five.
            numericWidth.Value = Proj_Width;
            numericHeight.Value = Proj_Height;
            numericDATA.Value = Proj_ِDATA;
            numericOE.Value = Proj_OE;
            numericMainBord.Value = Proj_MainBord;
            numericMajol.Value = Proj_Majol;
            numericFead.Value = Proj_ّFead;
            // Set once at load; the label does not follow any edits.
            label8.Text = "Frames: " + Proj_AllMaxFrame.ToString();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Proj_Width = (int)numericWidth.Value;
            Proj_Height = (int)numericHeight.Value;
            Proj_ِDATA = (int)numericDATA.Value;
            Proj_OE = (int)numericOE.Value;
            Proj_MainBord = (int)numericMainBord.Value;
            Proj_Majol = (int)numericMajol.Value;
            Proj_ّFead = (int)numericFead.Value;
            DialogResult = DialogResult.OK;
        }

        public NumericUpDown numericWidth;
        public NumericUpDown numericHeight;
        public NumericUpDown numericDATA;
        public NumericUpDown numericOE;
        public NumericUpDown numericMainBord;
        public NumericUpDown numericMajol;
        public NumericUpDown numericFead;
        public NumericUpDown numericContrast;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label9;
        private Label label8;
        public Button buttonOK;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.numericDATA = new System.Windows.Forms.NumericUpDown();
            this.numericOE = new System.Windows.Forms.NumericUpDown();
            this.numericMainBord = new System.Windows.Forms.NumericUpDown();
            this.numericMajol = new System.Windows.Forms.NumericUpDown();
            this.numericFead = new System.Windows.Forms.NumericUpDown();
            this.numericContrast = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDATA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMainBord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMajol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericContrast)).BeginInit();
            this.SuspendLayout();
            // 
            // labels and fields, one row each
            // 
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Width";
            this.numericWidth.Location = new System.Drawing.Point(120, 10);
            this.numericWidth.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.numericWidth.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.Size = new System.Drawing.Size(80, 22);
            this.numericWidth.Value = new decimal(new int[] { 128, 0, 0, 0 });
            this.label2.Location = new System.Drawing.Point(10, 42);
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Height";
            this.numericHeight.Location = new System.Drawing.Point(120, 40);
            this.numericHeight.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.numericHeight.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.Size = new System.Drawing.Size(80, 22);
            this.numericHeight.Value = new decimal(new int[] { 64, 0, 0, 0 });
            this.label3.Location = new System.Drawing.Point(10, 72);
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "DATA";
            this.numericDATA.Location = new System.Drawing.Point(120, 70);
            this.numericDATA.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericDATA.Name = "numericDATA";
            this.numericDATA.Size = new System.Drawing.Size(80, 22);
            this.label4.Location = new System.Drawing.Point(10, 102);
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "OE";
            this.numericOE.Location = new System.Drawing.Point(120, 100);
            this.numericOE.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericOE.Name = "numericOE";
            this.numericOE.Size = new System.Drawing.Size(80, 22);
            this.label5.Location = new System.Drawing.Point(10, 132);
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "Main board";
            this.numericMainBord.Location = new System.Drawing.Point(120, 130);
            this.numericMainBord.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericMainBord.Name = "numericMainBord";
            this.numericMainBord.Size = new System.Drawing.Size(80, 22);
            this.label6.Location = new System.Drawing.Point(10, 162);
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.Text = "Module";
            this.numericMajol.Location = new System.Drawing.Point(120, 160);
            this.numericMajol.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericMajol.Name = "numericMajol";
            this.numericMajol.Size = new System.Drawing.Size(80, 22);
            this.label7.Location = new System.Drawing.Point(10, 192);
            this.label7.Size = new System.Drawing.Size(100, 20);
            this.label7.Text = "Fade";
            this.numericFead.Location = new System.Drawing.Point(120, 190);
            this.numericFead.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericFead.Name = "numericFead";
            this.numericFead.Size = new System.Drawing.Size(80, 22);
            this.label9.Location = new System.Drawing.Point(10, 222);
            this.label9.Size = new System.Drawing.Size(100, 20);
            this.label9.Text = "Contrast";
            this.numericContrast.Location = new System.Drawing.Point(120, 220);
            this.numericContrast.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericContrast.Name = "numericContrast";
            this.numericContrast.Size = new System.Drawing.Size(80, 22);
            this.label8.Location = new System.Drawing.Point(10, 252);
            this.label8.Size = new System.Drawing.Size(190, 20);
            // 
            // buttonOK, buttonCancel
            // 
            this.buttonOK.Location = new System.Drawing.Point(10, 282);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(110, 282);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.Text = "Cancel";
            // 
            // Form_Config
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(215, 320);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1, this.numericWidth, this.label2, this.numericHeight, this.label3, this.numericDATA,
            this.label4, this.numericOE, this.label5, this.numericMainBord, this.label6, this.numericMajol,
            this.label7, this.numericFead, this.label9, this.numericContrast, this.label8,
            this.buttonOK, this.buttonCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Config";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Config";
            this.Load += new System.EventHandler(this.Form_Config_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDATA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMainBord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMajol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericContrast)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
