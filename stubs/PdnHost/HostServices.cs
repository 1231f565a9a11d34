// Stand-in for the host editor: the services it hands each effect (Effect.Services).
using System;
using PaintDotNet;
using PaintDotNet.AppModel;

namespace PdnHost
{
    public sealed class HostServices : IServiceProvider, IAppInfoService
    {
        public string UserDataDirectory { get { return PdnInfo.UserDataPath; } }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }
    }
}
