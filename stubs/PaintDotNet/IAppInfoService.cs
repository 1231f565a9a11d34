// Stand-in for the host editor's API: what the editor tells about itself (the host provides it
// through Effect.Services).
namespace PaintDotNet.AppModel
{
    public interface IAppInfoService
    {
        string UserDataDirectory { get; }
    }
}
