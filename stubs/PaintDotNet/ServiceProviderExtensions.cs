// Stand-in for the host editor's API: typed lookup of a host service.
using System;

namespace PaintDotNet
{
    public static class ServiceProviderExtensions
    {
        public static T GetService<T>(this IServiceProvider services)
        {
            return (T)services.GetService(typeof(T));
        }
    }
}
