// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Winning.WinningExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Winning
{
    public static partial class WinningExtensions
    {
        public static void StartAnimation(this global::BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.Popups.MolezillaCoinGrabWinPopup self, global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts.IShowPopupEventInfo arg0) { }
    }
}
