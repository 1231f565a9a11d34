using System.Collections;
using System.Windows.Forms;

namespace ImageShackUpload.UploadStages
{
    public class SiteSelection : UploadStage
    {
        ProfileCollection installedProfiles;

        public SiteSelection ()
            : base ("SiteSelection", "Select a site", false)
        {

        }

        /// <summary>
        /// Adds one link per installed profile in saved order, then shows any error that was passed
        /// in. With no error, ShowError gets empty strings.
        /// </summary>
        public override void StageLoad()
        {
            this.installedProfiles = Profile.LoadProfileArray();
            for (int i=0; i < this.installedProfiles.Count; i++)
            {
                this.AddCommandLink (this.installedProfiles[i].Name);
            }

            string error = "";
            string tooltip = "";

            if (this.SwitchArguments["error"] != null)
            {
                error = (string)this.SwitchArguments["error"];
            }

            if (this.SwitchArguments["errortooltip"] != null)
            {
                tooltip = (string)this.SwitchArguments["errortooltip"];
            }
            this.ShowError (error, tooltip);
        }

        /// <summary>
        /// The caption is the profile name, passed on under "profile". Profiles with the same name
        /// cannot be told apart here.
        /// </summary>
        public override void CommandLinkClicked(string commandLinkText)
        {
            Hashtable switchArguments = new Hashtable();
            switchArguments.Add("profile", commandLinkText);
            this.SwitchStage("Resize", switchArguments);
        }
    }
}
