// Stand-in for the host editor's API: the PaintDotNet.Data namespace, which plug-ins name in a
// using directive (the document data types live here in the editor; none is called yet).
namespace PaintDotNet.Data
{
    internal static class NamespaceMarker
    {
    }
}
