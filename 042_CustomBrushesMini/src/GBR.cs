using System;
using System.IO;

using PaintDotNet;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using PaintDotNet.Effects;
using PaintDotNet.Rendering;

namespace CustomBrushesMini
{
    /// <summary>
    /// Loads GIMP brush files into Paint.NET. It supports loading only, so .gbr files cannot be
    /// saved.
    /// </summary>
    public class GBR : FileType
    {
        public GBR() : base("Gimp Brush", FileTypeFlags.SupportsLoading, new string[] { ".gbr" }) { }

        protected override Document OnLoad(Stream input)
        {
            int header_size = StreamTools.ReadNumber(input, 4);
            int version = StreamTools.ReadNumber(input, 4);
            // Only version 2 headers are accepted. Any other version is rejected before the size
            // fields are read.
            if (version != 2)
                throw new Exception("Unknown version.");
            int width = StreamTools.ReadNumber(input, 4);
            int height = StreamTools.ReadNumber(input, 4);
            int bpp = StreamTools.ReadNumber(input, 4);
            // A bpp of 1 is a single grey byte per pixel and 4 is RGBA. Every other depth throws.
            if (bpp == 1 || bpp == 4)
            {
                if (width <= 0 || height <= 0)
                    throw new Exception("Invalid brush dimensions.");
                if (header_size < 0 || header_size > input.Length)
                    throw new Exception("Invalid header size.");
                // The product is computed in long so it cannot overflow. For example, 50000 x
                // 50000 x 4 = 10^10, which is past int's range.
                if ((long)width * (long)height * (long)bpp > input.Length - header_size)
                    throw new Exception("Brush data is truncated.");
                Bitmap output = new Bitmap(width, height);
                // Jumps past any extra header bytes to where the pixel data starts.
                input.Position = header_size;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        Color col = Color.Black;
                        int col_val;
                        int r, g, b, a;
                        switch (bpp)
                        {
                            case 1:
                                col_val = input.ReadByte();
                                // The byte becomes the alpha of a black pixel, so 0 is transparent
                                // and 255 is solid black.
                                col = Color.FromArgb(col_val, 0, 0, 0);
                                break;
                            case 4:
                                r = input.ReadByte();
                                g = input.ReadByte();
                                b = input.ReadByte();
                                a = input.ReadByte();
                                // The file stores bytes as R,G,B,A, but FromArgb takes alpha
                                // first.
                                col = Color.FromArgb(a, r, g, b);
                                break;
                            default: break;
                        }
                        output.SetPixel(x, y, col);
                    }
                }
                return Document.FromImage(output);
            }
            else throw new Exception("Unknown colour depth.");
        }
    }
}
