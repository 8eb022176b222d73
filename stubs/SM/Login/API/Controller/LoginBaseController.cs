// Stand-in for the maker's login framework (SM.Login.API.Controller.LoginBaseController): the login controller the
// container hands out (one implementation per platform). A run starts in Mode; it completes with LoggedInLoginResult
// once signed in, or with RequiresSilentLoginToUserServiceLoginResult when the player chose a network, after which the
// starter runs a new login controller that ContinueWith has handed the choice (mode, network users).
using BRITEVEX.Contracts.Session;
using BRITEVEX.Social.OneConnect.Model;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SM.Login.API.Model;
using SocialNetwork.Features;

namespace SM.Login.API.Controller
{
    public abstract class LoginBaseController : UIControllerWithResultBase<LoginResult>
    {
        protected LoginBaseController(IUIFactory uiFactory, IOverlayFactory overlayFactory) : base(uiFactory, overlayFactory)
        {
        }

        /// <summary>How this run starts (Normal unless an earlier run asked for a silent login).</summary>
        public LoginScreenMode Mode { get; set; } = LoginScreenMode.Normal;

        /// <summary>The login mode this run should resume (None when there is none).</summary>
        public LoginMode TargetLoginMode { get; set; } = LoginMode.None;

        public OneConnectUserInfo OneConnectUser { get; set; }

        public SocialNetworkUser SocialNetworkUser { get; set; }

        /// <summary>Takes over the choice an earlier run completed with.</summary>
        public void ContinueWith(RequiresSilentLoginToUserServiceLoginResult result)
        {
            Mode = result.LoginScreenMode;
            TargetLoginMode = result.LoginMode;
            OneConnectUser = result.OneConnectUserInfo;
            SocialNetworkUser = result.SocialNetworkUser;
        }
    }
}
