// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.Progressibe.NudgingWildFeatureDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.Progressibe
{
    public partial class NudgingWildFeatureDto
    {
        public virtual bool SlotHasAnyExpandingIcons { get; set; }
    }
}
