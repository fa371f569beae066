/*
 * Lets the user pick one of 41 text-shadow styles from a grid of previews, and reports the pick in
 * Static_3D_index with DialogResult.OK. UPdate_pictureBox1 draws a page of up to 5 by 5 tiles into
 * the shared bitmap bm, starting at row VS1.Value. For each tile it sets
 * toolStripComboBox2_SelectedIndex to the style number and calls TXT_PIC, which reads that field,
 * the colour fields, s and fon to render, crop and centre the sample text. Clicks map a pixel back
 * to a style index, while the scroll bar, mouse wheel and the two paging buttons move one row of
 * five before redrawing. Load must run first, as it sets the text, font and canvas that every
 * redraw uses.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace QP_V4
{
    /// <summary>
    /// The public fields carry the rendering options and the chosen style index; they are read on
    /// every redraw, so a change takes effect at the next UPdate_pictureBox1 call.
    /// </summary>
    public class Form_3D_Static : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// VS1.Value is the top visible row, so the first tile on screen is style VS1.Value * 5.
        /// </summary>
        private System.Windows.Forms.VScrollBar VS1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Number of styles, so valid indices run 0 to 40: style 0 draws no shadow and styles 1 to
        /// 40 each have a branch in TXT_PIC.
        /// </summary>
        int MAX_PIC = 41;
        /// <summary>
        /// Currently selected style. Load uses it to choose the starting page, a click in range
        /// replaces it, and a click out of range leaves it unchanged.
        /// </summary>
        public int Static_3D_index = 0;

        /// <summary>
        /// Outline radius handed to Skirt as Level; 0 or less draws no outline.
        /// </summary>
        public int Text_Skirt_valu = 0;
        /// <summary>
        /// Only the value 1 is tested, in TXT_PIC, where it switches the outline colour.
        /// </summary>
        public int comboBox2_SelectedIndex = 0;
        /// <summary>
        /// When 1, TXT_PIC draws the main text black instead of white.
        /// </summary>
        public int comboBox1_SelectedIndex = 0;
        /// <summary>
        /// Style number that TXT_PIC renders. UPdate_pictureBox1 overwrites it for each tile, so
        /// after a redraw that drew any tile it holds one past the last style drawn, not the
        /// selection.
        /// </summary>
        public int toolStripComboBox2_SelectedIndex = 0;

        /// <summary>
        /// Sample text; its measured size in fon sets the size of TXT_PIC's scratch bitmap.
        /// </summary>
        public string s = "";
        public Font fon;
        /// <summary>
        /// g draws into bm during one redraw and is disposed at its end. Load replaces bm with a
        /// bitmap the size of the picture box, and every redraw clears and reuses that bitmap.
        /// </summary>
        Graphics g;
        Bitmap bm = new Bitmap(100, 100);

        public Form_3D_Static()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Load, MouseDown, Scroll and Click handlers. pictureBox1
        /// fills panel1 to the left of VS1, which is docked right, and panel2 runs along the bottom
        /// with the three buttons. The designed 697 by 386 picture area holds the 5 by 5 grid,
        /// which needs 5 * 138 = 690 by 5 * 74 = 370 px.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.VS1 = new System.Windows.Forms.VScrollBar();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(697, 386);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.VS1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(721, 386);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 386);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(721, 37);
            this.panel2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(307, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(94, 29);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // VS1
            // 
            this.VS1.Dock = System.Windows.Forms.DockStyle.Right;
            this.VS1.Location = new System.Drawing.Point(697, 0);
            this.VS1.Name = "VS1";
            this.VS1.Size = new System.Drawing.Size(24, 386);
            this.VS1.TabIndex = 1;
            this.VS1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VS1_Scroll);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(524, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(152, 29);
            this.button2.TabIndex = 1;
            this.button2.Text = "عکسهای بعدی  >>";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(36, 3);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(152, 29);
            this.button3.TabIndex = 2;
            this.button3.Text = "<< عکسهای قبلی";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // Form_3D_Static
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(721, 423);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_3D_Static";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "لطفا با موس یک تصویر را انتخاب کنید";
            this.Load += new System.EventHandler(this.Form_3D_Static_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Sets the text, font and a canvas sized to the docked picture box, then scrolls to the
        /// page of 25 that holds the current selection. Example: Static_3D_index 30 gives 30 / 25 =
        /// 1, so VS1.Value becomes 5 and styles 25 to 40 appear, 30 among them. The background
        /// colour matches the one UPdate_pictureBox1 clears to.
        /// </summary>
        private void Form_3D_Static_Load(object sender, EventArgs e)
        {
            fon = new Font("tahoma", 26);
            s = "TEXT";
            bm = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            pictureBox1.BackColor = Color.FromArgb(0, 255, 0);
            VS1.Value = (Static_3D_index / 25) * 5;
            UPdate_pictureBox1();
        }
        /// <summary>
        /// Clears bm to green, then fills up to 25 tiles row by row, each 128 by 64 px on a 138 by
        /// 74 stride, so neighbouring tiles are 10 px apart. T_Pic_indwx tracks the same style
        /// number as toolStripComboBox2_SelectedIndex and is compared with Static_3D_index to frame
        /// the selected tile. Example: with VS1.Value 2 the page starts at style 10, and tile (i 3,
        /// j 1) is style 18, drawn at pixel (414, 74).
        /// </summary>
        void UPdate_pictureBox1()
        {
            Bitmap bmTmp;
            bmTmp = TXT_PIC(new Rectangle(0, 0, 128, 64), 0);
            g = Graphics.FromImage(bm);
            g.Clear(Color.FromArgb(0, 255, 0));
            // TXT_PIC reads this field as the style to draw, so it is set to the first visible
            // style and then incremented after each tile.
            toolStripComboBox2_SelectedIndex = (VS1.Value * 5);
            int T_Pic_indwx = VS1.Value * 5;
            for (int j = 0; j < 5; j++)
            {
                for (int i = 0; i < 5; i++)
                {
                    // Tiles stop once the style number reaches MAX_PIC, so the last page is partly
                    // empty; the loops keep running but draw nothing more.
                    if (toolStripComboBox2_SelectedIndex < MAX_PIC)
                    {
                        bmTmp = TXT_PIC(new Rectangle(0, 0, 128, 64), 0);
                        toolStripComboBox2_SelectedIndex++;
                        g.DrawImage(bmTmp, new Point(i * 138, j * 74));
                        // Each TXT_PIC call returns a new bitmap, so the tile is disposed once it
                        // has been copied onto bm.
                        bmTmp.Dispose();
                        if (T_Pic_indwx == Static_3D_index)
                        {
                            // The 3 px frame starts 3 px inside the tile's top-left corner and, at
                            // 131 by 67 px, reaches past the 128 by 64 tile into the gap on its
                            // right and bottom.
                            g.DrawRectangle(new Pen(Brushes.Red, 3), new Rectangle(i * 138 + 3, j * 74 + 3, 131, 67));
                        }
                        T_Pic_indwx++;
                    }
                }
            }
            g.Dispose();
            pictureBox1.Image = bm;
        }

        /// <summary>
        /// Maps a click to a style from its column (x / 138), its row (y / 74) and the page offset.
        /// Example: x 300, y 100 with VS1.Value 1 gives 2 + 5 + 5 = 12. Clicks in the 10 px gaps
        /// count as the tile to their left or above. An index of 41 or more restores the previous
        /// selection and shows a message box instead of redrawing.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            int tmp_index = Static_3D_index;
            Static_3D_index = ((e.X / 138) + ((e.Y / 74) * 5) + (VS1.Value * 5));
            if (Static_3D_index < MAX_PIC)
            {
                button1.Text = "OK " + Static_3D_index.ToString();
                UPdate_pictureBox1();
            }
            else
            {
                Static_3D_index = tmp_index;
                MessageBox.Show("خارج از محدوده");
            }
        }


        /// <summary>
        /// Renders s in fon using the style in toolStripComboBox2_SelectedIndex and returns a new
        /// bitmap that the caller owns. The text goes at (12, 12) on a padded scratch bitmap in
        /// three layers: the style's shadow copies, then the Skirt outline, then the main text,
        /// each later layer covering the earlier ones. The drawn pixels are then cropped to their
        /// bounding box and copied into the result, whose size comes from rect and whose fit comes
        /// from real.
        /// </summary>
        public Bitmap TXT_PIC(Rectangle rect, int real)
        {
            // Returned blank if anything below throws. When real is neither 0 nor 1, the crop is
            // drawn at (0, 0) into this 100 by 100 bitmap.
            Bitmap tmpbmp = new Bitmap(100, 100);

            // Origin of the main text, equal to the 12 px added to the measured size below.
            Point po = new Point(12, 12);


            try
            {
                Regex tmp = new Regex("([\\s\\(\\:]*[a-zA-Z]+[\\s\\)\\:]*)+");
             
                SolidBrush Text_Color = new SolidBrush(Color.FromArgb(255, 255, 255));
                // Near-black 1,1,1 unless comboBox2 picks the near-white outline.
                SolidBrush Text_Margin_Color = new SolidBrush(Color.FromArgb(1, 1, 1));
                if (comboBox2_SelectedIndex == 1)
                {
                    Text_Margin_Color = new SolidBrush(Color.FromArgb(254, 254, 254));
                }
                // Sixteen grey levels, 12 to 192 in steps of 12, which the shadow loops index to
                // shade each copy.
                int[] ia = new int[] { 12, 24, 36, 48, 60, 72, 84, 96, 108, 120, 132, 144, 156, 168, 180, 192 };
                if (comboBox1_SelectedIndex == 1)
                {
                    Text_Color = new SolidBrush(Color.FromArgb(0, 0, 0));
                }

                // The 12 px added each way equals the shift to po, so the main text fits; shadow
                // and outline copies that fall outside the bitmap are clipped.
                Size size = TextRenderer.MeasureText(s, fon); size = new Size(size.Width + 12, size.Height + 12);
                Bitmap Text_Bitmap = new Bitmap(size.Width, size.Height);
                Graphics gs = Graphics.FromImage(Text_Bitmap);
                // Single-bit rendering sets each text pixel fully or not at all, so the text
                // layers have no partly transparent edges.
                gs.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;

                // Styles 1 to 4 draw eight copies at offsets 8 down to 1 px, toward up-left,
                // down-left, up-right and down-right in that order. The colour is ia[16 - m], so
                // the farthest copy (m 16) is 12 and the nearest (m 2) is ia[14] = 180. Nearer
                // copies are drawn later and lie on top.
                if (toolStripComboBox2_SelectedIndex == 1)
                {
                    for (int m = 16; m > 0; m = m - 2)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[(16 - m)], ia[(16 - m)], ia[(16 - m)]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m / 2), po.Y - (m / 2)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 2)
                {
                    for (int m = 16; m > 0; m = m - 2)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[(16 - m)], ia[(16 - m)], ia[(16 - m)]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m / 2), po.Y + (m / 2)));
                    }
                }
                if (toolStripComboBox2_SelectedIndex == 3)
                {
                    for (int m = 16; m > 0; m = m - 2)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[(16 - m)], ia[(16 - m)], ia[(16 - m)]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m / 2), po.Y - (m / 2)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 4)
                {
                    for (int m = 16; m > 0; m = m - 2)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[(16 - m)], ia[(16 - m)], ia[(16 - m)]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m / 2), po.Y + (m / 2)));
                    }
                }

                // Styles 5 to 8 use the same four directions with sixteen copies, one per pixel
                // offset from 16 to 1, shading from ia[0] = 12 farthest out to ia[15] = 192 next
                // to the text.
                if (toolStripComboBox2_SelectedIndex == 5)
                {
                    for (int m = 16; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[(16 - m)], ia[(16 - m)], ia[(16 - m)]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 6)
                {
                    for (int m = 16; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[(16 - m)], ia[(16 - m)], ia[(16 - m)]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y + (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 7)
                {
                    for (int m = 16; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[(16 - m)], ia[(16 - m)], ia[(16 - m)]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 8)
                {
                    for (int m = 16; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[(16 - m)], ia[(16 - m)], ia[(16 - m)]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y + (m)));
                    }
                }

                // Styles 9 to 12 repeat styles 1 to 4 with the shading reversed through ia[m - 1]:
                // m 16 gives 192 at the far end and m 2 gives ia[1] = 24 nearest the text.
                if (toolStripComboBox2_SelectedIndex == 9)
                {
                    for (int m = 16; m > 0; m = m - 2)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[m - 1], ia[m - 1], ia[m - 1]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m / 2), po.Y - (m / 2)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 10)
                {
                    for (int m = 16; m > 0; m = m - 2)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[m - 1], ia[m - 1], ia[m - 1]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m / 2), po.Y + (m / 2)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 11)
                {
                    for (int m = 16; m > 0; m = m - 2)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[m - 1], ia[m - 1], ia[m - 1]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m / 2), po.Y - (m / 2)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 12)
                {

                    for (int m = 16; m > 0; m = m - 2)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[m - 1], ia[m - 1], ia[m - 1]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m / 2), po.Y + (m / 2)));
                    }
                }

                // Styles 13 to 16 reverse styles 5 to 8, with offsets 16 to 1 shading from ia[15]
                // = 192 down to ia[0] = 12.
                if (toolStripComboBox2_SelectedIndex == 13)
                {

                    for (int m = 16; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[m - 1], ia[m - 1], ia[m - 1]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 14)
                {

                    for (int m = 16; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[m - 1], ia[m - 1], ia[m - 1]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y + (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 15)
                {
                    for (int m = 16; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[m - 1], ia[m - 1], ia[m - 1]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 16)
                {
                    for (int m = 16; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[m - 1], ia[m - 1], ia[m - 1]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y + (m)));
                    }
                }

                // Styles 17 to 20 draw six copies at offsets 6 to 1, all in ia[8] = 108 grey,
                // giving a uniform shadow.
                if (toolStripComboBox2_SelectedIndex == 17)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 18)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y + (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 19)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 20)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y + (m)));
                    }
                }

                // Styles 21 to 24 put two lighter copies at 7 and 6 px, in ia[15] = 192, behind
                // five 108-grey copies at 5 to 1 px, which leaves a light edge on the far side of
                // the shadow.
                if (toolStripComboBox2_SelectedIndex == 21)
                {
                    SolidBrush Text_SkirtBrush1 = new SolidBrush(Color.FromArgb(ia[15], ia[15], ia[15]));
                    gs.DrawString(s, fon, Text_SkirtBrush1, new Point((po.X - 7), po.Y - 7));
                    gs.DrawString(s, fon, Text_SkirtBrush1, new Point((po.X - 6), po.Y - 6));


                    for (int m = 5; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 22)
                {
                    SolidBrush Text_SkirtBrush1 = new SolidBrush(Color.FromArgb(ia[15], ia[15], ia[15]));
                    gs.DrawString(s, fon, Text_SkirtBrush1, new Point((po.X - 7), po.Y + 7));
                    gs.DrawString(s, fon, Text_SkirtBrush1, new Point((po.X - 6), po.Y + 6));


                    for (int m = 5; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y + (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 23)
                {
                    SolidBrush Text_SkirtBrush1 = new SolidBrush(Color.FromArgb(ia[15], ia[15], ia[15]));
                    gs.DrawString(s, fon, Text_SkirtBrush1, new Point((po.X + 7), po.Y - 7));
                    gs.DrawString(s, fon, Text_SkirtBrush1, new Point((po.X + 6), po.Y - 6));


                    for (int m = 5; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 24)
                {
                    SolidBrush Text_SkirtBrush1 = new SolidBrush(Color.FromArgb(ia[15], ia[15], ia[15]));
                    gs.DrawString(s, fon, Text_SkirtBrush1, new Point((po.X + 7), po.Y + 7));
                    gs.DrawString(s, fon, Text_SkirtBrush1, new Point((po.X + 6), po.Y + 6));


                    for (int m = 5; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y + (m)));
                    }
                }

                // Styles 25 to 28 draw a single 108-grey copy offset 7 px on each axis.
                if (toolStripComboBox2_SelectedIndex == 25)
                {
                    SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                    gs.DrawString(s, fon, Text_SkirtBrush, new Point((po.X - 7), po.Y - 7));
                }

                if (toolStripComboBox2_SelectedIndex == 26)
                {
                    SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                    gs.DrawString(s, fon, Text_SkirtBrush, new Point((po.X - 7), po.Y + 7));
                }

                if (toolStripComboBox2_SelectedIndex == 27)
                {
                    SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                    gs.DrawString(s, fon, Text_SkirtBrush, new Point((po.X + 7), po.Y - 7));
                }

                if (toolStripComboBox2_SelectedIndex == 28)
                {
                    SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(ia[8], ia[8], ia[8]));
                    gs.DrawString(s, fon, Text_SkirtBrush, new Point((po.X + 7), po.Y + 7));
                }

                // Styles 29 to 32 use six near-black copies, 2,2,2.
                if (toolStripComboBox2_SelectedIndex == 29)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(2, 2, 2));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 30)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(2, 2, 2));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y + (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 31)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(2, 2, 2));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 32)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(2, 2, 2));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y + (m)));
                    }
                }

                // Styles 33 to 36 draw six light grey copies, 192, at offsets 6 to 1.
                if (toolStripComboBox2_SelectedIndex == 33)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(192, 192, 192));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 34)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(192, 192, 192));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y + (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 35)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(192, 192, 192));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y - (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 36)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush = new SolidBrush(Color.FromArgb(192, 192, 192));
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y + (m)));
                    }
                }

                // Styles 37 to 40 alternate colour per offset: even offsets 6, 4 and 2 in 192
                // grey, odd offsets 5, 3 and 1 in near-black 2,2,2, giving stripes.
                if (toolStripComboBox2_SelectedIndex == 37)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush;
                        if (m % 2 == 0)
                        {
                            Text_SkirtBrush = new SolidBrush(Color.FromArgb(192, 192, 192));
                        }
                        else
                        {
                            Text_SkirtBrush = new SolidBrush(Color.FromArgb(2, 2, 2));
                        }
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y - (m)));
                    }

                }

                if (toolStripComboBox2_SelectedIndex == 38)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush;
                        if (m % 2 == 0)
                        {
                            Text_SkirtBrush = new SolidBrush(Color.FromArgb(192, 192, 192));
                        }
                        else
                        {
                            Text_SkirtBrush = new SolidBrush(Color.FromArgb(2, 2, 2));
                        }
                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X - (m), po.Y + (m)));
                    }
                }

                if (toolStripComboBox2_SelectedIndex == 39)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush;
                        if (m % 2 == 0)
                        {
                            Text_SkirtBrush = new SolidBrush(Color.FromArgb(192, 192, 192));
                        }
                        else
                        {
                            Text_SkirtBrush = new SolidBrush(Color.FromArgb(2, 2, 2));
                        }


                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y - (m)));
                    }

                }

                if (toolStripComboBox2_SelectedIndex == 40)
                {
                    for (int m = 6; m > 0; m--)
                    {
                        SolidBrush Text_SkirtBrush;
                        if (m % 2 == 0)
                        {
                            Text_SkirtBrush = new SolidBrush(Color.FromArgb(192, 192, 192));
                        }
                        else
                        {
                            Text_SkirtBrush = new SolidBrush(Color.FromArgb(2, 2, 2));
                        }

                        gs.DrawString(s, fon, Text_SkirtBrush, new Point(po.X + (m), po.Y + (m)));
                    }

                }

                // The outline goes on after the shadow and before the main text, so it frames the
                // text without covering it.
                Skirt(gs, s, fon, Text_Margin_Color, po, Text_Skirt_valu);
                gs.DrawString(s, fon, Text_Color, (PointF)po);

                // Bounding box of the non-empty pixels; Right_11 and Bottom_11 are exclusive. The
                // bitmap starts fully transparent with colour 0,0,0, so only untouched pixels count
                // as empty: opaque black text counts.
                int Left_11 = 0, Right_11 = 0, Top_11 = 0, Bottom_11 = 0;
                // Left bound: the first column, scanning left to right, with any non-empty pixel.
                // Setting i to size.Width before the break ends the outer loop as well.
                for (int i = 0; i < size.Width; i++)
                {
                    for (int j = 0; j < size.Height; j++)
                    {
                        if (!((Text_Bitmap.GetPixel(i, j).R <= 0) && (Text_Bitmap.GetPixel(i, j).G <= 0) && (Text_Bitmap.GetPixel(i, j).B <= 0) && (Text_Bitmap.GetPixel(i, j).A <= 0)))
                        {
                            Left_11 = i;
                            i = size.Width;
                            break;
                        }
                    }
                }

                // Right bound: scans from the right edge, and Right_11 is one past the column
                // found.
                for (int i = size.Width - 1; i > 0; i--)
                {
                    for (int j = 0; j < size.Height; j++)
                    {
                        if (!((Text_Bitmap.GetPixel(i, j).R <= 0) && (Text_Bitmap.GetPixel(i, j).G <= 0) && (Text_Bitmap.GetPixel(i, j).B <= 0) && (Text_Bitmap.GetPixel(i, j).A <= 0)))
                        {
                            Right_11 = i + 1;
                            i = 0;
                            break;
                        }
                    }
                }



                // Top and bottom bounds repeat the same two scans over rows, with j walking across
                // the columns.
                for (int i = 0; i < size.Height; i++)
                {
                    for (int j = 0; j < size.Width; j++)
                    {
                        if (!((Text_Bitmap.GetPixel(j, i).R <= 0) && (Text_Bitmap.GetPixel(j, i).G <= 0) && (Text_Bitmap.GetPixel(j, i).B <= 0) && (Text_Bitmap.GetPixel(j, i).A <= 0)))
                        {
                            Top_11 = i;
                            i = size.Height;
                            break;
                        }
                    }
                }

                for (int i = size.Height - 1; i > 0; i--)
                {
                    for (int j = 0; j < size.Width; j++)
                    {
                        if (!((Text_Bitmap.GetPixel(j, i).R <= 0) && (Text_Bitmap.GetPixel(j, i).G <= 0) && (Text_Bitmap.GetPixel(j, i).B <= 0) && (Text_Bitmap.GetPixel(j, i).A <= 0)))
                        {
                            Bottom_11 = i + 1;
                            i = 0;
                            break;
                        }
                    }
                }


                // The crop is Right_11 - Left_11 by Bottom_11 - Top_11 px. If nothing was drawn,
                // all four bounds stay 0, so a 0 by 0 Bitmap is requested. That throws
                // ArgumentException, and the catch returns the blank 100 by 100 bitmap.
                Bitmap Text_Bitmap1 = new Bitmap(Right_11 - Left_11, Bottom_11 - Top_11);
                Graphics gs1 = Graphics.FromImage(Text_Bitmap1);
                // Copies the bounding box from the scratch bitmap into the crop at 1:1 pixel
                // scale.
                gs1.DrawImage(Text_Bitmap, new Rectangle(0, 0, Text_Bitmap1.Width, Text_Bitmap1.Height), new Rectangle(Left_11, Top_11, Text_Bitmap1.Width, Text_Bitmap1.Height), GraphicsUnit.Pixel);

                Point tmppo = new Point();
                tmppo = new Point(0, 0);


                // With real 0, the output is exactly rect. On each axis the crop is centred where
                // it is smaller than rect, and otherwise placed at 0 and clipped. Example: a 100
                // by 40 crop in a 128 by 64 rect lands at (14, 12).
                if (real == 0)
                {
                    tmpbmp = new Bitmap(rect.Width, rect.Height);

                    if (rect.Width > (Right_11 - Left_11))
                    {
                        tmppo.X = (rect.Width - (Right_11 - Left_11)) / 2;
                    }

                    if (rect.Height > (Bottom_11 - Top_11))
                    {
                        tmppo.Y = (rect.Height - (Bottom_11 - Top_11)) / 2;
                    }

                }


                // With real 1, the width grows to the crop width when the crop is wider, so the
                // text is not cut horizontally. The height stays rect.Height and is centred or
                // clipped as with real 0.
                if (real == 1)
                {
                    if (rect.Width > (Right_11 - Left_11))
                    {
                        tmpbmp = new Bitmap(rect.Width, rect.Height);
                        tmppo.X = (rect.Width - (Right_11 - Left_11)) / 2;
                    }
                    else
                    {
                        tmpbmp = new Bitmap(Right_11 - Left_11, rect.Height);
                    }

                    if (rect.Height > (Bottom_11 - Top_11))
                    {
                        tmppo.Y = (rect.Height - (Bottom_11 - Top_11)) / 2;
                    }

                }

                // Places the crop at tmppo. tmpbmp is not disposed because it is the return value.
                Graphics gs2 = Graphics.FromImage(tmpbmp);
                gs2.DrawImage(Text_Bitmap1, new Rectangle(tmppo.X, tmppo.Y, Text_Bitmap1.Width, Text_Bitmap1.Height), new Rectangle(0, 0, Text_Bitmap1.Width, Text_Bitmap1.Height), GraphicsUnit.Pixel);
                gs.Dispose();
                gs1.Dispose();
                gs2.Dispose();
                Text_Bitmap.Dispose();
                Text_Bitmap1.Dispose();
            }
            catch { }
            return tmpbmp;
        }

        /// <summary>
        /// Draws s at every offset in a square of radius Level around Loc, (2 * Level + 1) squared
        /// copies in all, which thickens the glyphs into an outline. Example: Level 2 draws 25
        /// copies, from (-2, -2) to (2, 2). Level 0 or less draws nothing.
        /// </summary>
        public void Skirt(Graphics gs, string s, Font fon, Brush Text_Margin_Color, Point Loc, int Level)
        {
            if (Level > 0)
            {
                for (int i = -Level; i < (Level + 1); i++)
                {
                    for (int j = -Level; j < (Level + 1); j++)
                    {
                        gs.DrawString(s, fon, Text_Margin_Color, new Point((Loc.X + i), (Loc.Y + j)));
                    }
                }
            }
        }

        /// <summary>
        /// Every scroll event, including each step while dragging, redraws the page at the new
        /// VS1.Value.
        /// </summary>
        private void VS1_Scroll(object sender, ScrollEventArgs e)
        {
            UPdate_pictureBox1();
        }

        /// <summary>
        /// Wheel down (negative Delta) moves one row forward and wheel up moves one row back, kept
        /// between 0 and VS1.Maximum. The page is redrawn even when the value did not change.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                if (VS1.Value < VS1.Maximum) VS1.Value += 1;
            }
            if (e.Delta > 0)
            {
                if (VS1.Value > 0) VS1.Value -= 1;
            }
            UPdate_pictureBox1();
           
        }

        /// <summary>
        /// Closes with DialogResult.OK; the chosen style stays in Static_3D_index.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Moves one row of five styles forward, up to VS1.Maximum, and redraws only when the value
        /// changed.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (VS1.Value < VS1.Maximum)
            {
                VS1.Value += 1;
                UPdate_pictureBox1();
            }
        }

        /// <summary>
        /// Moves one row back, stopping at row 0, and redraws only when the value changed.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (VS1.Value > 0)
            {
                VS1.Value -= 1;
                UPdate_pictureBox1();
            }
        }
    }
}
