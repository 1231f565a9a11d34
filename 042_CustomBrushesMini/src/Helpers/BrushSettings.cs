using System.Drawing;

namespace CustomBrushesMini.Helpers
{
    /// <summary>
    /// Defaults are the Colour mode, size 80 and speed 50, which gives a left-button spacing of 50.
    /// </summary>
    public class BrushSettings
    {
        public int BrushSize;
        /// <summary>
        /// Spacing is 100 minus this value, so higher values place stamps closer together.
        /// </summary>
        public int BrushSpeed;
        public string BrushType;
        public Color BrushColour;

        public BrushSettings()
        {
            this.BrushType = "Colour";
            this.BrushSize = 80;
            this.BrushSpeed = 50;
            this.BrushColour = Color.Black;
        }

        public BrushSettings(string brushType, int brushSize, int brushSpeed, Color brushColour)
        {
            this.BrushType = brushType;
            this.BrushSize = brushSize;
            this.BrushSpeed = brushSpeed;
            this.BrushColour = brushColour;
        }
    }
}
