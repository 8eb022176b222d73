// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound.CashSlotRespinBackgroundSoundFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound
{
    public partial class CashSlotRespinBackgroundSoundFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        // The id the cash slots' respin animations ask its sets by.
        public override string Id => "RespinBackgroundSoundFeature";
        public CashSlotRespinBackgroundSoundFeatureSet() { }
        public CashSlotRespinBackgroundSoundFeatureSet(global::System.Func<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, bool> soundChangeCondition) { }
        protected override global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase CreateFeatureDataBuilder() => default;
        protected override global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase CreateFeatureDetector() => default;
    }
}
