using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace ImageShackUpload
{
    public class UploadTo : PaintDotNet.Effects.Effect
    {
        /// <summary>
        /// Listed under Tools as "Upload to...". Configurable makes Paint.NET show the dialog from
        /// CreateConfigDialog.
        /// </summary>
        public UploadTo()
            : base("Upload to...", ImageShackUpload.Properties.Resources.arrow_right, "Tools", PaintDotNet.Effects.EffectFlags.Configurable)
        {
        }

        public override PaintDotNet.Effects.EffectConfigDialog CreateConfigDialog()
        {
			UploadToConfigForm form = new UploadToConfigForm();
            return form;
        }

        /// <summary>
        /// Draws nothing into the destination; the effect only supplies its dialog.
        /// </summary>
        public override void Render(PaintDotNet.Effects.EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
        }
    }
}
