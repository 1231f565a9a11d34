// Stand-in for the host editor's API: the support information a plug-in may show about itself.
using System;

namespace PaintDotNet
{
    public interface IPluginSupportInfo
    {
        string Author { get; }
        string Copyright { get; }
        string DisplayName { get; }
        Version Version { get; }
        Uri WebsiteUri { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class PluginSupportInfoAttribute : Attribute, IPluginSupportInfo
    {
        private readonly IPluginSupportInfo info;

        public PluginSupportInfoAttribute(Type pluginSupportInfoProvider)
        {
            info = (IPluginSupportInfo)Activator.CreateInstance(pluginSupportInfoProvider);
        }

        public string DisplayName { get; set; }
        public string Author { get { return info.Author; } }
        public string Copyright { get { return info.Copyright; } }
        public Version Version { get { return info.Version; } }
        public Uri WebsiteUri { get { return info.WebsiteUri; } }
    }
}
