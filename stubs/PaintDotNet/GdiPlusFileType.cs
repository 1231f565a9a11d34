// Stand-in for the host editor's API: the built-in image file types, loading what GDI+ reads.
using System.Drawing;
using System.IO;

namespace PaintDotNet
{
    internal sealed class GdiPlusFileType : FileType
    {
        public GdiPlusFileType(string name, FileTypeFlags flags, params string[] extensions)
            : base(name, flags, extensions)
        {
        }

        protected override Document OnLoad(Stream input)
        {
            using (Bitmap bitmap = new Bitmap(input))
            {
                return Document.FromImage(bitmap);
            }
        }
    }
}
