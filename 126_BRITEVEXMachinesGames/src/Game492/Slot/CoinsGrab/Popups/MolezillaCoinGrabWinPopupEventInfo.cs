/*
 * Holds the rounded total win and the respin count that the coins-grab end popup step passes to
 * the popup command builder.
 */
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.Popups
{
    public class MolezillaCoinGrabWinPopupEventInfo : IShowPopupEventInfo
    {
        public readonly double TotalWin;
        public readonly int TotalRespins;
        
        public MolezillaCoinGrabWinPopupEventInfo(double totalWin, int totalRespins)
        {
            TotalWin = totalWin;
            TotalRespins = totalRespins;
        }
    }
}
