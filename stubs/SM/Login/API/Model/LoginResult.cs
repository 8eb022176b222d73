// Stand-in for the maker's login framework (SM.Login.API.Model): what a login controller completes with. LoggedInLoginResult
// carries the game session of a finished sign-in; RequiresSilentLoginToUserServiceLoginResult asks the starter to run the
// login controller again in the given LoginScreenMode, carrying the network user the player signed in with (see
// LoginBaseController.ContinueWith).
using BRITEVEX.Contracts.Session;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Social.OneConnect.Model;
using SM.Login.API.Controller;
using SocialNetwork.Features;

namespace SM.Login.API.Model
{
    public abstract class LoginResult
    {
    }

    public class LoggedInLoginResult : LoginResult
    {
        public LoggedInLoginResult(GameSession session)
        {
            Session = session;
        }

        public GameSession Session { get; }
    }

    public class RequiresSilentLoginToUserServiceLoginResult : LoginResult
    {
        public RequiresSilentLoginToUserServiceLoginResult(LoginBaseController source, LoginMode loginMode, LoginScreenMode loginScreenMode)
        {
            Source = source;
            LoginMode = loginMode;
            LoginScreenMode = loginScreenMode;
        }

        /// <summary>The controller that completed with this result.</summary>
        public LoginBaseController Source { get; }

        public LoginMode LoginMode { get; }

        public LoginScreenMode LoginScreenMode { get; }

        public OneConnectUserInfo OneConnectUserInfo { get; set; }

        public SocialNetworkUser SocialNetworkUser { get; set; }
    }
}
