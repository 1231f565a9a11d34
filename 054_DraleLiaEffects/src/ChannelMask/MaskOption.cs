/*
 * Picks which mask channel or HSV component feeds an output channel; None keeps the original
 * value.
 */
namespace DraleLia.Effects.ChannelMask
{
    using System;

    [Serializable]
    public enum MaskOption
    {
        None,
        Red,
        Green,
        Blue,
        Alpha,
        RGB,
        ARGB,
        Hue,
        Saturation,
        Value
    }
}
