/*
 * Enumerates the ways a win popup is shown. Modal is zero and is therefore the default.
 */
namespace BRITEVEX.ClansTournaments.WinPopupShared.Popup.Presenter
{
    public enum WinPopupShowingType
    {
        Modal = 0,
        OnTop = 1
    }
}
