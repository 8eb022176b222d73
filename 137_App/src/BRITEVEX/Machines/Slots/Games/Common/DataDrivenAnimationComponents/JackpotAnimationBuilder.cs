// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.JackpotAnimationBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    public partial class JackpotAnimationBuilder
    {
        public virtual dynamic BuildUpdateBetAnimation(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto) => default;
    }
}
