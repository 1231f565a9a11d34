/*
 * Declares the effect's blend modes and color channels; channel values start at 1 and run Red,
 * Blue, Green, Alpha.
 */
using System.Drawing.Drawing2D;
using PaintDotNet;
using PaintDotNet.Effects;

namespace MilaTix
{
    public enum IntensityEffectMode
    {
        Normal = 0,
        Addition,
        Subtraction,
        Multiplication,
        Division,
        Sin,
        Cos,
        SinCos,
        Lerp
    }

    public enum ColorChannel:byte
    {
        Red = 1,
        Blue,
        Green,
        Alpha
    }
}
