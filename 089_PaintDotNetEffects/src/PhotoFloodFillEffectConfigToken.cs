namespace PaintDotNet.Effects
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using PaintDotNet;

  public class PhotoFloodFillEffectConfigToken: EffectConfigToken
  {
    private String _PhotoFileName = String.Empty;
    private ColorBgra _MaskColor = ColorBgra.Black;
    private bool _UseMaskColor;
    private Bitmap _Image;
    private int _ImageXOffset;
    private int _ImageYOffset;

    public String PhotoFileName
    {
      get
      {
        return _PhotoFileName;
      }
      set
      {
        _PhotoFileName = value;
        // A new path drops the cached bitmap so the next Image read loads from that path.
        _Image = null;
      }
    }

    public ColorBgra MaskColor
    {
      get { 
        return _MaskColor;
      }
      set {
        _MaskColor = value;
      }
    }

    public bool UseMaskColor
    {
      get { 
        return _UseMaskColor;
      }
      set {
        _UseMaskColor = value;
      }
    }

    public Bitmap Image
    {
      get
      {
        if (_Image != null)
        {
          return _Image;
        }

        // A null result is not cached, so each read retries the load while the file is missing or
        // unreadable.
        _Image = GetImage(PhotoFileName);
        return _Image;
      }
    }

    public int ImageXOffset
    {
      get
      {
        return _ImageXOffset;
      }
      set
      {
        _ImageXOffset = value;
      }
    }

    public int ImageYOffset
    {
      get
      {
        return _ImageYOffset;
      }
      set
      {
        _ImageYOffset = value;
      }
    }

    protected Bitmap GetImage(String aFileName)
    {
      // check arg
      if (String.IsNullOrEmpty(aFileName))
      {
        // With no path, Image gives null rather than throwing.
        return null;
      }

      // get image
      try
      {
        Bitmap lImage = (Bitmap) Bitmap.FromFile(PhotoFileName);
        return lImage;
      }
      catch
      {
        return null;
      }
    }

    public PhotoFloodFillEffectConfigToken()
      : base()
    {
    }

    protected PhotoFloodFillEffectConfigToken(PhotoFloodFillEffectConfigToken aOther)
      : base(aOther)
    {
      // The bitmap is not copied; assigning the path leaves the clone's cache empty, so the clone
      // loads its own image on first read.
      this.PhotoFileName = aOther.PhotoFileName;
      this.MaskColor = aOther.MaskColor;
      this.UseMaskColor = aOther.UseMaskColor;
      this.ImageXOffset = aOther.ImageXOffset;
      this.ImageYOffset = aOther.ImageYOffset;
    }

    public override object Clone()
    {
      return new PhotoFloodFillEffectConfigToken(this);
    }

  }
}
