/*
 * Edits a text clip and renders it to a film. Load copies the caller's fields into the controls
 * and shows the still text on the panel. Text_Bitmap reads the controls back and draws the text.
 * Render hands that bitmap, with the chosen effect codes, speeds and holds, to
 * Form_Text_Proc_Effect, which writes a film whose frame count Render then reads. Preview renders
 * to a fixed temporary film and loops it on a timer; OK renders to Prj.dir and closes only when
 * frames came out.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace QP_V4
{
    /// <summary>
    /// The text-clip editor. The text is drawn by Form_3D_Static.TXT_PIC in the chosen font, size,
    /// style, colour, outline and static-3D style, and Form_Text_Proc_Effect renders its effects
    /// into the film at Prj.dir: entry, hold, middle, hold and exit effects A, B, C on page 0 of
    /// tabControl1, or the one effect D on page 1. Prj carries the panel size, the clip's areas
    /// and the film path.
    /// </summary>
    public class Form_Text : Form
    {
        /// <summary>
        /// Prj is a struct held in a field, so buttonOK_Click's change to Prj.CadrSource is made on
        /// this form's own value.
        /// </summary>
        public struct project
        {
            public int width;
            public int height;
            public Rectangle CadrDisp;
            public Rectangle CadrSource;
            public Rectangle FilmText_CadrDisp;
            public string dir;
        }
        public project Prj;
        /// <summary>
        /// Load puts this bitmap in pictureBox1, and Update_Screen draws into it in place, so each
        /// redraw needs only a Refresh.
        /// </summary>
        public Bitmap bmScreen = new Bitmap(128, 64);
        // Set by the caller; Load puts each in its control, and the caller reads the control back.
        public int Font_Index;
        public int Text_Color;
        public int Skirt_Color;
        public int Mode_3D;
        // Set by the caller and read back after OK.
        public int Font_Style;
        /// <summary>
        /// Index into Sizes: the default 7 is 24 pixels.
        /// </summary>
        public int font_Size = 7;
        public int Static_3D_index;
        public int Code_EffA;
        public int Code_EffB;
        public int Code_EffC;
        public int Code_EffD;
        public int T_LeftRight;
        public int T_FilmText;
        public int T_FilmText_Mono;

        // Font sizes in pixels; font_Size is an index into this list.
        static readonly int[] Sizes = { 8, 10, 12, 14, 16, 18, 20, 24, 28, 32, 40, 48, 64 };
        // The preview film and the frame the timer shows next.
        string dir_Preview = Path.Combine(Path.GetTempPath(), "QP_V4_TextPreview.qpf");
        int frame_Preview;

        public Form_Text()
        {
            InitializeComponent();
            // Font_Index is a position in this list, so reordering it changes which font an index
            // means.
            toolStripComboBox1.Items.AddRange(new object[] { "Arial", "Arial Black", "Comic Sans MS", "Courier New", "Georgia", "Impact", "Lucida Console", "Microsoft Sans Serif", "Tahoma", "Times New Roman", "Trebuchet MS", "Verdana" });
            foreach (int size in Sizes)
            {
                toolStripComboBox3.Items.Add(size);
            }
            // Items are boxed ints. comboBoxA and comboBoxC hold 0..90 then 290, 300 and 350 (94
            // items), B holds 0..39 and 500, and D holds 0..78. SelectedItem in Load matches them
            // by value.
            Codes(comboBoxA, 90, 290, 300, 350);
            Codes(comboBoxB, 39, 500);
            Codes(comboBoxC, 90, 290, 300, 350);
            Codes(comboBoxD, 78);
        }

        /// <summary>
        /// Lists the effect codes 0..last and the extra ones; an item is its code.
        /// </summary>
        private static void Codes(ComboBox box, int last, params int[] extra)
        {
            for (int i = 0; i <= last; i++)
            {
                box.Items.Add(i);
            }
            foreach (int code in extra)
            {
                box.Items.Add(code);
            }
        }

        private void Form_Text_Load(object sender, EventArgs e)
        {
            toolStripComboBox1.SelectedIndex = Font_Index;
            toolStripComboBox3.SelectedIndex = font_Size;
            // Font_Style is FontStyle bits; with Bold 1 and Italic 2, a value of 3 checks both
            // buttons.
            toolStripButton1.Checked = (Font_Style & (int)FontStyle.Bold) != 0;
            toolStripButton2.Checked = (Font_Style & (int)FontStyle.Italic) != 0;
            comboBox1.SelectedIndex = Text_Color;
            comboBox2.SelectedIndex = Skirt_Color;
            comboBox4.SelectedIndex = Mode_3D;
            comboBoxA.SelectedItem = Code_EffA;
            comboBoxB.SelectedItem = Code_EffB;
            comboBoxC.SelectedItem = Code_EffC;
            comboBoxD.SelectedItem = Code_EffD;
            pictureBox1.Image = bmScreen;
            // Shows the first CadrDisp-sized part of the text bitmap at the clip's place until a
            // preview runs.
            Update_Screen(Text_Bitmap(), new Rectangle(0, 0, Prj.CadrDisp.Width, Prj.CadrDisp.Height));
        }

        /// <summary>
        /// Takes the settings from the controls into the fields the caller reads.
        /// </summary>
        private void Read_Controls()
        {
            // Both styles checked give 1 | 2 = 3, the value Load decodes.
            Font_Style = (toolStripButton1.Checked ? (int)FontStyle.Bold : 0) | (toolStripButton2.Checked ? (int)FontStyle.Italic : 0);
            font_Size = toolStripComboBox3.SelectedIndex;
            // The cast unboxes the selected item, which is the effect code itself rather than its
            // index.
            Code_EffA = (int)comboBoxA.SelectedItem;
            Code_EffB = (int)comboBoxB.SelectedItem;
            Code_EffC = (int)comboBoxC.SelectedItem;
            Code_EffD = (int)comboBoxD.SelectedItem;
        }

        /// <summary>
        /// The text as a bitmap: frame-sized and centred for the A, B, C effects, as wide as the
        /// text for the D effects, which slide it across. An empty text gives a blank frame.
        /// </summary>
        private Bitmap Text_Bitmap()
        {
            // Refreshes Font_Style and font_Size before the font below is built from them.
            Read_Controls();
            // Whitespace-only text counts as empty.
            if (richTextBox1.Text.Trim() == "")
            {
                return new Bitmap(Prj.CadrDisp.Width, Prj.CadrDisp.Height);
            }
            Form_3D_Static style = new Form_3D_Static();
            style.s = richTextBox1.Text;
            // GraphicsUnit.Pixel makes the Sizes entry a size in panel pixels rather than points.
            style.fon = new Font(toolStripComboBox1.Text, Sizes[font_Size], (FontStyle)Font_Style, GraphicsUnit.Pixel);
            style.toolStripComboBox2_SelectedIndex = Static_3D_index;
            style.Text_Skirt_valu = (int)Text_Skirt.Value;
            style.comboBox1_SelectedIndex = comboBox1.SelectedIndex;
            style.comboBox2_SelectedIndex = comboBox2.SelectedIndex;
            // The tab index tells TXT_PIC which effect family the bitmap is for.
            Bitmap bm = style.TXT_PIC(new Rectangle(0, 0, Prj.CadrDisp.Width, Prj.CadrDisp.Height), tabControl1.SelectedIndex);
            style.Dispose();
            return bm;
        }

        /// <summary>
        /// Renders the effects of the text into the film at dir and returns its frame count. The
        /// film's folder is made first.
        /// </summary>
        private int Render(string dir)
        {
            // Backslashes become the platform separator so GetDirectoryName finds the folder;
            // CreateDirectory does nothing when the folder exists.
            Directory.CreateDirectory(Path.GetDirectoryName(dir.Replace('\\', Path.DirectorySeparatorChar)));
            Form_Text_Proc_Effect proc = new Form_Text_Proc_Effect();
            // Must run before the Code_Eff lines below, because Text_Bitmap calls Read_Controls,
            // which refreshes those fields from the combo boxes.
            proc.bm_TXT = Text_Bitmap();
            proc.CadrDisp = new Rectangle(0, 0, Prj.CadrDisp.Width, Prj.CadrDisp.Height);
            proc.dir_Save = dir;
            proc.Format = ImageFormat.Png;
            // Tab 0 selects the A, B, C sequence and tab 1 the single D effect.
            proc.Mode_Effect = tabControl1.SelectedIndex;
            proc.Mode_3D = comboBox4.SelectedIndex;
            proc.Code_EffA = Code_EffA;
            proc.Code_EffB = Code_EffB;
            proc.Code_EffC = Code_EffC;
            proc.Code_EffD = Code_EffD;
            // Speeds come from numericUpDown4, 5 and 6 for A, B and C and from numericUpDown3 for
            // D, each at least 1.
            proc.Gam_A = (int)numericUpDown4.Value;
            proc.Gam_B = (int)numericUpDown5.Value;
            proc.Gam_C = (int)numericUpDown6.Value;
            proc.Gam_D = (int)numericUpDown3.Value;
            proc.Repeat_B = (int)numericUpDown2.Value;
            proc.Stop_A = (int)Stop_AB.Value;
            proc.Stop_B = (int)Stop_BC.Value;
            // Modal, so the film is complete before its frame count is read.
            proc.ShowDialog();
            proc.Dispose();
            return Form1.QPFilm_Info(dir)[2];
        }

        /// <summary>
        /// Shows the picture on the panel at the clip's place.
        /// </summary>
        private void Update_Screen(Image img, Rectangle source)
        {
            // Clears to black each time so nothing from the previous frame remains outside the
            // place rectangle.
            Graphics gr = Graphics.FromImage(bmScreen);
            gr.Clear(Color.Black);
            gr.DrawImage(img, Prj.CadrDisp, source, GraphicsUnit.Pixel);
            gr.Dispose();
            pictureBox1.Refresh();
        }

        private void buttonPreview_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            // Restarts from frame 0; the timer runs only if the render produced frames.
            frame_Preview = 0;
            if (Render(dir_Preview) > 0)
            {
                timer1.Start();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The count is read again on each tick, and 0 stops the timer, which also keeps the
            // modulo below from dividing by zero.
            int count = Form1.QPFilm_Info(dir_Preview)[2];
            if (count == 0)
            {
                timer1.Stop();
                return;
            }
            using (Image img = Form_Export_QPD.QPFilm_Read(dir_Preview, frame_Preview % count))
            {
                Update_Screen(img, new Rectangle(0, 0, img.Width, img.Height));
            }
            frame_Preview = (frame_Preview + 1) % count;
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            Form_3D_Static style = new Form_3D_Static();
            style.Static_3D_index = Static_3D_index;
            style.Text_Skirt_valu = (int)Text_Skirt.Value;
            style.comboBox1_SelectedIndex = comboBox1.SelectedIndex;
            style.comboBox2_SelectedIndex = comboBox2.SelectedIndex;
            // Static_3D_index changes only on OK; the new style shows at the next preview or OK
            // render.
            if (style.ShowDialog() == DialogResult.OK)
            {
                Static_3D_index = style.Static_3D_index;
            }
            style.Dispose();
        }

        /// <summary>
        /// Writes the film at Prj.dir; only a film with frames closes the dialog with OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Stops the preview loop; it is not restarted if OK fails.
            timer1.Stop();
            if (Render(Prj.dir) > 0)
            {
                // The film's frames are CadrDisp-sized from 0,0, so the crop becomes the whole
                // frame.
                Prj.CadrSource = new Rectangle(0, 0, Prj.CadrDisp.Width, Prj.CadrDisp.Height);
                DialogResult = DialogResult.OK;
            }
            else
            {
                // With no frames the dialog stays open, because DialogResult is left unset.
                MessageBox.Show("فیلم بدون فریم است");
            }
        }

        private void Form_Text_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops reading the preview film once the form closes, whichever way it was closed.
            timer1.Stop();
        }

        private System.ComponentModel.IContainer components = null;
        public PictureBox pictureBox1;
        public System.Windows.Forms.Timer timer1;
        public ToolStrip toolStrip1;
        public ToolStripComboBox toolStripComboBox1;
        public ToolStripComboBox toolStripComboBox3;
        public ToolStripButton toolStripButton1;
        public ToolStripButton toolStripButton2;
        public ToolStripButton toolStripButton3;
        public RichTextBox richTextBox1;
        private Label label1;
        public ComboBox comboBox1;
        private Label label2;
        public NumericUpDown Text_Skirt;
        public ComboBox comboBox2;
        private Label label3;
        public ComboBox comboBox4;
        public TabControl tabControl1;
        public TabPage tabPage1;
        public TabPage tabPage2;
        private Label label4;
        public ComboBox comboBoxA;
        public NumericUpDown numericUpDown4;
        private Label label5;
        public NumericUpDown Stop_AB;
        private Label label6;
        public ComboBox comboBoxB;
        public NumericUpDown numericUpDown5;
        private Label label7;
        public NumericUpDown numericUpDown2;
        private Label label8;
        public NumericUpDown Stop_BC;
        private Label label9;
        public ComboBox comboBoxC;
        public NumericUpDown numericUpDown6;
        private Label label10;
        public ComboBox comboBoxD;
        public NumericUpDown numericUpDown3;
        public NumericUpDown Text_H;
        public NumericUpDown Text_W;
        public NumericUpDown numericAngel;
        public NumericUpDown numericAngelOfset;
        public TrackBar trackBar1;
        public Button buttonPreview;
        public Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// components owns timer1, so the timer is disposed with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox3 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Text_Skirt = new System.Windows.Forms.NumericUpDown();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxA = new System.Windows.Forms.ComboBox();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.Stop_AB = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxB = new System.Windows.Forms.ComboBox();
            this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.Stop_BC = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxC = new System.Windows.Forms.ComboBox();
            this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxD = new System.Windows.Forms.ComboBox();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.Text_H = new System.Windows.Forms.NumericUpDown();
            this.Text_W = new System.Windows.Forms.NumericUpDown();
            this.numericAngel = new System.Windows.Forms.NumericUpDown();
            this.numericAngelOfset = new System.Windows.Forms.NumericUpDown();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1: font, size, bold, italic and the static-3D style
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox1,
            this.toolStripComboBox3,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Size = new System.Drawing.Size(150, 25);
            this.toolStripComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox3.Size = new System.Drawing.Size(50, 25);
            this.toolStripButton1.CheckOnClick = true;
            this.toolStripButton1.Text = "B";
            this.toolStripButton2.CheckOnClick = true;
            this.toolStripButton2.Text = "I";
            this.toolStripButton3.Text = "3D";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(5, 30);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(490, 60);
            // 
            // colour, outline and 3D mode
            // 
            this.label1.Location = new System.Drawing.Point(5, 98);
            this.label1.Size = new System.Drawing.Size(50, 20);
            this.label1.Text = "Colour";
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] { "White", "Black" });
            this.comboBox1.Location = new System.Drawing.Point(60, 95);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(80, 24);
            this.label2.Location = new System.Drawing.Point(155, 98);
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.Text = "Outline";
            this.Text_Skirt.Location = new System.Drawing.Point(215, 95);
            this.Text_Skirt.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.Text_Skirt.Name = "Text_Skirt";
            this.Text_Skirt.Size = new System.Drawing.Size(50, 22);
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Items.AddRange(new object[] { "Black", "White" });
            this.comboBox2.Location = new System.Drawing.Point(270, 95);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(80, 24);
            this.label3.Location = new System.Drawing.Point(365, 98);
            this.label3.Size = new System.Drawing.Size(30, 20);
            this.label3.Text = "3D";
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.Items.AddRange(new object[] { "Flat", "3D" });
            this.comboBox4.Location = new System.Drawing.Point(395, 95);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(80, 24);
            // 
            // tabControl1: page 0 the entry (A), middle (B) and exit (C) effects with their
            // speeds, holds and the middle's repeat; page 1 the single effect D
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(5, 125);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(590, 125);
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label4, this.comboBoxA, this.numericUpDown4, this.label5, this.Stop_AB,
            this.label6, this.comboBoxB, this.numericUpDown5, this.label7, this.numericUpDown2, this.label8, this.Stop_BC,
            this.label9, this.comboBoxC, this.numericUpDown6});
            this.tabPage1.Text = "A B C";
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.comboBoxD);
            this.tabPage2.Controls.Add(this.numericUpDown3);
            this.tabPage2.Text = "D";
            this.label4.Location = new System.Drawing.Point(5, 8);
            this.label4.Size = new System.Drawing.Size(60, 20);
            this.label4.Text = "In";
            this.comboBoxA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxA.Location = new System.Drawing.Point(70, 5);
            this.comboBoxA.Name = "comboBoxA";
            this.comboBoxA.Size = new System.Drawing.Size(70, 24);
            this.numericUpDown4.Location = new System.Drawing.Point(145, 5);
            this.numericUpDown4.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(50, 22);
            this.numericUpDown4.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.label5.Location = new System.Drawing.Point(420, 8);
            this.label5.Size = new System.Drawing.Size(40, 20);
            this.label5.Text = "Hold";
            this.Stop_AB.Location = new System.Drawing.Point(465, 5);
            this.Stop_AB.Name = "Stop_AB";
            this.Stop_AB.Size = new System.Drawing.Size(50, 22);
            this.Stop_AB.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label6.Location = new System.Drawing.Point(5, 38);
            this.label6.Size = new System.Drawing.Size(60, 20);
            this.label6.Text = "Middle";
            this.comboBoxB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxB.Location = new System.Drawing.Point(70, 35);
            this.comboBoxB.Name = "comboBoxB";
            this.comboBoxB.Size = new System.Drawing.Size(70, 24);
            this.numericUpDown5.Location = new System.Drawing.Point(145, 35);
            this.numericUpDown5.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown5.Name = "numericUpDown5";
            this.numericUpDown5.Size = new System.Drawing.Size(50, 22);
            this.numericUpDown5.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.label7.Location = new System.Drawing.Point(210, 38);
            this.label7.Size = new System.Drawing.Size(60, 20);
            this.label7.Text = "Repeat";
            this.numericUpDown2.Location = new System.Drawing.Point(275, 35);
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(50, 22);
            this.numericUpDown2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label8.Location = new System.Drawing.Point(420, 38);
            this.label8.Size = new System.Drawing.Size(40, 20);
            this.label8.Text = "Hold";
            this.Stop_BC.Location = new System.Drawing.Point(465, 35);
            this.Stop_BC.Name = "Stop_BC";
            this.Stop_BC.Size = new System.Drawing.Size(50, 22);
            this.Stop_BC.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label9.Location = new System.Drawing.Point(5, 68);
            this.label9.Size = new System.Drawing.Size(60, 20);
            this.label9.Text = "Out";
            this.comboBoxC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxC.Location = new System.Drawing.Point(70, 65);
            this.comboBoxC.Name = "comboBoxC";
            this.comboBoxC.Size = new System.Drawing.Size(70, 24);
            this.numericUpDown6.Location = new System.Drawing.Point(145, 65);
            this.numericUpDown6.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown6.Name = "numericUpDown6";
            this.numericUpDown6.Size = new System.Drawing.Size(50, 22);
            this.numericUpDown6.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.label10.Location = new System.Drawing.Point(5, 8);
            this.label10.Size = new System.Drawing.Size(60, 20);
            this.label10.Text = "Effect";
            this.comboBoxD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxD.Location = new System.Drawing.Point(70, 5);
            this.comboBoxD.Name = "comboBoxD";
            this.comboBoxD.Size = new System.Drawing.Size(70, 24);
            this.numericUpDown3.Location = new System.Drawing.Point(145, 5);
            this.numericUpDown3.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(50, 22);
            this.numericUpDown3.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // Text_H, Text_W, numericAngel, numericAngelOfset, trackBar1: the clip keeps these
            // settings; nothing here draws with them, so they are not shown
            // 
            this.Text_H.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.Text_H.Visible = false;
            this.Text_W.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.Text_W.Visible = false;
            this.numericAngel.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.numericAngel.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            this.numericAngel.Visible = false;
            this.numericAngelOfset.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.numericAngelOfset.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            this.numericAngelOfset.Visible = false;
            this.trackBar1.Maximum = 100;
            this.trackBar1.Visible = false;
            // 
            // pictureBox1: the panel, sized by the caller
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Location = new System.Drawing.Point(5, 255);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 64);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonPreview, buttonOK, buttonCancel
            // 
            this.buttonPreview.Location = new System.Drawing.Point(505, 30);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(90, 27);
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            this.buttonOK.Location = new System.Drawing.Point(505, 62);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(505, 94);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.Text = "Cancel";
            // 
            // Form_Text
            // 
            this.AutoScroll = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(600, 330);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonPreview);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Text_Skirt);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.Text_H);
            this.Controls.Add(this.Text_W);
            this.Controls.Add(this.numericAngel);
            this.Controls.Add(this.numericAngelOfset);
            this.Controls.Add(this.trackBar1);
            this.Name = "Form_Text";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text";
            this.Load += new System.EventHandler(this.Form_Text_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Text_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
