using PaintDotNet;
using System;
using System.Reflection;

namespace AddRemoveWatermarkEffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "Sam Carter";
            }
        }

        public string Copyright
        {
            get
            {
                return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public Version Version
        {
            get
            {
                return this.GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                // A fixed address, not one read from assembly attributes.
                return new Uri("http://www.getpaint.net/redirect/plugins.html");
            }
        }
    }
}
