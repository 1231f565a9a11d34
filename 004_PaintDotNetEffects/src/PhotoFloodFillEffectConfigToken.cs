using System;
using System.Drawing;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    /// <summary>
    /// Settings for the mask effect. Every option has a default, so a new token is usable before
    /// any dialog sets it; the picture itself is loaded only when Image is first read.
    /// </summary>
    public class PhotoFloodFillEffectConfigToken
        : EffectConfigToken
    {
   
        public PhotoFloodFillEffectConfigToken()
            : base()
        {
        }

        /// <summary>
        /// Copies every setting except the cached bitmap, so a clone loads its own picture on first
        /// use instead of sharing this one's.
        /// </summary>
        protected PhotoFloodFillEffectConfigToken(PhotoFloodFillEffectConfigToken aOther)
            : base(aOther)
        {
            // Going through the setter also leaves the clone's cache empty.
            this.PhotoFileName = aOther.PhotoFileName;
            this.Invert = aOther.Invert;
            this.AlphaMix = aOther.AlphaMix;
            this.Masktype = aOther.Masktype;
            this.Xa = aOther.Xa;
            this.Ya = aOther.Ya;
            this.neu = aOther.neu;
            this.edge1 = aOther.edge1;
            this.edge2 = aOther.edge2;
            this.edge3 = aOther.edge3;
            this.clip = aOther.clip;
            this.ign = aOther.ign;
        }

        private System.Drawing.Bitmap _Image;
        private string _PhotoFileName = string.Empty;
        /// <summary>
        /// _PhotoFileName
        /// </summary>
        public string PhotoFileName
        {
            get { return _PhotoFileName; }
            set
            {
                _PhotoFileName = value;
                // Drops the cached bitmap so the next Image read loads the new file. The old
                // bitmap is not disposed here.
                _Image = null;
            }
        }

        private bool _Invert = false;
        /// <summary>
        /// _Invert
        /// </summary>
        public bool Invert
        {
            get
            {
                return _Invert;
            }
            set
            {
                _Invert = value;
            }
        }

        private bool _AlphaMix = false;
        /// <summary>
        /// _AlphaMix
        /// </summary>
        public bool AlphaMix
        {
            get
            {
                return _AlphaMix;
            }
            set
            {
                _AlphaMix = value;
            }
        }
        private bool _Masktype = false;
        /// <summary>
        /// _Masktype
        /// </summary>
        public bool Masktype
        {
            get
            {
                return _Masktype;
            }
            set
            {
                _Masktype = value;
            }
        }
        private int _Xa;

        /// <summary>
        /// _Xa
        /// </summary>
        public int Xa
        {
            get
            {
                return _Xa;
            }
            set
            {
                _Xa = value;
            }
        }
        private int _Ya;

        /// <summary>
        /// _Ya
        /// </summary>
        public int Ya
        {
            get
            {
                return _Ya;
            }
            set
            {
                _Ya = value;
            }
        }
        /// <summary>
        /// Default neutral level 127.
        /// </summary>
        private int _neu = 127;

        public int neu
        {
            get
            { return _neu; }
            set
            {
                _neu = value;
            }

        }
        /// <summary>
        /// Only edge1 starts enabled; the other edge, clip and ignore options start off.
        /// </summary>
        private bool _edge1 = true;

        public bool edge1
        {
            get
            {
                return _edge1;
            }
            set
            {
                _edge1 = value;
            }
        }
        private bool _edge2 = false;
        public bool edge2
        {
            get
            { return _edge2; }
            set
            {
                _edge2 = value;
            }
        }
        private bool _edge3 = false;
 
        public bool edge3
        {
            get
            { return _edge3; }
            set
            {
                _edge3 = value;
            }
        }
        private bool _clip = false;
 
        public bool clip
        {
            get
            { return _clip; }
            set
            {
                _clip = value;
            }
        }
        private bool _ign = false;
 
        public bool ign
        {
            get
            { return _ign; }
            set
            {
                _ign = value;
            }
        }



        /// <summary>
        /// _Image
        /// </summary>
        public System.Drawing.Bitmap Image
        {
            get
            {
                if (_Image != null)
                    return _Image;

                // A failed load leaves the cache null, so every later read tries the file again.
                _Image = this.GetImage(_PhotoFileName);
                return _Image;
            }
        }


        protected System.Drawing.Bitmap GetImage(string aFileName)
        {
            // A null or empty path gives no picture without touching the file system.
            if (string.IsNullOrEmpty(aFileName))
                return null;

            try
            {
                // Image.FromFile throws OutOfMemoryException for a file it cannot decode. Only
                // that exception becomes null; any other reaches the caller.
                return (Bitmap)System.Drawing.Image.FromFile(aFileName, true);
            }
            catch (OutOfMemoryException)
            {
                return null;
            }
        }

        public override object Clone()
        {
            return new PhotoFloodFillEffectConfigToken(this);
        }
    }
}
