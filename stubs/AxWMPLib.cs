// Stand-in for AxWMPLib, the ActiveX wrapper of the Windows Media Player control, which Mono
// cannot host. AxWindowsMediaPlayer is a plain control with the members the video converter
// calls; it hands the decoding on to ffprobe and ffmpeg (Debian package ffmpeg), run as
// processes, and shows the first frame of the video.
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control
    {
        private string url;
        private Bitmap first;

        // The size of the file's first video stream; 0 when it has none.
        public int VideoWidth { get; private set; }
        public int VideoHeight { get; private set; }

        /// <summary>
        /// The media file. Setting it reads the size of its first video stream with ffprobe and
        /// shows its first frame.
        /// </summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                string[] size;
                using (Process ffprobe = Run("ffprobe", "-v error -select_streams v:0 -show_entries stream=width,height -of csv=p=0 " + Quote(value)))
                {
                    size = (ffprobe.StandardOutput.ReadLine() ?? "").Split(',');
                }
                VideoWidth = size.Length > 1 ? int.Parse(size[0]) : 0;
                VideoHeight = size.Length > 1 ? int.Parse(size[1]) : 0;
                first = VideoWidth > 0 ? Frames(VideoWidth, VideoHeight).FirstOrDefault() : null;
                Invalidate();
            }
        }

        /// <summary>
        /// Decodes the video's frames one by one, scaled to width x height, each frame the file
        /// holds and no other. Stopping early ends ffmpeg.
        /// </summary>
        public IEnumerable<Bitmap> Frames(int width, int height)
        {
            Process ffmpeg = Run("ffmpeg", "-v error -nostdin -i " + Quote(url) + " -map 0:v:0 -fps_mode passthrough -s " + width + "x" + height + " -pix_fmt bgr24 -f rawvideo -");
            try
            {
                Stream raw = ffmpeg.StandardOutput.BaseStream;
                int row = width * 3;
                byte[] buffer = new byte[row * height];
                while (true)
                {
                    int read = 0;
                    for (int n = 1; n > 0 && read < buffer.Length; read += n)
                    {
                        n = raw.Read(buffer, read, buffer.Length - read);
                    }
                    if (read < buffer.Length)
                    {
                        yield break;
                    }
                    Bitmap frame = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                    BitmapData data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, frame.PixelFormat);
                    for (int y = 0; y < height; y++)
                    {
                        Marshal.Copy(buffer, y * row, data.Scan0 + y * data.Stride, row);
                    }
                    frame.UnlockBits(data);
                    yield return frame;
                }
            }
            finally
            {
                if (!ffmpeg.HasExited)
                {
                    ffmpeg.Kill();
                }
                ffmpeg.Dispose();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            if (first != null)
            {
                e.Graphics.DrawImage(first, ClientRectangle);
            }
        }

        private static Process Run(string program, string arguments)
        {
            return Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true });
        }

        private static string Quote(string path)
        {
            return "\"" + path + "\"";
        }
    }
}
