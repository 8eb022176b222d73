// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.WinBingoTicketFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public partial class WinBingoTicketFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        // The builder finds its sets by id; 452 and 490 hold their end of spin until the "WinBingoTicket" set is done.
        public override string Id => "WinBingoTicket";
        public WinBingoTicketFeatureSet() { }
        public WinBingoTicketFeatureSet(string arg0, dynamic jackpotIds) { }
    }
}
