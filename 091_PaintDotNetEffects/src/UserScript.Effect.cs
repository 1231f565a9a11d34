using System;

namespace PaintDotNet.Effects
{
  public partial class UserScript
  {
    // The angular offset and radial scaling; the token from the TwoAmountsConfigDialog fills them before each render.
    Int32 Amount1 = 0;
    Int32 Amount2 = 100;

    public UserScript()
      : base("Polar to Rect", null, true)
    {
    }
  }
}
