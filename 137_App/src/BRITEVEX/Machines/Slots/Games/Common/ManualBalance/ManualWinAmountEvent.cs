// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ManualBalance.ManualWinAmountEvent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ManualBalance
{
    public partial class ManualWinAmountEvent : global::Core.Controllers.Infra.Events.IEvent
    {
        public ManualWinAmountEvent() { }
        public ManualWinAmountEvent(dynamic totalWin) { }
        public virtual double WinAmount { get; set; }
    }
}
