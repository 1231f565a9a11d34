using System;

namespace PaintDotNet.Effects
{
  public partial class UserScript
  {
    // Star probability, intensity and saturation; the token from the ThreeAmountsConfigDialog fills them before each render.
    Int32 Amount1 = 1000;
    Int32 Amount2 = 1500;
    Int32 Amount3 = 255;

    Random rNum;
  }
}
