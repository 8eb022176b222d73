/*
 * Carries the amount shown in the coin-grab win popup; the feature action source rounds it before
 * constructing this object.
 */
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.Popups
{
    public class WitchinWinsCoinGrabWinPopupEventInfo : IShowPopupEventInfo
    {
        public readonly double TotalWin;
        
        public WitchinWinsCoinGrabWinPopupEventInfo(double totalWin)
        {
            TotalWin = totalWin;
        }
    }
}
