using System;
using System.Reflection;

namespace SpecularEffect {
    public class PluginSupportInfo : PaintDotNet.IPluginSupportInfo {
        public string Author {
            get {
                return "Jalratra";
            }
        }

        public string Copyright {
            get {
                // Index [0] needs the attribute to be on the assembly; without it the array is
                // empty and the getter throws.
                return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName {
            get {
                return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public Version Version {
            get {
                return this.GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri {
            get {
                return new Uri("http://www.getpaint.net/redirect/plugins.html");
            }
        }
    }
}
