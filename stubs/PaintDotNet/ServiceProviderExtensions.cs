// Stand-in for the host editor's API: typed service lookup.
using System;

namespace PaintDotNet
{
    public static class ServiceProviderExtensions
    {
        public static T GetService<T>(this IServiceProvider serviceProvider)
        {
            return (T)serviceProvider.GetService(typeof(T));
        }
    }
}
