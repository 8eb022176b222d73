// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.JackpotWinAnticipationDataBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class JackpotWinAnticipationDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        public JackpotWinAnticipationDataBuilder() { }
        /// <summary>
        /// Protected and virtual, as are HidePreviousAnimByCondition and
        /// IsFeatureTypeDelayedJackpot, so a machine's subclass can change which triggers count as
        /// won jackpots without touching the rest of the builder.
        /// </summary>
        protected virtual global::System.Collections.Generic.List<int> GetWonJackpots(global::BRITEVEX.GameNRE.Model.NreFeaturesTrigger[] featureTrigger) => default;
        protected virtual void HidePreviousAnimByCondition(global::System.Collections.Generic.List<global::BRITEVEX.GameNRE.Model.JackpotWinAnticipationInfo> anticipationAnimations, int jackpotId) { }
        protected virtual bool IsFeatureTypeDelayedJackpot(string featureType) => default;
        /// <summary>
        /// maxJackpotRestoringItems, minorJackpotId, grandJackpotId and delayFeatureType mirror the
        /// like-named properties of JackpotWinAnticipationFeatureSet. The longer overload below
        /// adds two more arguments after the same four.
        /// </summary>
        public JackpotWinAnticipationDataBuilder(int maxJackpotRestoringItems, int minorJackpotId, int grandJackpotId, global::BRITEVEX.GameNRE.Model.FeaturesType delayFeatureType) { }
        public JackpotWinAnticipationDataBuilder(int maxJackpotRestoringItems, int minorJackpotId, int grandJackpotId, global::BRITEVEX.GameNRE.Model.FeaturesType delayFeatureType, dynamic arg4, bool arg5) { }
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        /// <summary>
        /// Passes the model DTO through as the view DTO with an as-cast. If the model object also
        /// implements IFeatureViewDto, the same instance is returned; otherwise the result is null
        /// and no exception is thrown.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => featureModelDto as global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto;
    }
}
