using System.Drawing;

namespace ImageShackUpload
{
    public class ImageUploader
    {
        public Image Image;
        public string Account;
        public int Site;

        public UploadedImage Upload()
        {
            // Site is an index into GetUploadSites; an out-of-range value throws.
            SiteInterface Site = ParseUploadSites.GetUploadSites()[this.Site];
            string response = Site.UploadImage(Image, Account);
            return Site.ParseResponse(response);
        }
    }
}
