namespace Pribero
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Globalization;

    /// <summary>
    /// Colour waves: each channel value c goes through the curve 127.5·(1 − cos(π·(Frequency+1)·c/255)),
    /// which for Frequency 0 is a gentle S-curve and for higher frequencies folds the range into
    /// Frequency+1 bright and dark bands; Amount (percent) mixes the curve's value with the
    /// original. Alpha is kept.
    /// </summary>
    public class Psychedelic : IFilter
    {
        private int amount;
        private int frequency;

        public Psychedelic()
        {
            Init();
        }

        public int Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        public int Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }

        public void Init()
        {
            amount = 50;
            frequency = 20;
        }

        public void Dispose()
        {
        }

        /// <summary>A new 32-bit image: the filtered copy of srcImg.</summary>
        public unsafe Bitmap Apply(Bitmap srcImg)
        {
            byte[] curve = new byte[256];
            for (int c = 0; c < 256; ++c)
            {
                int wave = (int)Math.Round(127.5 * (1 - Math.Cos(Math.PI * (frequency + 1) * c / 255.0)));
                curve[c] = (byte)(c + (wave - c) * amount / 100);
            }

            int w = srcImg.Width;
            int h = srcImg.Height;
            Bitmap dstImg = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            BitmapData s = srcImg.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData d = dstImg.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < h; ++y)
                {
                    byte* sp = (byte*)s.Scan0 + y * s.Stride;
                    byte* dp = (byte*)d.Scan0 + y * d.Stride;
                    for (int x = 0; x < w; ++x, sp += 4, dp += 4)
                    {
                        dp[0] = curve[sp[0]];
                        dp[1] = curve[sp[1]];
                        dp[2] = curve[sp[2]];
                        dp[3] = sp[3];
                    }
                }
            }
            finally
            {
                srcImg.UnlockBits(s);
                dstImg.UnlockBits(d);
            }
            return dstImg;
        }

        /// <summary>Writes the filter's name and settings into the rectangle.</summary>
        public void Draw(Graphics g, RectangleF layoutRectangle, GraphicsPath layoutGraphicsPath, float rotationAngle)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                g.DrawString(Name() + " " + Save(), font, Brushes.Black, layoutRectangle);
            }
        }

        /// <summary>Reads settings written by Save ("amount;frequency").</summary>
        public void Open(string file)
        {
            string[] parts = file.Split(';');
            amount = int.Parse(parts[0], CultureInfo.InvariantCulture);
            frequency = int.Parse(parts[1], CultureInfo.InvariantCulture);
        }

        /// <summary>The built-in settings by number; the only one, 0, is the default.</summary>
        public void Open(int index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            Init();
        }

        public string Save()
        {
            return amount.ToString(CultureInfo.InvariantCulture) + ";" + frequency.ToString(CultureInfo.InvariantCulture);
        }

        public string Name()
        {
            return "Psychedelic";
        }
    }
}
