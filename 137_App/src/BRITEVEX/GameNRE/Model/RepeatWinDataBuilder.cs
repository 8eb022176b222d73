// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.RepeatWinDataBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class RepeatWinDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        public RepeatWinDataBuilder() { }
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public virtual global::System.Collections.Generic.List<double> GetRepeatWins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) => default;
        public RepeatWinDataBuilder(int featureId) { }
        /// <summary>
        /// Returns the same model dto object as a view dto through an as cast, with no copy. A
        /// model dto that does not implement IFeatureViewDto yields null rather than an exception,
        /// and so does a null model dto.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => featureModelDto as global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto;
    }
}
