/*
 * Builds an aged-photo look by chaining stock effects onto the destination surface.
 * OnSetRenderInfo configures each child effect from the user's token, tones dstArgs with sepia and
 * hue, and renders a blurred copy into a scratch surface. Render then adds grain per rectangle,
 * overlays the blurred copy inside a half-border margin, and makes pixels outside that margin
 * transparent. It then swaps pixels within the full border width for a frosted copy. The child
 * effects and scratch surfaces are fields shared by both methods, so OnSetRenderInfo must run
 * before Render.
 */
using System.Drawing;
using System.Drawing.Imaging;

using PaintDotNet;
using PaintDotNet.Effects;
using Rectangle = System.Drawing.Rectangle;

namespace OldPhoto
{
  public class EffectPlugin : PaintDotNet.Effects.Effect
  {
    /// <summary>
    /// Overlay blend with opacity 85; Apply receives the blurred pixel first and the current toned
    /// pixel second.
    /// </summary>
    UserBlendOp combine;
    SepiaEffect sepiaEffect;
    UnfocusEffect unfocusEffect;
    AddNoiseEffect noiseEffect;
    HueAndSaturationAdjustment hslEffect;
    FrostedGlassEffect frostedEffect;

    RenderArgs unfocusRender;
    RenderArgs frostedRender;

    public static string StaticName => "Olden";

    public static Bitmap StaticIcon => new(16, 16);

    public static string StaticSubMenuName => SubmenuNames.Photo;

    public EffectPlugin()
      : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable | EffectFlags.SingleThreaded)
    {
    }

    public override EffectConfigDialog CreateConfigDialog() => new SelectFrame();

	protected override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
    {
      FrameConfigToken token = (FrameConfigToken)parameters;

      combine = new UserBlendOps.OverlayBlendOp().CreateWithOpacity(85);

      sepiaEffect = new SepiaEffect();
      // Sepia gets a null token and writes srcArgs into dstArgs; the hue step below uses dstArgs
      // as both source and target, so it works on the sepia result.
      sepiaEffect.SetRenderInfo(null, dstArgs, srcArgs);

      hslEffect = new HueAndSaturationAdjustment();
      PropertyBasedEffectConfigToken token2 = new(hslEffect.CreatePropertyCollection());
      // The hue is offset by 2 from the token, so the default Colour of 8 gives a hue of 10.
      token2.SetPropertyValue(HueAndSaturationAdjustment.PropertyNames.Hue, 2 + token.Colour);
      hslEffect.SetRenderInfo(token2, dstArgs, dstArgs);

      unfocusEffect = new UnfocusEffect();
      PropertyBasedEffectConfigToken token3 = new(unfocusEffect.CreatePropertyCollection());
      token3.SetPropertyValue(UnfocusEffect.PropertyNames.Radius, 3);
      // The blur reads dstArgs, so it sees toned pixels only because it renders after sepia and
      // hue below.
      unfocusRender = new RenderArgs(new Surface(dstArgs.Size));
      unfocusEffect.SetRenderInfo(token3, unfocusRender, dstArgs);

      noiseEffect = new AddNoiseEffect();
      PropertyBasedEffectConfigToken token4 = new(noiseEffect.CreatePropertyCollection());
      // Zero saturation gives grey grain; intensity comes straight from the token, 64 by default.
      token4.SetPropertyValue(AddNoiseEffect.PropertyNames.ColorSaturation, 0);
      token4.SetPropertyValue(AddNoiseEffect.PropertyNames.Intensity, token.Intensity);
      noiseEffect.SetRenderInfo(token4, dstArgs, dstArgs);

      frostedEffect = new FrostedGlassEffect();
      PropertyBasedEffectConfigToken token5 = new(frostedEffect.CreatePropertyCollection());
      token5.SetPropertyValue(FrostedGlassEffect.PropertyNames.MaximumAmount, 60d);
      frostedRender = new RenderArgs(new Surface(dstArgs.Size));
      frostedEffect.SetRenderInfo(token5, frostedRender, dstArgs);

      // Sepia, hue and the blurred copy are made for the whole image first: the blur and the
      // frosting read neighbours beyond each rectangle, which must be toned and not yet blended
      // (else seams show).
      Rectangle[] whole = { dstArgs.Bounds };
      sepiaEffect.Render(whole, 0, 1);
      hslEffect.Render(whole, 0, 1);
      unfocusEffect.Render(whole, 0, 1);
    }

	public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
	{
      FrameConfigToken token = (FrameConfigToken)parameters;

      // Order matters: sepia and hue (run in OnSetRenderInfo, with the blur) wrote dstArgs, then
      // grain reads what they left there.
      noiseEffect.Render(rois, startIndex, length);

      int lim = startIndex + length;
      for (int roiIndex = startIndex; roiIndex < lim; ++roiIndex)
      {
        Rectangle roi = rois[roiIndex];
        int roiLim = roi.Bottom;
        for (int y = roi.Top; y < roiLim; ++y)
        {
          int rowLim = roi.Right;
          for (int x = roi.Left; x < rowLim; ++x)
          {
            // Border / 2 uses integer division: with Border 20 and width 400, x below 10 or above
            // 390 becomes transparent, and the rest gets the overlay. With Border 0 no pixel meets
            // the test.
            if (x < token.Border / 2 || x > dstArgs.Width - token.Border / 2 ||
              y < token.Border / 2 || y > dstArgs.Height - token.Border / 2)
            {
              dstArgs.Surface[x, y] = ColorBgra.Transparent;
            }
            else
            {
              dstArgs.Surface[x, y] = combine.Apply(unfocusRender.Surface[x, y], dstArgs.Surface[x, y]);
            }
          }
        }
      }

      // Frosting reads dstArgs as the loop above left it, including the transparent margin, and
      // writes into frostedRender for these rectangles only.
      frostedEffect.Render(rois, startIndex, length);

      for (int roiIndex = startIndex; roiIndex < lim; ++roiIndex)
      {
        Rectangle roi = rois[roiIndex];
        int roiLim = roi.Bottom;
        for (int y = roi.Top; y < roiLim; ++y)
        {
          int rowLim = roi.Right;
          for (int x = roi.Left; x < rowLim; ++x)
          {
            // With Border 20 and width 400, x below 20 or above 380 takes the frosted pixel,
            // covering the transparent margin and the band up to the full border.
            if (x < token.Border || x > dstArgs.Width - token.Border ||
              y < token.Border || y > dstArgs.Height - token.Border)
            {
              dstArgs.Surface[x, y] = frostedRender.Surface[x, y];
            }
          }
        }
      }
    }
  }
}
