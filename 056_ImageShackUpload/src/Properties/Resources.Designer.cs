namespace ImageShackUpload.Properties {
    using System.Drawing;

    /// <summary>
    ///   Images of the plug-in (icon and button images), read from the embedded Resources.resx.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ImageShackUpload.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap add { get { return (Bitmap)ResourceManager.GetObject("add"); } }

        internal static Bitmap arrow_down { get { return (Bitmap)ResourceManager.GetObject("arrow_down"); } }

        internal static Bitmap arrow_right { get { return (Bitmap)ResourceManager.GetObject("arrow_right"); } }

        internal static Bitmap arrow_up { get { return (Bitmap)ResourceManager.GetObject("arrow_up"); } }

        internal static Bitmap delete { get { return (Bitmap)ResourceManager.GetObject("delete"); } }
    }
}
