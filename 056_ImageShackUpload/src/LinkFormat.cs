namespace ImageShackUpload
{
    /// <summary>
    /// Base for link formats. Subclasses override Name and GetLinkCode; the base yields "Untitled"
    /// and empty code.
    /// </summary>
    public class LinkFormat
    {
        public virtual string Name()
        {
            return "Untitled";
        }

        public virtual string GetLinkCode(UploadedImage imageUrls)
        {
            return "";
        }

        /// <summary>
        /// Builds new instances on every call, always in this order.
        /// </summary>
        public static LinkFormat[] GetLinkFormats()
        {
            return new LinkFormat[]
            {
                new ImageShackUpload.LinkFormats.HyperLink(),
                new ImageShackUpload.LinkFormats.DirectLink(),
                new ImageShackUpload.LinkFormats.BBCode(),
                new ImageShackUpload.LinkFormats.HTML()
            };
        }
    }
}
