// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound.CashSlotRespinBackgroundSoundFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound
{
    public partial class CashSlotRespinBackgroundSoundFeatureDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        /// <summary>
        /// Keeps no state.
        /// </summary>
        public CashSlotRespinBackgroundSoundFeatureDataBuilder() { }
        /// <summary>
        /// The condition passed in is not stored; SoundChangeCondition below answers on its own.
        /// </summary>
        public CashSlotRespinBackgroundSoundFeatureDataBuilder(global::System.Func<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, bool> soundChangeCondition) { }
        /// <summary>
        /// Returns the default of an interface type, which is null, for any context.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        /// <summary>
        /// Returns null, the default of string, for every response.
        /// </summary>
        protected virtual string GetSpinSoundName(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) => default;
        /// <summary>
        /// Returns false for every response.
        /// </summary>
        public virtual bool SoundChangeCondition(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) => default;
        /// <summary>
        /// Uses an as-cast, so it returns the same object when the model also implements
        /// IFeatureViewDto and null otherwise. For example, the null model from
        /// CustomCalculateModelDto yields a null view.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => featureModelDto as global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto;
    }
}
