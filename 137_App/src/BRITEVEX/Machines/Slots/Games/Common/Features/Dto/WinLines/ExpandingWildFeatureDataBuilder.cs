// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.ExpandingWildFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines
{
    public partial class ExpandingWildFeatureDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        public ExpandingWildFeatureDataBuilder() { }
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public ExpandingWildFeatureDataBuilder(int expandingWildIconId, int expandedWildIconId) { }
        /// <summary>
        /// The view is the model object itself whenever the model implements IFeatureViewDto. For
        /// example, a WinLineDto or an ExpandingWildModelDto comes back unchanged. A model that
        /// doesn't implement it, or a null model, yields null through the as cast.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => featureModelDto as global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto;
    }
}
