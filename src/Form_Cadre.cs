/*
 * Renders one picture into a film with a chosen effect. buttonPicture loads the picture. Once a
 * picture exists and a file name is chosen, OK scales the picture into a bitmap of the set width
 * and height. It passes that bitmap with the effect code and speed to a Form_Cadr_Proc_Effect
 * shown modally, then reads the written film's info to decide whether to close with OK.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The frame effect: a picture the user picks, scaled to the size set here, is rendered with an
    /// effect D through Form_Cadr_Proc_Effect into a film the user names.
    /// </summary>
    public class Form_Cadre : Form
    {
        /// <summary>
        /// Null until a file is opened; OK does nothing while it is null.
        /// </summary>
        Bitmap picture;

        public Form_Cadre()
        {
            InitializeComponent();
            Form_Vector.Effects(comboBox1);
            // Starting on the first entry makes Code_EffD 1 unless the user picks another effect.
            comboBox1.SelectedIndex = 0;
        }

        private void buttonPicture_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "PIC Files(*.jpg; *.jpeg; *.bmp; *.png)|*.jpg; *.jpeg; *.bmp; *.png";
            if (open.ShowDialog() == DialogResult.OK)
            {
                using (FileStream fs = File.OpenRead(open.FileName))
                {
                    picture = new Bitmap(fs);
                }
                pictureBox1.Image = picture;
            }
        }

        /// <summary>
        /// Asks for the film's name and renders it; a film with frames closes the dialog with OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "QPF Files (*.qpf)|*.qpf;";
            // The null check runs first, so without a picture no save dialog appears.
            if (picture == null || save.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Form_Cadr_Proc_Effect proc = new Form_Cadr_Proc_Effect();
            // The picture is stretched to the whole rectangle without keeping its aspect: at the
            // default sizes, an 800 x 600 picture becomes 128 x 64.
            proc.CadrDisp = new Rectangle(0, 0, (int)numericWidth.Value, (int)numericHeight.Value);
            proc.bm_TXT = new Bitmap(proc.CadrDisp.Width, proc.CadrDisp.Height);
            using (Graphics gr = Graphics.FromImage(proc.bm_TXT))
            {
                gr.DrawImage(picture, proc.CadrDisp);
            }
            proc.dir_Save = save.FileName;
            proc.Format = ImageFormat.Png;
            proc.Mode_Effect = 1;
            proc.Code_EffD = comboBox1.SelectedIndex + 1;
            proc.Gam_D = (int)numericGam.Value;
            proc.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once rendering returns.
            proc.Dispose();
            // Element 2 of the film info is read as the frame count; with zero frames, the dialog
            // stays open and shows a message.
            if (Form1.QPFilm_Info(save.FileName)[2] > 0)
            {
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("فیلم بدون فریم است");
            }
        }

        public PictureBox pictureBox1;
        public Button buttonPicture;
        private Label label1;
        public ComboBox comboBox1;
        private Label label2;
        public NumericUpDown numericGam;
        private Label label3;
        public NumericUpDown numericWidth;
        public NumericUpDown numericHeight;
        public Button buttonOK;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonPicture = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericGam = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pictureBox1: the picture
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 150);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.buttonPicture.Location = new System.Drawing.Point(215, 5);
            this.buttonPicture.Name = "buttonPicture";
            this.buttonPicture.Size = new System.Drawing.Size(140, 27);
            this.buttonPicture.Text = "Picture...";
            this.buttonPicture.Click += new System.EventHandler(this.buttonPicture_Click);
            // 
            // effect, speed and size
            // 
            this.label1.Location = new System.Drawing.Point(215, 43);
            this.label1.Size = new System.Drawing.Size(60, 20);
            this.label1.Text = "Effect";
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(285, 40);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(70, 24);
            this.label2.Location = new System.Drawing.Point(215, 73);
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.Text = "Speed";
            this.numericGam.Location = new System.Drawing.Point(285, 70);
            this.numericGam.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericGam.Name = "numericGam";
            this.numericGam.Size = new System.Drawing.Size(70, 22);
            this.numericGam.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.label3.Location = new System.Drawing.Point(215, 103);
            this.label3.Size = new System.Drawing.Size(140, 20);
            this.label3.Text = "Width, Height";
            this.numericWidth.Location = new System.Drawing.Point(215, 125);
            this.numericWidth.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.numericWidth.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.Size = new System.Drawing.Size(65, 22);
            this.numericWidth.Value = new decimal(new int[] { 128, 0, 0, 0 });
            this.numericHeight.Location = new System.Drawing.Point(290, 125);
            this.numericHeight.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.numericHeight.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.Size = new System.Drawing.Size(65, 22);
            this.numericHeight.Value = new decimal(new int[] { 64, 0, 0, 0 });
            // 
            // buttonOK, buttonCancel
            // 
            this.buttonOK.Location = new System.Drawing.Point(215, 160);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(65, 27);
            this.buttonOK.Text = "Save";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(290, 160);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 27);
            this.buttonCancel.Text = "Cancel";
            // 
            // Form_Cadre
            // 
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(365, 195);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pictureBox1, this.buttonPicture, this.label1, this.comboBox1, this.label2, this.numericGam,
            this.label3, this.numericWidth, this.numericHeight, this.buttonOK, this.buttonCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Cadre";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cadre";
            this.ResumeLayout(false);
        }
    }
}
