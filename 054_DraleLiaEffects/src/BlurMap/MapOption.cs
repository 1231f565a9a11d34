/*
 * Enumerates the color channels, channel averages and HSV components a map value can come from.
 */
namespace DraleLia.Effects.BlurMap
{
    using System;

    [Serializable]
    public enum MapOption
    {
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
