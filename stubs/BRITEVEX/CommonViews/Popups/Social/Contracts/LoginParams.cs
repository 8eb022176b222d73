// Stand-in for the framework's binding parameters (BRITEVEX.CommonViews.Popups.Social.Contracts.LoginParams): the
// controller the network's login runs under, the source the login is reported with, and the login view.
using BRITEVEX.CommonViews.Popups.Social;

namespace BRITEVEX.CommonViews.Popups.Social.Contracts
{
    public class LoginParams
    {
        public LoginParams(BoundLoginController parent, string loginSource, IConnectToLoginModeAware connectToLoginModeAware)
        {
            Parent = parent;
            LoginSource = loginSource;
            ConnectToLoginModeAware = connectToLoginModeAware;
        }

        public BoundLoginController Parent { get; }

        public string LoginSource { get; }

        public IConnectToLoginModeAware ConnectToLoginModeAware { get; }
    }
}
