using System.Drawing;
using ImageShackUpload.UploadSites;

namespace ImageShackUpload {
    public class ParseUploadSites {

        public static string[] GetSiteNames() {
            // GetUploadSites builds every site again on each call in this loop.
            string[] sitenames = new string[GetUploadSites().Length];
            for (int i = 0; i < GetUploadSites().Length; i++) {
                sitenames[i] = GetUploadSites()[i].Name();
            }
            return sitenames;
        }
        /// <summary>
        /// Each call builds a new array and new site objects; this order sets the combo order and
        /// the Site indexes.
        /// </summary>
        public static SiteInterface[] GetUploadSites() {
            SiteInterface[] Sites = new SiteInterface[2];

            Sites[0] = new ImageShack();
            Sites[1] = new TinyPic();

            return Sites;
        }

    }

    public interface SiteInterface {
        string Name();
        string GetToken();
        bool AllowsGuests();
        string SiteUrl();
        string GetTokenSave();
        string UploadImage(Image toUpload, string UserToken);
        UploadedImage ParseResponse(string response);
    }
}
