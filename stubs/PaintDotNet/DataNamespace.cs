// Stand-in for the host editor's API: the PaintDotNet.Data namespace, which plug-ins import
// (`using PaintDotNet.Data;`) without using any of its types; an internal type makes it exist.
namespace PaintDotNet.Data
{
    internal static class DataNamespace
    {
    }
}
