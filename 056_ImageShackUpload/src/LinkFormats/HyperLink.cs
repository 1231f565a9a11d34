namespace ImageShackUpload.LinkFormats
{
    /// <summary>
    /// Link format that returns the address of the page showing the image.
    /// </summary>
    public class HyperLink : LinkFormat
    {
        public override string Name()
        {
            return "Hyperlink";
        }

        public override string GetLinkCode(UploadedImage imageUrls)
        {
            return imageUrls.Hyperlink;
        }
    }
}
