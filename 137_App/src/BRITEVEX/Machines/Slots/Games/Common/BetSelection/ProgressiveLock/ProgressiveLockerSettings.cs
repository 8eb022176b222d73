// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock.ProgressiveLockerSettings is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock
{
    public partial class ProgressiveLockerSettings
    {
        public virtual string FeatureHolderId { get; set; } = CommonConstants.FeatureHolderId;
        public virtual string LockProgressResourcePath { get; set; } = CommonConstants.LockProgressBarPath;
    }
}
