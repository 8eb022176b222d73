// Stand-in for the framework's social login event (BRITEVEX.SocialLogin.API.Event.SocialLoginEvent): published on
// "BRITEVEX.SocialLogin"/"SocialLoginCompleted" when the player has signed in to a network, with the mode and the user.
using BRITEVEX.Contracts.Session;
using SocialNetwork.Features;

namespace BRITEVEX.SocialLogin.API.Event
{
    public class SocialLoginEvent
    {
        public SocialLoginEvent(LoginMode loginMode, SocialNetworkUser user)
        {
            LoginMode = loginMode;
            User = user;
        }

        public LoginMode LoginMode { get; }

        public SocialNetworkUser User { get; }
    }
}
