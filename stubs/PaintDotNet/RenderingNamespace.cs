// Stand-in for the host editor's API: the PaintDotNet.Rendering namespace, which some plug-ins
// import without using any of its types (a namespace exists only with a type in it).
namespace PaintDotNet.Rendering
{
    internal static class RenderingNamespace
    {
    }
}
