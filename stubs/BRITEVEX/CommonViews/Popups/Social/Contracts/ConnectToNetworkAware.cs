// Stand-in for the framework's per-network sign-in button contracts (BRITEVEX.CommonViews.Popups.Social.Contracts): a
// login view raises the network's event when the player taps its button.
using System;
using BRITEVEX.CommonViews.Popups.Social;

namespace BRITEVEX.CommonViews.Popups.Social.Contracts
{
    public interface IConnectToMailruAware : IConnectToLoginModeAware
    {
        event Action ConnectToMailru;
    }

    public interface IConnectToOdnoklassnikiAware : IConnectToLoginModeAware
    {
        event Action ConnectToOdnoklassniki;
    }

    public interface IConnectToVkontakteAware : IConnectToLoginModeAware
    {
        event Action ConnectToVkontakte;
    }

    public interface IConnectToOneConnectAware : IConnectToLoginModeAware
    {
        event Action ConnectToOneConnect;
    }

    public interface IConnectToAppleSignInAware : IConnectToLoginModeAware
    {
        event Action ConnectToAppleSignIn;
    }
}
