// Stand-in for the in-app API's message content kinds (BRITEVEX.InApp.API.Model.MessageContentType): what a message
// shows (084's news feed builds a different item for each).
namespace BRITEVEX.InApp.API.Model
{
    public enum MessageContentType
    {
        Image,
        RemoteImage,
        Video,
        Bundle,
    }
}
