// Stand-in for the framework's popup answers (BRITEVEX.Common.GenericPopupResult): how the player closed a popup.
namespace BRITEVEX.Common
{
    public enum GenericPopupResult
    {
        Close,
        Ok,
        Cancel,
        MachineUnlocked
    }
}
