namespace CustomBrushesMini
{
    public static class ModeDirectory
    {
        /// <summary>
        /// Returns new instances on every call. Index 0 is the toolbar's default mode.
        /// </summary>
        public static BrushMode[] GetBrushModes()
        {
            return new BrushMode[] { new ColourMode(), new MaskMode() };
        }
    }
}
