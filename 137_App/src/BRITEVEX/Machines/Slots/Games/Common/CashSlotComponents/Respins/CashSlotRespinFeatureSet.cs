// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins.CashSlotRespinFeatureSet is used here but not held by this program. Its id is the one its callers find it by (the builder finds its sets by id).

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins
{
    public partial class CashSlotRespinFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public override string Id => global::BRITEVEX.Machines.Slots.Games.Common.CommonConstants.RespinFeatureId;
        public CashSlotRespinFeatureSet() { }
        public CashSlotRespinFeatureSet(bool playRandomSoundIfWinNewStickyIcons) { }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase CreateFeatureActionSource() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase CreateFeatureDataBuilder() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase CreateFeatureDetector() => default;
    }
}
