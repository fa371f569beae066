// Stand-in for AxShockwaveFlashObjects, the ActiveX wrapper of the Shockwave Flash player, which
// Mono cannot host. AxShockwaveFlash is a plain control with the members the SWF converter
// calls: it reads the movie's frame count from the .swf header and paints the frame it is sent
// to as a plain numbered frame. It renders no Flash content.
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        private string movie;
        private int frame;
        private int totalFrames;

        public AxHost.State OcxState { get; set; }

        public string Movie
        {
            get { return movie; }
            set
            {
                totalFrames = ReadFrameCount(value);
                movie = value;
                frame = 0;
                Invalidate();
            }
        }

        public int TotalFrames
        {
            get { return totalFrames; }
        }

        public void Stop()
        {
        }

        public void GotoFrame(int frameNum)
        {
            frame = frameNum;
            Refresh();
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            TextRenderer.DrawText(e.Graphics, (frame + 1) + " / " + totalFrames, Font, ClientRectangle, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// The .swf header: "FWS" (plain) or "CWS" (zlib from byte 8 on), version, file length, then
        /// the stage rectangle (a 5-bit field size and four fields of that size), the frame rate
        /// and the frame count, both UI16. Other signatures give 0 frames.
        /// </summary>
        private static int ReadFrameCount(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                byte[] head = new byte[8];
                fs.Read(head, 0, 8);
                Stream body = fs;
                if (head[0] == 'C' && head[1] == 'W' && head[2] == 'S')
                {
                    // Skips the two-byte zlib header that DeflateStream does not read.
                    fs.ReadByte();
                    fs.ReadByte();
                    body = new DeflateStream(fs, CompressionMode.Decompress);
                }
                else if (head[0] != 'F' || head[1] != 'W' || head[2] != 'S')
                {
                    return 0;
                }
                int nbits = body.ReadByte() >> 3;
                int rectBytes = (5 + 4 * nbits + 7) / 8;
                for (int i = 1; i < rectBytes + 2; i++)
                {
                    body.ReadByte();
                }
                return body.ReadByte() | (body.ReadByte() << 8);
            }
        }
    }
}
