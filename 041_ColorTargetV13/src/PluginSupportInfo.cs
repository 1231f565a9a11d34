using PaintDotNet;

namespace ColorTargetV13
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "albetro";
            }
        }

        public string Copyright
        {
            get
            {
                return ((System.Reflection.AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                // The display name shown here comes from the assembly's product attribute, not
                // from the DisplayName given on the effect class attribute.
                return ((System.Reflection.AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public System.Version Version
        {
            get
            {
                return this.GetType().Assembly.GetName().Version;
            }
        }

        public System.Uri WebsiteUri
        {
            get
            {
                return new System.Uri("http://www.getpaint.net/redirect/plugins.html");
            }
        }
    }
}
