// Stand-in for the host editor's API: the PaintDotNet.Rendering namespace, which plug-ins import.
namespace PaintDotNet.Rendering
{
    internal static class RenderingNamespace
    {
    }
}
