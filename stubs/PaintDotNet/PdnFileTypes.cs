// Stand-in for the host editor's API: the built-in file types. The editor's own format and TGA
// have no GDI+ decoder, so the stand-in lists them without loading. As the editor's own factory it
// offers them to plug-ins that look for IFileTypeFactory in the API's assembly (042).
namespace PaintDotNet
{
    public sealed class PdnFileTypes : IFileTypeFactory
    {
        public static readonly FileType Pdn = new GdiPlusFileType("Paint.NET", FileTypeFlags.None, ".pdn");
        public static readonly FileType Bmp = new GdiPlusFileType("BMP", FileTypeFlags.SupportsLoading, ".bmp");
        public static readonly FileType Gif = new GdiPlusFileType("GIF", FileTypeFlags.SupportsLoading, ".gif");
        public static readonly FileType Jpeg = new GdiPlusFileType("JPEG", FileTypeFlags.SupportsLoading, ".jpg", ".jpeg", ".jpe", ".jfif");
        public static readonly FileType Png = new GdiPlusFileType("PNG", FileTypeFlags.SupportsLoading, ".png");
        public static readonly FileType Tiff = new GdiPlusFileType("TIFF", FileTypeFlags.SupportsLoading, ".tif", ".tiff");
        public static readonly FileType Tga = new GdiPlusFileType("TGA", FileTypeFlags.None, ".tga");

        public FileType[] GetFileTypeInstances()
        {
            return new[] { Pdn, Bmp, Gif, Jpeg, Png, Tiff, Tga };
        }
    }
}
