using System;
using System.Reflection;
using PaintDotNet;

namespace DraleLia.Effects.BlurMap
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get { return "DraleLia"; }
        }

        public string Copyright
        {
            // Takes the first AssemblyCopyrightAttribute. An assembly without one makes the [0]
            // index throw IndexOutOfRangeException.
            get { return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright; }
        }

        public string DisplayName
        {
            // Reuses the effect's localized name so the two always match.
            get { return BlurMap.StaticName; }
        }

        public Version Version
        {
            get { return new Version(1, 0); }
        }

        public Uri WebsiteUri
        {
            get { return new Uri("http://paintdotnet.forumer.com/viewtopic.php?f=16&t=22521"); }
        }
    }
}
