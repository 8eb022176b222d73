// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game442.Slot.Progressive.JackpotDestinyProgressiveLockerComponent is used here but not held by this program.
// The segmentation total-bet progressive locker its machine configures (locker settings, unlock on touch), as machines 489 and 491 derive theirs.

namespace BRITEVEX.Machines.Games.Game442.Slot.Progressive
{
    public partial class JackpotDestinyProgressiveLockerComponent : global::BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock.SegmentationTotalBetProgressiveLockerComponent
    {
        public JackpotDestinyProgressiveLockerComponent(global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.IBetRange betRange, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.BetCalculator betCalculator,
            global::BRITEVEX.Machines.Slots.Components.Segmentation.ITotalBetSegmentation totalBetSegmentation, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet compositeTotalBet)
            : base(betRange, betCalculator, totalBetSegmentation, compositeTotalBet)
        {
        }
    }
}
