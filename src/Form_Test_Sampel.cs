/*
 * Draws small test images with GDI+ and shows them in the form's picture boxes. The clock path
 * works like this: F_line_angel returns the points of a ray from a center at a given angle, and
 * the ray is drawn into a bitmap. HUB12_F3_Clock then packs that bitmap's red channel into a
 * 2048-byte buffer, one bit per pixel. The caller keeps only the bytes that differ from 255, as
 * three-byte records of index low byte, index high byte and value. trackBar1_Scroll does this for
 * one hand position, and Clock_Code, run by button3, does it for 60 positions in three line
 * styles.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace QP_V4
{
    public partial class Form_Test_Sampel : Form
    {
        public Form_Test_Sampel()
        {
            InitializeComponent();
        }

        private void Form_Test_Sampel_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Draws a fixed word in white on a 256x128 bitmap, then builds a second bitmap in which
        /// every column is shifted down and squeezed. pictureBox1 shows the original and
        /// pictureBox2 the warped copy.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Bitmap bm = new Bitmap(256, 128);
            Graphics g = Graphics.FromImage(bm);
            // A negative x places the start of the string left of the bitmap's edge.
            g.DrawString("AKBAR", new Font("tahoma", 46f), Brushes.White, new PointF(-20, 15));

            Bitmap bm2 = new Bitmap(256, 128);
            Graphics g1 = Graphics.FromImage(bm2);

            for (int i = 0; i < 256; i++)
            {
                // Column i is drawn at y = i / 6 with height 128 - i / 2, both integer divisions.
                // Column 0 is copied unchanged, column 60 lands at y 10 with height 98, and column
                // 255 at y 42 with height 1, so the image narrows toward the right.
                g1.DrawImage(bm, new Rectangle(i, i / 6, 1, 128 - (i / 2)), new Rectangle(i, 0, 1, 128), GraphicsUnit.Pixel);
            }
            pictureBox2.Size = bm.Size;
            pictureBox1.Size = bm.Size;
            pictureBox2.Image = bm2;
            pictureBox1.Image = bm;
        }

        /// <summary>
        /// Redraws one clock hand for the current trackBar1 position, packs it with HUB12_F3_Clock
        /// and collects the lit bytes. Each trackBar step turns the hand 6 degrees, so 60 steps
        /// make one turn and the bar's range of 0 to 360 covers six turns.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            int W = 96, H = 64;

            if (W > 128) W = 128;
            // p is (128 - 96) / 2 = 16, which puts the hand's center at x 64, y 32 in the 96x64
            // bitmap.
            int p = (128 - W) / 2;

            pictureBox1.Width = W;
            pictureBox1.Height = H;
            Bitmap bm = new Bitmap(W, H);
            Graphics g = Graphics.FromImage(bm);

            // L is half the smaller side, 32 here. The drawn hand has 28 points (L - 4), and the
            // extra tip pixel is the last of 32 points, at distance 31.
            int L = W / 2;
            if (H < W) L = H / 2;
            g.Clear(Color.Black);

            // Value * 6 + 90 with "UP" and "C" makes value 0 point straight up from the center and
            // larger values turn clockwise on screen.
            Point[] tt5 = F_line_angel(L - 4, trackBar1.Value * 6 + 90, new Point(W / 2 + p, H / 2), "C", "UP", 1);

            // Only the first and last ray points are used, so the hand is one straight line from
            // center to tip.
            g.DrawLine(Pens.White, tt5[0], tt5[tt5.Length - 1]);
            g.Dispose();


            Point[] tt2 = F_line_angel(L, trackBar1.Value * 6 + 90, new Point(W / 2 + p, H / 2), "C", "UP", 1);
            // SetPixel works on the bitmap itself, so it still works after g has been disposed.
            bm.SetPixel(tt2[tt2.Length - 1].X, tt2[tt2.Length - 1].Y, Color.White);

            // Majol_ 0 and DATA 0 give a 2048-byte buffer in which 255 means no lit pixel in that
            // byte. Depth 50 lights pixels whose red exceeds 50.
            byte[] hub12_buff = HUB12_F3_Clock(bm, 0, 0, 50);
            byte[] hub12_buff2 = new byte[1024];
            int buff_the = 0, pixel_the = 0;
            // Each byte that is not 255 becomes a triple: the low byte of its index, the high byte
            // (0 to 7, since indexes stop at 2047), then the byte itself. For example, index 300
            // gives 44, 1, value. hub12_buff2 has room for 341 triples, and pixel_the counts them.
            for (int x = 0; x < 2048; x++)
            {
                if (hub12_buff[x] != 255)
                {
                    hub12_buff2[buff_the + 0] = (byte)x;
                    hub12_buff2[buff_the + 1] = (byte)(x >> 8);
                    hub12_buff2[buff_the + 2] = hub12_buff[x];
                    buff_the = buff_the + 3;
                    pixel_the++;
                }
            }


            Form_EditFilm.SetImage(pictureBox1, bm);
        }


        /// <summary>
        /// Builds a 92160-byte table of 3 sets of 60 clock-hand frames, 512 bytes per frame. Each
        /// frame holds the non-255 bytes of HUB12_F3_Clock's output as three-byte records, padded
        /// with 255. Set 0 draws a 1-pixel hand of length L - 4, set 1 a 2-pixel hand of the same
        /// length, and set 2 a 2-pixel hand of length L - 7. Width and Height must both be under
        /// 129 for HUB12_F3_Clock to return its 2048-byte buffer.
        /// </summary>
        byte[] Clock_Code(int Width, int Height)
        {
            byte[] hub12_buff;
            byte[] CCCode = new byte[3 * 60 * 512];

            // Unused slots keep 255, the same value that marks an empty byte in the packed buffer.
            for (int i = 0; i < 3 * 60 * 512; i++) CCCode[i] = 255;

            Bitmap bm = new Bitmap(Width, Height);
            Graphics g = Graphics.FromImage(bm);
            int the_DB = 0, the_Buff = 0;
            Pen pen2 = new Pen(Brushes.White, 2);

            // With the 32x32 size used by button3, L is 16, so hands have 12 points (L - 4) or 9
            // points (L - 7).
            int L = Width / 2;
            if (Height < Width) L = Height / 2;

            // Frame z starts at byte z * 512 of its set and points at z * 6 + 90 degrees, so z 0
            // is straight up and each later frame is 6 degrees further clockwise.
            for (int z = 0; z < 60; z++)
            {
                g.Clear(Color.Black);
                Point[] tt5 = F_line_angel(L - 4, z * 6 + 90, new Point(Width / 2, Height / 2), "C", "UP", 1);
                // DrawLines joins all R points of the ray rather than just its two ends.
                g.DrawLines(Pens.White, tt5);

                hub12_buff = HUB12_F3_Clock(bm, 0, 0, 50);

                // the_Buff restarts for each frame, and a 512-byte slot fits 170 records (510
                // bytes). the_DB keeps counting across frames, but only in this first set, and
                // ends up in label1.
                the_Buff = 0;
                for (int i = 0; i < 2048; i++)
                {

                    if (hub12_buff[i] != 255)
                    {
                        CCCode[z * 512 + the_Buff + 0] = (byte)i;
                        CCCode[z * 512 + the_Buff + 1] = (byte)(i >> 8);
                        CCCode[z * 512 + the_Buff + 2] = hub12_buff[i];
                        the_Buff = the_Buff + 3;
                        the_DB++;
                    }
                }
            }

            // Second set: the same angles drawn with the 2-pixel pen, written after the first set
            // at offset 60 * 512 = 30720.
            for (int z = 0; z < 60; z++)
            {
                g.Clear(Color.Black);
                Point[] tt5 = F_line_angel(L - 4, z * 6 + 90, new Point(Width / 2, Height / 2), "C", "UP", 1);
                g.DrawLines(pen2, tt5);

                hub12_buff = HUB12_F3_Clock(bm, 0, 0, 50);
                the_Buff = 0;
                for (int i = 0; i < 2048; i++)
                {
                    if (hub12_buff[i] != 255)
                    {
                        CCCode[z * 512 + 60 * 512 + the_Buff + 0] = (byte)i;
                        CCCode[z * 512 + 60 * 512 + the_Buff + 1] = (byte)(i >> 8);
                        CCCode[z * 512 + 60 * 512 + the_Buff + 2] = hub12_buff[i];
                        the_Buff = the_Buff + 3;
                    }
                }
            }
            // Third set: a shorter hand (L - 7) drawn with the 2-pixel pen, at offset 2 * 60 * 512
            // = 61440.
            for (int z = 0; z < 60; z++)
            {
                g.Clear(Color.Black);
                Point[] tt5 = F_line_angel(L - 7, z * 6 + 90, new Point(Width / 2, Height / 2), "C", "UP", 1);
                g.DrawLines(pen2, tt5);

                hub12_buff = HUB12_F3_Clock(bm, 0, 0, 50);
                the_Buff = 0;
                for (int i = 0; i < 2048; i++)
                {
                    if (hub12_buff[i] != 255)
                    {
                        CCCode[z * 512 + 60 * 512 * 2 + the_Buff + 0] = (byte)i;
                        CCCode[z * 512 + 60 * 512 * 2 + the_Buff + 1] = (byte)(i >> 8);
                        CCCode[z * 512 + 60 * 512 * 2 + the_Buff + 2] = hub12_buff[i];
                        the_Buff = the_Buff + 3;
                    }
                }
            }
            g.Dispose();
            pen2.Dispose();
            // At this point bm still holds the last frame drawn, which is z = 59 of the third set.
            label1.Text = the_DB.ToString();
            Form_EditFilm.SetImage(pictureBox1, bm);
            return CCCode;
        }


        /// <summary>
        /// For each column that has a row with red &gt; 5, in order, records the first such row from
        /// the top. The bitmap width must not exceed 1024, the size of xx.
        /// </summary>
        int[] get_code(Bitmap bmc)
        {
            int[] xx = new int[1024];
            int the_pixel = 0;

            for (int x = 0; x < bmc.Width; x++)
            {
                for (int y = 0; y < bmc.Height; y++)
                {
                    if (bmc.GetPixel(x, y).R > 5)
                    {
                        xx[the_pixel] = y;
                        the_pixel++;
                        break;
                    }
                }
            }
            // Copies the found rows into an array sized to the count. Columns without a match are
            // skipped, so a result index equals its column only when no earlier column was
            // skipped.
            int[] aa = new int[the_pixel];
            for (int the_xx = 0; the_xx < the_pixel; the_xx++)
            {
                aa[the_xx] = xx[the_xx];
            }
            return aa;
        }

        /// <summary>
        /// Returns one rectangle per column: 1 wide, size.Height tall, at x = column, with a Y
        /// offset taken from a pattern chosen by Code. Codes 0 and 1 repeat fixed tables, while 2
        /// and 3 trace the edge of a white ellipse drawn into bm2. Any other Code leaves every
        /// rectangle at zero, and bm2 is shown in pictureBox3 in every case.
        /// </summary>
        Rectangle[] Sampel(Size size, int Code)
        {
            Rectangle[] rt = new Rectangle[size.Width];
            Bitmap bm2 = new Bitmap(size.Width, size.Height);
            Graphics G = Graphics.FromImage(bm2);
            G.Clear(Color.Black);

            if (Code == 0)
            {
                // Code 0 is a triangle wave with period 18: column 9 takes the peak 9, and column
                // 20 takes aa[2] = 2.
                byte[] aa = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 8, 7, 6, 5, 4, 3, 2, 1 };

                for (int x = 0; x < size.Width; x++)
                {
                    rt[x].X = x;
                    rt[x].Y = aa[x % aa.Length];
                    rt[x].Width = 1;
                    rt[x].Height = size.Height;
                }
            }
            if (Code == 1)
            {
                // Code 1 is a square wave of period 6: columns 0 to 2 get 0 and columns 3 to 5 get
                // 5.
                byte[] aa = new byte[] { 0, 0, 0, 5, 5, 5 };

                for (int x = 0; x < size.Width; x++)
                {
                    rt[x].X = x;
                    rt[x].Y = aa[x % aa.Length];
                    rt[x].Width = 1;
                    rt[x].Height = size.Height;
                }

            }

            if (Code == 2)
            {
                // Y is the first row from the top whose red exceeds 5, which is the ellipse's
                // upper edge. A column with no such row gets size.Height, because the inner loop
                // ends with ss equal to it.
                G.FillEllipse(Brushes.White, new Rectangle(0, 0, size.Width, size.Height));
                int ss = 0, tt1;

                for (tt1 = 0; tt1 < size.Width; tt1++)
                {
                    for (ss = 0; ss < size.Height; ss++)
                    {
                        if (bm2.GetPixel(tt1, ss).R > 5)
                        {
                            break;
                        }
                    }
                    rt[tt1].X = tt1;
                    rt[tt1].Y = ss;
                    rt[tt1].Width = 1;
                    rt[tt1].Height = size.Height;

                }
            }
            if (Code == 3)
            {
                // This ellipse extends 16 pixels past each side and starts 20 rows above the
                // bitmap. Y is the first row, scanning down, whose red is 0, minus 32; a column
                // with no black row gets size.Height - 32.
                G.FillEllipse(Brushes.White, new Rectangle(-16, -20, size.Width + 32, size.Height));
                int ss = 0, tt1;

                for (tt1 = 0; tt1 < size.Width; tt1++)
                {
                    for (ss = 0; ss < size.Height; ss++)
                    {
                        if (bm2.GetPixel(tt1, ss).R == 0)
                        {
                            break;
                        }
                    }
                    rt[tt1].X = tt1;
                    rt[tt1].Y = ss - 32;
                    rt[tt1].Width = 1;
                    rt[tt1].Height = size.Height;

                }
            }

            pictureBox3.Image = bm2;
            return rt;
        }

        /// <summary>
        /// Draws a spiral sized to pictureBox3 into a new bitmap and shows it there.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Bitmap bm = new Bitmap(pictureBox3.Width, pictureBox3.Height);
            Graphics g = Graphics.FromImage(bm);
            Spiral(g, Color.White, pictureBox3.Width, pictureBox3.Height);
            pictureBox3.Image = bm;
        }


        /// <summary>
        /// Traces three turns from the outer edge inward: the angle covers 2π every num_points / 3
        /// points while scale falls linearly from 1. The radii are Width / 2 and Height / 2 in
        /// integer division. At pictureBox3's designer size of 131x107 that gives 1428 points, 476
        /// per turn, centered at 65, 53.
        /// </summary>
        public void Spiral(Graphics grfx, Color clr, int Width, int Height)
        {
            // Set the number of points.
            int num_points = 6 * (Width + Height);

            // Make an array to hold the Points.
            PointF[] points = new PointF[num_points];

            // Initialize the points.
            float angle, scale;
            for (int i = 0; i < num_points; i++)
            {
                angle = (float)(i * 2 * Math.PI / (num_points / 3));
                // At the last point scale is 1 / num_points, so the spiral stops just short of the
                // center.
                scale = 1 - (float)i / num_points;
                points[i].X = (float)(Width / 2 * (1 + scale * Math.Cos(angle)));
                points[i].Y = (float)(Height / 2 * (1 + scale * Math.Sin(angle)));
            }

            // Draw the points.
            grfx.DrawLines(new Pen(clr), points);
        }

        private void trackBar2_Scroll(object sender, EventArgs e)
        {
            test3();
        }
        /// <summary>
        /// Draws a blue 200x100 rectangle at 150, 50, then the same rectangle in red, rotated by
        /// trackBar2's value (-360 to 360 degrees) about its top-left corner 150, 50. Anything
        /// outside the bitmap, which is only as large as pictureBox2, is clipped.
        /// </summary>
        void test3()
        {
            Bitmap bm = new Bitmap(pictureBox2.Width, pictureBox2.Height);
            Graphics g = Graphics.FromImage(bm);
            Pen pen0 = new Pen(Color.Blue, 1);
            Pen pen1 = new Pen(Color.Red, 1);

            PointF point0 = new PointF(150, 50);
            g.DrawRectangle(pen0, 150, 50, 200, 100);
            Matrix myMatrix = new Matrix();
            // The transform applies only to drawing done after it is assigned, which is why the
            // blue rectangle stays unrotated.
            myMatrix.RotateAt(trackBar2.Value, point0, MatrixOrder.Append);
            g.Transform = myMatrix;
            g.DrawRectangle(pen1, 150, 50, 200, 100);
            pictureBox2.Image = bm;
        }
        /// <summary>
        /// Draws an ellipse outline into bm1, then copies bm1 onto bm twice. The first copy is
        /// unchanged. The second is mapped onto a parallelogram given by its upper-left (0, 0),
        /// upper-right (full width, 0) and lower-left (trackBar2's value, full height) corners,
        /// which skews it horizontally toward the bottom.
        /// </summary>
        void test2()
        {
            Bitmap bm = new Bitmap(pictureBox2.Width, pictureBox2.Height);
            Graphics g = Graphics.FromImage(bm);

            Bitmap bm1 = new Bitmap(pictureBox2.Width, pictureBox2.Height);
            Graphics g1 = Graphics.FromImage(bm1);

            g1.DrawEllipse(new Pen(Brushes.White), new Rectangle(0, 0, pictureBox2.Width, pictureBox2.Height));
            double the_x = trackBar2.Value;

            Point[] curvePoints = {
             new Point(0, 0),

           new Point(pictureBox2.Width, 0),

            new Point(trackBar2.Value, pictureBox2.Height)};

            g.DrawImage(bm1, 0, 0);
            g.DrawImage(bm1, curvePoints);

            double the_x1 = Math.Round(2.5);



            pictureBox2.Image = bm;
        }
        /// <summary>
        /// Shows a blank bitmap the size of pictureBox2.
        /// </summary>
        void test1()
        {
            double the_x = trackBar2.Value;


            Bitmap bm1 = new Bitmap(pictureBox2.Width, pictureBox2.Height);
            double the_x1 = Math.Round(2.5);

            pictureBox2.Image = bm1;
        }

        /// <summary>
        /// Returns width points with X = column and Y = x * tan(degrees), truncated toward zero. At
        /// 45 degrees Y equals X, and at 30 degrees column 10 gives 5.
        /// </summary>
        public Point[] line_(int width, int degrees)
        {
            Point[] ppoint = new Point[width];
            // 1 degrees = 0.0174532925 radians


            double rad = Math.PI * degrees / 180;


            for (int x = 0; x < width; x++)


            {

                int y = (int)(x * (Math.Sin(rad) / Math.Cos(rad)));

                ppoint[x].X = x;
                ppoint[x].Y = y;


            }
            return ppoint;
        }

        /// <summary>
        /// Works like line_, but the slope is the form's own Height property divided by width,
        /// passed through Atan and back, so Y is about x * Height / width.
        /// </summary>
        public Point[] line(int width, int degrees)
        {
            Point[] ppoint = new Point[width];
            // 1 degrees = 0.0174532925 radians

            double rad = Math.Atan((double)Height / (double)width);

            double w = rad * 180 / Math.PI;



            for (int x = 0; x < width; x++)


            {

                int y = (int)(x * (Math.Sin(rad) / Math.Cos(rad)));
                ppoint[x].Y = y;
                ppoint[x].X = x;


            }
            return ppoint;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            byte[] Cl_cd = Clock_Code(32, 32);
            int r = 0;
        }
        /// <summary>
        /// Uses the same slope as line but takes it from the Height argument. For width 10 and
        /// Height 5 the slope is 0.5, so Y climbs about one row for every two columns.
        /// </summary>
        public Point[] F_line(int width, int Height)
        {
            Point[] ppoint = new Point[width];
            // 1 degrees = 0.0174532925 radians

            double rad = Math.Atan((double)Height / (double)width);

            double w = rad * 180 / Math.PI;

            for (int x = 0; x < width; x++)
            {

                int y = (int)(x * (Math.Sin(rad) / Math.Cos(rad)));
                ppoint[x].Y = y;
                ppoint[x].X = x;


            }
            return ppoint;
        }
        /// <summary>
        /// Returns R points with X = column and Y = x * tan(degrees), truncated toward zero, the
        /// same as line_ with R as the length.
        /// </summary>
        public Point[] F_line_angel_OLD(int R, int degrees)
        {
            Point[] ppoint = new Point[R];
            // 1 degrees = 0.0174532925 radians
            double rad = 0;
            if (true)
            {
                rad = Math.PI * degrees / 180;


            }
            for (int x = 0; x < R; x++)
            {
                int y = (int)(x * (Math.Sin(rad) / Math.Cos(rad)));
                ppoint[x].Y = y;
                ppoint[x].X = x;

            }

            return ppoint;
        }
        /// <summary>
        /// Returns R points along a ray starting at offset. Point x lies x units out: X comes from
        /// x * cos and Y from x / Oval * sin, each truncated toward zero before offset is added.
        /// Point 0 is therefore offset itself, and an Oval above 1 flattens the ray vertically.
        /// Callers that read the first and last point need R of at least 1.
        /// </summary>
        public Point[] F_line_angel(int R, double degrees, Point offset, string C_CW, string UP_DOWN, double Oval)
        {
            Point[] ppoint = new Point[R];
            // 1 degrees = 0.0174532925 radians
            double rad = 0;

            // DOWN with C uses degrees as is, and with CW mirrors left to right (180 - degrees).
            // UP with C adds 180, pointing the opposite way, and with CW uses 360 - degrees,
            // mirroring top to bottom. Any other strings leave rad at 0, a ray toward +X. Example:
            // UP, C, 90 gives 270 degrees, cos 0 and sin -1, so the ray points up on screen.
            if (UP_DOWN == "DOWN")
            {
                if (C_CW == "C")
                {
                    rad = Math.PI * degrees / 180;
                }
                if (C_CW == "CW")
                {
                    rad = Math.PI * (180 - degrees) / 180;
                }
            }
            if (UP_DOWN == "UP")
            {
                if (C_CW == "C")
                {
                    rad = Math.PI * (180 + degrees) / 180;
                }
                if (C_CW == "CW")
                {
                    rad = Math.PI * (360 - degrees) / 180;
                }
            }

            for (int x = 0; x < R; x++)
            {
                ppoint[x].Y = (int)(x / Oval * (Math.Sin(rad))) + offset.Y;
                ppoint[x].X = (int)(x * (Math.Cos(rad))) + offset.X;
            }

            return ppoint;
        }
        /// <summary>
        /// Packs the red channel of a bitmap into a 2048-byte buffer, one bit per pixel of a
        /// 128x128 area. This happens only when Majol_ is 0 and the bitmap is under 129 pixels in
        /// both directions; otherwise the 65536-byte zero buffer made at the start is returned.
        /// DATA 0 starts every byte at 0xFF and clears a bit for each pixel whose red exceeds
        /// Depth; DATA 1 starts at 0 and sets bits; any other DATA returns 2048 zero bytes.
        /// </summary>
        public byte[] HUB12_F3_Clock(Bitmap bitm, int Majol_, int DATA, int Depth)
        {
            int the_Bitmap = 0, the_Bitmap1 = 0, DATA_N = 0, DATA_N1 = 0, the_i = 0, the_j = 0, the_k = 0, the_h = 0;
            byte[] HUB12_Buffer = new byte[65536];
            int hub12_flag = 0;
            int the_x = 0;
            Color hub12_color;
            Graphics G;

            if (Majol_ == 0)
            {
                if ((bitm.Width < 129) && (bitm.Height < 129))
                {
                    HUB12_Buffer = new byte[2048];
                    byte[] HUB12_matris = new byte[128 * 128];
                    the_Bitmap = 0;
                    // The bitmap is copied into the top-left of a 128x128 canvas. Pixels it does
                    // not cover stay at red 0 and so never light.
                    Bitmap bitm1 = new Bitmap(128, 128);
                    G = Graphics.FromImage(bitm1);
                    G.DrawImage(bitm, 0, 0, new Rectangle(0, 0, bitm.Width, bitm.Height), GraphicsUnit.Pixel);

                    // HUB12_matris is row-major: the red value at column c, row r sits at r * 128
                    // + c.
                    for (the_j = 0; the_j < 128; the_j++)
                    {
                        for (the_i = 0; the_i < 128; the_i++)
                        {
                            hub12_color = bitm1.GetPixel(the_i, the_j);
                            HUB12_matris[the_Bitmap] = hub12_color.R;
                            the_Bitmap++;
                        }
                    }
                    G.Dispose();
                    bitm1.Dispose();
                    // The whole buffer is preset before any bit is changed, so every byte starts
                    // with all pixels unlit.
                    if (DATA == 0)
                    {
                        for (the_i = 0; the_i < 2048; the_i++)
                        {
                            HUB12_Buffer[the_i] = 0XFF;
                        }
                    }
                    if (DATA == 1)
                    {
                        for (the_i = 0; the_i < 2048; the_i++)
                        {
                            HUB12_Buffer[the_i] = 0;
                        }
                    }
                    the_Bitmap1 = 0;
                    // The output byte index is (((k * 4 + h) * 4 + i) * 4 + j) * 8 + b, with b as
                    // the innermost loop. That byte's pixel column is b + 8 * i + 32 * h, covering
                    // 0 to 127, and its row within a 16-row band is 15 - 4 * j - k.
                    for (the_k = 0; the_k < 4; the_k++)
                    {
                        for (the_h = 0; the_h < 4; the_h++)
                        {
                            for (the_i = 0; the_i < 4; the_i++)
                            {
                                for (the_j = 0; the_j < 4; the_j++)
                                {
                                    for (the_Bitmap = 0; the_Bitmap < 8; the_Bitmap++)
                                    {
                                        // the_x adds that column and steps back 4 rows per j (512)
                                        // and 1 row per k (128). Every base below ends in column
                                        // 0, so the eight bits of one byte are pixels of the same
                                        // column, 16 rows apart.
                                        the_x = the_Bitmap - the_j * 512 + the_i * 8 + the_h * 32 - the_k * 128;
                                        if (DATA == 0)
                                        {
                                            // The bases are rows 127, 111, 95, 79, 63, 47, 31 and
                                            // 15 for bits 0 to 7 (16256 = 127 * 128 down to 1920 =
                                            // 15 * 128), so bit n covers rows 16 * (7 - n) to 16 *
                                            // (7 - n) + 15. Example: the first byte takes column 0
                                            // of row 127 in bit 0 and of row 15 in bit 7, and byte
                                            // 8 (j = 1) takes rows 123 and 11.
                                            if (HUB12_matris[16256 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] &= 254;
                                            }
                                            if (HUB12_matris[14208 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] &= 253;
                                            }
                                            if (HUB12_matris[12160 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] &= 251;
                                            }
                                            if (HUB12_matris[10112 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] &= 247;
                                            }
                                            if (HUB12_matris[8064 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] &= 239;
                                            }
                                            if (HUB12_matris[6016 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] &= 223;
                                            }
                                            if (HUB12_matris[3968 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] &= 191;
                                            }
                                            if (HUB12_matris[1920 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] &= 127;
                                            }
                                            the_Bitmap1++;


                                        }

                                        // Uses the same pixel-to-bit mapping as the DATA 0 branch,
                                        // but sets bits with OR where that branch clears them with
                                        // AND masks.
                                        if (DATA == 1)
                                        {
                                            if (HUB12_matris[16256 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] |= 1;
                                            }
                                            if (HUB12_matris[14208 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] |= 2;
                                            }
                                            if (HUB12_matris[12160 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] |= 4;
                                            }
                                            if (HUB12_matris[10112 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] |= 8;
                                            }
                                            if (HUB12_matris[8064 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] |= 16;
                                            }
                                            if (HUB12_matris[6016 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] |= 32;
                                            }
                                            if (HUB12_matris[3968 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] |= 64;
                                            }
                                            if (HUB12_matris[1920 + the_x] > Depth)
                                            {
                                                HUB12_Buffer[the_Bitmap1] |= 128;
                                            }
                                            the_Bitmap1++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return HUB12_Buffer;
        }
    }
}
