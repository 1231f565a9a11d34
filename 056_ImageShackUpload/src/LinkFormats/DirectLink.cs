/*
 * Link format titled "Direct Link" whose link code is the uploaded image's DirectLink, unchanged.
 */
namespace ImageShackUpload.LinkFormats
{
    public class DirectLink : LinkFormat
    {

        public override string Name()
        {
            return "Direct Link";
        }

        public override string GetLinkCode(UploadedImage imageUrls)
        {
            return imageUrls.DirectLink;
        }
    }
}
