// Stand-in for the host editor's API: a plug-in's entry point for its file types.
namespace PaintDotNet
{
    public interface IFileTypeFactory
    {
        FileType[] GetFileTypeInstances();
    }
}
