// Stand-in for the host editor's API: facts about the application, such as the user's data folder.
namespace PaintDotNet.AppModel
{
    public interface IAppInfoService
    {
        string UserDataDirectory { get; }
    }
}
