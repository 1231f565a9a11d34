/*
 * Stage that offers fixed sizes as command links. On a click it passes width and height through
 * the switch arguments to the "Uploading" stage.
 */
using ImageShackUpload.UploadSites;
using System.Collections;


namespace ImageShackUpload.UploadStages
{
    public class Resize : UploadStage
    {
        public Resize()
            : base("Resize", "Choose a size", false)
        {

        }

        ProfileCollection installedProfiles;

        public override void StageLoad()
        {
            installedProfiles = Profile.LoadProfileArray();
            AddCommandLink("Original size");
            AddCommandLink("800x600");
            AddCommandLink("500x150");
            AddCommandLink("160x130");
            AddCommandLink("500x300");
            AddCommandLink("100x100");
        }

        public override void CommandLinkClicked(string commandLinkText)
        {
            // temp is the same Hashtable as SwitchArguments, not a copy, so the added keys land in
            // the arguments passed on. Hashtable.Add throws if width or height is already present.
            Hashtable temp = SwitchArguments;

            // "Original size" and any text not matched below keep both values at -1, so that link
            // passes width -1 and height -1.
            int width = -1;
            int height = -1;

            switch (commandLinkText)
            {
                case "800x600":
                    width = 800;
                    height = 600;
                    break;
                case "500x150":
                    width = 500;
                    height = 150;
                    break;
                case "160x130":
                    width = 160;
                    height = 130;
                    break;
                case "500x300":
                    width = 500;
                    height = 300;
                    break;
                case "100x100":
                    width = 100;
                    height = 100;
                    break;
                default:
                    break;

            }
            temp.Add("width",width);
            temp.Add("height",height);

            SwitchStage("Uploading",temp);
        }
    }
}
