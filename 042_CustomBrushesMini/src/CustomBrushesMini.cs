using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.Effects;
using PaintDotNet;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using CustomBrushesMini.Controls;

namespace CustomBrushesMini
{
    /// <summary>
    /// Plug-in entry point. The dialog produces the painted layer, and Render blends that layer
    /// over the source image.
    /// </summary>
    public class CustomBrushesMiniEffect : PaintDotNet.Effects.Effect
    {
        public CustomBrushesMiniEffect()
            : base("CustomBrushesMini", CustomBrushesMini.Properties.Resources.ico, "Tools", EffectFlags.Configurable)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            // Both values are stored before the dialog is created, so they are already set while
            // it is being built.
            GlobalData.PdnPrimaryColour = this.EnvironmentParameters.PrimaryColor.ToColor();
            CBInfo.PdnDataPath = this.Services.GetService<PaintDotNet.AppModel.IAppInfoService>().UserDataDirectory;

            return new CBDraw();
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            CustomBrushesConfigToken token = parameters as CustomBrushesConfigToken;

            // Until a painting exists, nothing is written to the destination for these rectangles.
            if (token.TheImage != null)
            {
                // TheImage is read at the same coordinates as the source, so it must cover every
                // rectangle passed in.
                UserBlendOp normalop = new UserBlendOps.NormalBlendOp();
                // Only the slice from startIndex to startIndex + length - 1 is rendered, because
                // Render can be called once per slice of the selection.
                for (int j = startIndex; j < (startIndex) + (length); ++j)
                {
                    Rectangle rect = rois[j];
                    for (int i = rect.Top; i < rect.Bottom; i++)
                    {
                        //Loop functions to draw the image.
                        for (int x = rect.Left; x < rect.Right; x++)
                        {
                            //This draws for each pixel using the mixing mode.
                            dstArgs.Surface[x, i] = normalop.Apply(srcArgs.Surface[x, i], token.TheImage[x, i]);
                        }
                    }
                }
            }

        }
    }

    public class IMGBrush : PBrushFormat
    {

        string[] PBrushFormat.GetExtension()
        {
            return new string[] { ".png", ".gif", ".jpg", ".jpeg", ".bmp" };
        }

        Bitmap PBrushFormat.ReadBrush(string path)
        {
            return new Bitmap(Bitmap.FromFile(path));
        }
    }

}
