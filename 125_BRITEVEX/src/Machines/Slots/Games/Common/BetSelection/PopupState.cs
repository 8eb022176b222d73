/*
 * A popup is either Closed (0, the default) or Shown.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.BetSelection
{
    public enum PopupState
    {
        Closed,
        Shown
    }
}
