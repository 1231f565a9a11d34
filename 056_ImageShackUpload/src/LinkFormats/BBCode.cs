namespace ImageShackUpload.LinkFormats
{
    /// <summary>
    /// Forum code: the image, linked to its page. Empty when the site gave no links.
    /// </summary>
    public class BBCode : LinkFormat
    {
        public override string Name()
        {
            return "BBCode";
        }

        public override string GetLinkCode(UploadedImage imageUrls)
        {
            if (string.IsNullOrEmpty(imageUrls.DirectLink))
            {
                return "";
            }
            return "[url=" + imageUrls.Hyperlink + "][img]" + imageUrls.DirectLink + "[/img][/url]";
        }
    }
}
