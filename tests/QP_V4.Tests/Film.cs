using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace QP_V4.Tests
{
    /// <summary>
    /// Writes a .qpf film as the program's writers do: five zero int32s, width, height and frame
    /// count, one int64 end offset per frame, then the PNG frames back to back. Frame i is filled
    /// with colors[i].
    /// </summary>
    static class Film
    {
        public static void Write(string path, int width, int height, params Color[] colors)
        {
            Directory.CreateDirectory(path.Substring(0, path.LastIndexOfAny(new[] { '/', '\\' })));
            MemoryStream images = new MemoryStream();
            long[] ends = new long[colors.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                using (Bitmap bm = new Bitmap(width, height))
                using (Graphics g = Graphics.FromImage(bm))
                {
                    g.Clear(colors[i]);
                    bm.Save(images, ImageFormat.Png);
                }
                ends[i] = images.Length;
            }
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                for (int i = 0; i < 5; i++)
                {
                    w.Write(0);
                }
                w.Write(width);
                w.Write(height);
                w.Write(colors.Length);
                foreach (long end in ends)
                {
                    w.Write(end);
                }
                w.Write(images.ToArray());
            }
        }
    }
}
