// Stand-in for the unavailable framework: an image held as a bitmap and as a pixel buffer.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Imaging.Implementation
{
    public class TelvarenImage : ITelvarenImage
    {
        readonly Bitmap _bitmap;
        TelvarenImageBuffer _buffer;

        TelvarenImage(Bitmap bitmap) { _bitmap = bitmap; }

        public TelvarenImage(TelvarenImageBuffer buffer) { _buffer = buffer; }

        /// <summary>An image of the bitmap, whose buffer is its Bgr24 pixels.</summary>
        public static ITelvarenImage CacheBitmap(Bitmap bitmap) { return new TelvarenImage(bitmap); }

        public TelvarenImageBuffer Buffer
        {
            get
            {
                if (_buffer == null)
                    _buffer = ToBuffer(_bitmap);
                return _buffer;
            }
        }

        /// <summary>The image as a bitmap, for painting.</summary>
        public Bitmap Bitmap { get { return _bitmap ?? ToBitmap(_buffer); } }

        static TelvarenImageBuffer ToBuffer(Bitmap bitmap)
        {
            int w = bitmap.Width, h = bitmap.Height;
            byte[] pixels = new byte[w * h * 3];
            using (Bitmap copy = bitmap.Clone(new Rectangle(0, 0, w, h), PixelFormat.Format24bppRgb))
            {
                BitmapData data = copy.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                for (int y = 0; y < h; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * w * 3, w * 3);
                copy.UnlockBits(data);
            }
            return new TelvarenImageBuffer(w, h, TelvarenPixelFormat.Bgr24, pixels);
        }

        static Bitmap ToBitmap(TelvarenImageBuffer buffer)
        {
            int w = Math.Max(1, buffer.Size.X), h = Math.Max(1, buffer.Size.Y);
            var bitmap = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte[] row = new byte[w * 3];
            for (int y = 0; y < buffer.Size.Y; y++)
            {
                for (int x = 0; x < buffer.Size.X; x++)
                {
                    int o = y * buffer.RowBytes;
                    byte b, g, r;
                    switch (buffer.PixelFormat)
                    {
                        case TelvarenPixelFormat.Bgr24: b = buffer.Pixels[o + 3 * x]; g = buffer.Pixels[o + 3 * x + 1]; r = buffer.Pixels[o + 3 * x + 2]; break;
                        case TelvarenPixelFormat.Bgra32: b = buffer.Pixels[o + 4 * x]; g = buffer.Pixels[o + 4 * x + 1]; r = buffer.Pixels[o + 4 * x + 2]; break;
                        case TelvarenPixelFormat.Binary: b = g = r = (byte)(((buffer.Pixels[o + x / 8] >> (7 - x % 8)) & 1) * 255); break;
                        default: b = g = r = buffer.Pixels[o + x]; break;
                    }
                    row[3 * x] = b; row[3 * x + 1] = g; row[3 * x + 2] = r;
                }
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, w * 3);
            }
            bitmap.UnlockBits(data);
            return bitmap;
        }
    }

    /// <summary>A flip and a number of quarter turns.</summary>
    public class TelvarenOrthogonalOperation
    {
        public TelvarenOrthogonalOperation(bool flip, int rotates)
        {
            Flip = flip;
            Rotates = rotates & 3;
        }

        public bool Flip { get; private set; }
        public int Rotates { get; private set; }
    }
}
