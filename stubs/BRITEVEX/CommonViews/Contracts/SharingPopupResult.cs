// Stand-in written from the program's callers: BRITEVEX.CommonViews.Contracts.SharingPopupResult is used here but not held by this program.

namespace BRITEVEX.CommonViews.Contracts
{
    public enum SharingPopupResult
    {
        BackToGame,
        BackToGameClicked,
        Cancel,
        Close,
        ClosedDefaultly,
        ConfirmedSharing,
        Default,
        DoNotShare,
        FacebookAndSocial,
        NoShare,
        NoSocial,
        None,
        Ok,
        OkClicked,
        Share,
        ShareToSocialNetworks,
        SharingValueChanged,
        Yes
    }
}
