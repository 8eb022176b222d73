// Stand-in for the in-app API's message content kinds (BRITEVEX.InApp.API.Model.MessageContentType): what a message
// shows (084's news feed builds a different item for each).
namespace BRITEVEX.InApp.API.Model
{
    public enum MessageContentType
    {
        Image,

        /// <summary>The name the news feed's first-message wait gives Image: a message shown from its remote image
        /// (084's image items are shown once their url is stored).</summary>
        RemoteImage = Image,
        Video = 2,
        Bundle = 3,
    }
}
