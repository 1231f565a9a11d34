// Stand-in for the host editor's API: the services the host offers its plug-ins' dialogs. The
// user's data folder is "App Files" in the user's documents folder.
using System;
using System.IO;
using PaintDotNet.AppModel;

namespace PaintDotNet
{
    internal sealed class HostServices : IServiceProvider, IAppInfoService
    {
        public string UserDataDirectory
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "App Files"); }
        }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }
    }
}
