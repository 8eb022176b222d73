// Stand-in for the in-app API's message placements (BRITEVEX.InApp.API.Model.UserMessagePlacement): where the game
// shows a message from the server; the user messages repository keeps each list apart.
namespace BRITEVEX.InApp.API.Model
{
    public enum UserMessagePlacement
    {
        /// <summary>A popup shown when its trigger fires.</summary>
        InApp = 0,
        NewsFeed,
        ClanLobbyBanner,
        PaymentBanner,
    }
}
