// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation.CashSlotAnticipationFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation
{
    public partial class CashSlotAnticipationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        // The id the anticipation components ask its sets by.
        public override string Id => CommonConstants.AnticipationFeatureId;
        public CashSlotAnticipationFeatureSet() { }
        public CashSlotAnticipationFeatureSet(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.AnticipationBaseTypeConfig> anticipationConfigs, global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> anticipationGameFieldsGeometryList) { }
    }
}
