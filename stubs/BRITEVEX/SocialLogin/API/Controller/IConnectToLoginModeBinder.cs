// Stand-in for the framework's login-mode binder contract (BRITEVEX.SocialLogin.API.Controller.IConnectToLoginModeBinder):
// each network's binder hooks its button on a login screen (the screen's aware view in LoginParams) to its login flow.
using BRITEVEX.CommonViews.Popups.Social.Contracts;

namespace BRITEVEX.SocialLogin.API.Controller
{
    public interface IConnectToLoginModeBinder
    {
        void Bind(LoginParams loginParams);
    }
}
