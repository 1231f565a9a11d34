namespace LanviVio.Norvitra.Effects
{
    /// <summary>
    /// What a warp samples when its displaced point falls outside the image.
    /// </summary>
    public enum WarpEdgeBehaviour
    {
        Clamp,
        Reflect,
        Wrap,
        Transparent,
        Original,
        Primary,
        Secondary
    }
}
