namespace TilesR.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TilesR.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static string TilesR_Name {
            get {
                return ResourceManager.GetString("TilesR_Name", resourceCulture);
            }
        }
        
        internal static string TilesR_Amount1_Name {
            get {
                return ResourceManager.GetString("TilesR_Amount1_Name", resourceCulture);
            }
        }
        
        internal static string TilesR_Amount2_Name {
            get {
                return ResourceManager.GetString("TilesR_Amount2_Name", resourceCulture);
            }
        }
        
        internal static string TilesR_Amount3_Name {
            get {
                return ResourceManager.GetString("TilesR_Amount3_Name", resourceCulture);
            }
        }
    }
}
