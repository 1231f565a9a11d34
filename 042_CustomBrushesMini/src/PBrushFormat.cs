using System.Drawing;

namespace CustomBrushesMini
{
    /// <summary>
    /// GetExtension lists the file extensions a format handles. ReadBrush loads one such file as a
    /// bitmap.
    /// </summary>
    public interface PBrushFormat
    {
        string[] GetExtension();
        Bitmap ReadBrush(string path);
    }
}
