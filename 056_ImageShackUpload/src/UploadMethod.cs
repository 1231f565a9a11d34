using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageShackUpload {
	public class UploadMethod {
		private string name;
		private bool allowsGuests;
		private string siteUrl;
		private Type accountSettingsType;


		public UploadMethod(string methodName, bool methodAllowsGuests, string methodSiteUrl, Type methodAccountSettingsType) {
			this.name = methodName;
            this.allowsGuests = methodAllowsGuests;
            this.siteUrl = methodSiteUrl;
            this.accountSettingsType = methodAccountSettingsType;
        }

        public string Name
        {
            get { return name; }
        }

        public bool AllowsGuests
        {
            get { return allowsGuests; }
        }

        public string SiteUrl
        {
            get { return siteUrl; }
        }

        public Type AccountSettingsType
        {
            get { return accountSettingsType; }
        }

		/// <summary>
		/// Opens the site URL through the shell and always returns null here.
		/// </summary>
		public virtual object GetTokenMethod() {
			System.Diagnostics.Process.Start(this.siteUrl);
			return null;
		}

		public virtual bool Enabled() {
			return true;
		}

		public virtual string UploadImage(System.Drawing.Image toUpload, Profile UserToken, UploadProgressEventHandler callback) {
			return "";
		}

        public virtual UploadedImage ParseResponse(string response)
        {
            return new UploadedImage();
        }

        /// <summary>
        /// Walks base types only, never target itself, comparing simple names ordinally. FTP with
        /// "UploadMethod" is true on the first step. Stops after 26 levels.
        /// </summary>
        public static bool InheritsFromType(Type target, string baseTypeName)
        {
            var currentType = target;
            for (int i = 0; i < 26; i++) //arbitrary upper bound on recursion (greater than my inheritance heirarchy)
            {
                currentType = currentType.BaseType;
                if (currentType == null)
                    return false;
                if (currentType.Name == baseTypeName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Creates new instances on each read and keeps, in listed order, only those whose
        /// Enabled() is true. Profile takes index 0 as its default method.
        /// </summary>
        public static UploadMethodList AvailableMethods
        {
            get
            {
                UploadMethodList list = new UploadMethodList();

                // Add all methods supported now
                list.Add(new UploadSites.DummySite());
                list.Add(new UploadSites.FTP());
                list.Add(new UploadSites.ImageShack());
                list.Add(new UploadSites.Photobucket());
                list.Add(new UploadSites.SMTP());
                list.Add(new UploadSites.TinyPic());

                UploadMethodList filteredList = new UploadMethodList();
                for(int i=0; i<list.Count; i++)
                    if (list[i].Enabled())
                        filteredList.Add(list[i]);
                return filteredList;
            }
        }
	}
}
