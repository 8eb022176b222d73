// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ManualBalance.ManualWinAmountEvent is used here but not held by this program.
// The slot event that sets the total win shown.

namespace BRITEVEX.Machines.Slots.Games.Common.ManualBalance
{
    public class ManualWinAmountEvent : global::Core.Controllers.Infra.Events.IEvent
    {
        /// <summary>An event without an amount (502 sends one at a round's start): a total win of 0.</summary>
        public ManualWinAmountEvent()
        {
        }

        public ManualWinAmountEvent(double totalWin)
        {
            WinAmount = totalWin;
        }

        public double WinAmount { get; set; }
    }
}
