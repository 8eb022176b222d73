// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetRanges.StubBetRangeComponent (where machine 488 names it; its other callers import the namespace) is used here but not held by this program.
// The bet range of a machine without bet ranges (265 and 519 append it as their IBetRange, the data-driven set has it, and the
// machines with bet ranges replace it, keeping its alias): one range, 0, from no bet up.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.BetRanges
{
    public partial class StubBetRangeComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, IBetRange
    {
        public int CurrentBetRangeId => 0;

        public IReadOnlyList<double> BetRangeInfos { get; } = new double[0];

        public bool Update() => false;

        public int GetRangeIdByTotalBet(double totalBet) => 0;

        public double GetMinTotalBetByRangeId(int betRangeId) => 0;

        public double MinBetRange => 0;

        public void UpdateMinTotalBetCollection()
        {
        }
    }
}
