// Stand-in for the unavailable framework: images, their pixel buffers and the image configuration
// a sensor applies to the images it serves.
using System;
using System.Drawing;
using System.IO;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Imaging
{
    public enum TelvarenPixelFormat { Binary, Mono8, Bayer8, Bgr24, Bgra32 }

    public interface ITelvarenImage
    {
        TelvarenImageBuffer Buffer { get; }
    }

    /// <summary>Pixel rows (top row first, no padding) of one format.</summary>
    public class TelvarenImageBuffer
    {
        public TelvarenImageBuffer(int width, int height, TelvarenPixelFormat pixelFormat, byte[] pixels)
        {
            Size = new TelvarenVector2I(width, height);
            PixelFormat = pixelFormat;
            Pixels = pixels;
        }

        public TelvarenVector2I Size { get; private set; }
        public TelvarenPixelFormat PixelFormat { get; private set; }
        public byte[] Pixels { get; private set; }

        public int BitsPerPixel
        {
            get
            {
                switch (PixelFormat)
                {
                    case TelvarenPixelFormat.Binary: return 1;
                    case TelvarenPixelFormat.Bgr24: return 24;
                    case TelvarenPixelFormat.Bgra32: return 32;
                    default: return 8;
                }
            }
        }

        public int RowBytes { get { return (Size.X * BitsPerPixel + 7) / 8; } }

        int PaddedRowBytes { get { return (RowBytes + 3) & ~3; } }

        int PaletteEntries { get { return BitsPerPixel == 1 ? 2 : BitsPerPixel == 8 ? 256 : 0; } }

        /// <summary>Writes a BMP file and info header for a top-down image of this width and <paramref name="height"/> rows.</summary>
        public void WriteBitmapHeader(Stream stream, int height)
        {
            int headerSize = 14 + 40 + PaletteEntries * 4;
            int imageSize = PaddedRowBytes * height;
            var w = new BinaryWriter(stream);
            w.Write((byte)'B'); w.Write((byte)'M');
            w.Write(headerSize + imageSize);
            w.Write(0);
            w.Write(headerSize);
            w.Write(40);
            w.Write(Size.X);
            w.Write(-height);
            w.Write((short)1);
            w.Write((short)BitsPerPixel);
            w.Write(0);
            w.Write(imageSize);
            w.Write(2835); w.Write(2835);
            w.Write(PaletteEntries); w.Write(0);
            for (int i = 0; i < PaletteEntries; i++)
            {
                byte v = (byte)(PaletteEntries == 2 ? i * 255 : i);
                w.Write(v); w.Write(v); w.Write(v); w.Write((byte)0);
            }
            w.Flush();
        }

        /// <summary>Writes this buffer's rows, padded to four bytes, after a header.</summary>
        public void WriteBitmapBody(Stream stream)
        {
            byte[] pad = new byte[PaddedRowBytes - RowBytes];
            for (int y = 0; y < Size.Y; y++)
            {
                stream.Write(Pixels, y * RowBytes, RowBytes);
                stream.Write(pad, 0, pad.Length);
            }
            stream.Flush();
        }
    }

    public class TelvarenImageConfiguration
    {
        public TelvarenImageQuality ImageQuality;
        public TelvarenPixelFormat PixelFormat;
        /// <summary>The part of the image to serve.</summary>
        public TelvarenRectangleF ValidBounds;
        /// <summary>The size of the image served.</summary>
        public TelvarenVector2F Size;

        public TelvarenImageConfiguration Clone() { return (TelvarenImageConfiguration)MemberwiseClone(); }

        public override bool Equals(object obj)
        {
            var other = obj as TelvarenImageConfiguration;
            return other != null && other.ImageQuality == ImageQuality && other.PixelFormat == PixelFormat
                && other.ValidBounds.Equals(ValidBounds) && other.Size.Equals(Size);
        }

        public override int GetHashCode() { return ValidBounds.GetHashCode() ^ Size.GetHashCode() ^ (int)PixelFormat; }
    }

    public interface ITelvarenImageConfigureService
    {
        TelvarenImageConfiguration ImageConfiguration { get; set; }
        TelvarenImageConfiguration NativeImageConfiguration { get; }
    }
}
