namespace ImageShackUpload.LinkFormats
{
    /// <summary>
    /// HTML: the image, linked to its page. Empty when the site gave no links.
    /// </summary>
    public class HTML : LinkFormat
    {
        public override string Name()
        {
            return "HTML";
        }

        public override string GetLinkCode(UploadedImage imageUrls)
        {
            if (string.IsNullOrEmpty(imageUrls.DirectLink))
            {
                return "";
            }
            return "<a href=\"" + imageUrls.Hyperlink + "\"><img src=\"" + imageUrls.DirectLink + "\" border=\"0\" /></a>";
        }
    }
}
