using System;

namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // Scratch differences between a pixel and the primary colour, per channel; one set per
        // render thread, so threads do not overwrite each other's values mid-pixel.
        [ThreadStatic] static int dr, dg, db;
    }
}
