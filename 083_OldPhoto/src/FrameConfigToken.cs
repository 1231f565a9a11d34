/*
 * Holds the border width, hue base and grain intensity that EffectPlugin reads; Clone copies all
 * three fields into a new token.
 */
using PaintDotNet.Data;
using PaintDotNet.Effects;

namespace OldPhoto
{
  internal class FrameConfigToken : EffectConfigToken
  {
    public int Border;
    public int Colour;
    public int Intensity;

    public FrameConfigToken() : base()
    {
      Border = 0;
      Colour = 8;
      Intensity = 64;
    }

    public FrameConfigToken(FrameConfigToken copyMe)
    {
      Border = copyMe.Border;
      Colour = copyMe.Colour;
      Intensity = copyMe.Intensity;
    }

    public override object Clone() => new FrameConfigToken(this);
  }
}
