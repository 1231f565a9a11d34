using System.Drawing;

namespace CustomBrushesMini
{
    public static class GlobalData
    {
        /// <summary>
        /// This is static, so one value is shared by every caller in the process.
        /// </summary>
        public static Color PdnPrimaryColour;
    }
}
