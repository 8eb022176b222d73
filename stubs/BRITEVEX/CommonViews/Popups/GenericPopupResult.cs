// Stand-in for the framework's popup answers (BRITEVEX.CommonViews.Popups.GenericPopupResult, where the parts look for it):
// how the player closed a popup.
namespace BRITEVEX.CommonViews.Popups
{
    public enum GenericPopupResult
    {
        Close,
        Ok,
        Cancel,
        MachineUnlocked
    }
}
