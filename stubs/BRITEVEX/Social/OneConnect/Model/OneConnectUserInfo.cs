// Stand-in for the framework's OneConnect user (BRITEVEX.Social.OneConnect.Model.OneConnectUserInfo): the OneConnect
// token the player signed in with; the game server finds the user and session from it.
namespace BRITEVEX.Social.OneConnect.Model
{
    public class OneConnectUserInfo
    {
        public OneConnectUserInfo(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }
}
