// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors.MyDearPuppyRespinFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors
{
    public partial class MyDearPuppyRespinFeatureDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        /// <summary>
        /// Returns null, the default of the interface, without reading the context.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        /// <summary>
        /// The as cast returns the model itself when its runtime type also implements
        /// IFeatureViewDto; for a null model or one that does not, it gives null rather than
        /// throwing.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => featureModelDto as global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto;
    }
}
