/*
 * Immutable per-position win entry for the coin-grab view: the amount paid, whether a jackpot
 * popup is shown, and its index, which the builders set to -1 when there is no popup.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature
{
    public class ScatterBucksWinInfos
    {
        public readonly double WinAmount;
        public readonly bool NeedShowPopup;
        public readonly int PopupIndex;

        public ScatterBucksWinInfos(double winAmount, bool needShowPopup, int popupIndex)
        {
            WinAmount = winAmount;
            NeedShowPopup = needShowPopup;
            PopupIndex = popupIndex;
        }
    }
}
