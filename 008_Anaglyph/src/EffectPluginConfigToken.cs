using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using PaintDotNet.Effects;

namespace Anaglyph
{
    /// <summary>
    /// The anaglyph settings. Setting a file name loads that image into a 24-bit array (B, G, R
    /// per pixel, rows Stride bytes apart); the left image also gives the placement size.
    /// </summary>
    public class EffectPluginConfigToken : EffectConfigToken
    {
        private string leftFile;
        private string rightFile;

        public byte[] ArrayLeft;
        public byte[] ArrayRight;
        public int StrideLeft;
        public int StrideRight;
        public int X0;
        public int Y0;
        public int Width;
        public int Height;
        public int Contrast;
        public int Brighthness;
        public bool IsColor;
        public bool IsRedCyan;

        /// <summary>
        /// A new token starts as colour, red-cyan.
        /// </summary>
        public EffectPluginConfigToken()
        {
            IsColor = true;
            IsRedCyan = true;
        }

        protected EffectPluginConfigToken(EffectPluginConfigToken copyMe)
            : base(copyMe)
        {
            leftFile = copyMe.leftFile;
            rightFile = copyMe.rightFile;
            // Copies share the pixel arrays; a file change assigns a new array, so an earlier copy
            // keeps its image.
            ArrayLeft = copyMe.ArrayLeft;
            ArrayRight = copyMe.ArrayRight;
            StrideLeft = copyMe.StrideLeft;
            StrideRight = copyMe.StrideRight;
            X0 = copyMe.X0;
            Y0 = copyMe.Y0;
            Width = copyMe.Width;
            Height = copyMe.Height;
            Contrast = copyMe.Contrast;
            Brighthness = copyMe.Brighthness;
            IsColor = copyMe.IsColor;
            IsRedCyan = copyMe.IsRedCyan;
        }

        public string LeftFile
        {
            get { return leftFile; }
            set
            {
                leftFile = value;
                // Width and Height come only from the left image; an empty name leaves them 0 and
                // the array null.
                ArrayLeft = Load(value, out StrideLeft, out Width, out Height);
            }
        }

        public string RightFile
        {
            get { return rightFile; }
            set
            {
                // The right image's size is read but discarded.
                int width, height;
                rightFile = value;
                ArrayRight = Load(value, out StrideRight, out width, out height);
            }
        }

        private static byte[] Load(string file, out int stride, out int width, out int height)
        {
            // The out values must be set before the early return; an empty name gives 0 for all
            // three.
            stride = width = height = 0;
            if (String.IsNullOrEmpty(file))
            {
                return null;
            }
            // Throws for a missing or unreadable file.
            using (Bitmap bitmap = new Bitmap(file))
            {
                width = bitmap.Width;
                height = bitmap.Height;
                // LockBits converts any source format to 24 bits, B, G, R. Rows are padded to a
                // multiple of 4: width 101 gives 303 bytes, stride 304.
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                try
                {
                    stride = data.Stride;
                    // The array includes the row padding; pixel (x, y) starts at y * stride + 3 *
                    // x.
                    byte[] bytes = new byte[stride * height];
                    Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                    return bytes;
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
            }
        }

        public override object Clone()
        {
            return new EffectPluginConfigToken(this);
        }
    }
}
