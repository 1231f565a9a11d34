// Stand-in for the host editor's API: the namespaces PaintDotNet.Rendering and PaintDotNet.Data
// exist in the host, and some plug-ins import them without using anything from them (030). These
// empty markers make the namespaces exist until a host type that is called lands in each.
namespace PaintDotNet.Rendering
{
    internal static class NamespaceMarker
    {
    }
}

namespace PaintDotNet.Data
{
    internal static class NamespaceMarker
    {
    }
}
