using System;
using PaintDotNet;
using PaintDotNet.Effects;

namespace DraleLia.Effects.Jumble
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get { return "Jordan Vale"; }
        }

        public string Copyright
        {
            // Indexing [0] throws unless the assembly carries an AssemblyCopyrightAttribute.
            get { return ((System.Reflection.AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(
                typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0]).Copyright; }
        }

        public string DisplayName
        {
            get { return Jumble.StaticName; }
        }

        public Version Version
        {
            // Fixed value, not read from the assembly version.
            get { return new Version("1.4"); }
        }

        public Uri WebsiteUri
        {
            get { return new Uri("http://paintdotnet.forumer.com/viewtopic.php?f=16&t=22521"); }
        }
    }
}
