// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets.SoundAnticipationFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets
{
    public partial class SoundAnticipationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        // The id the anticipation components ask its sets by (the builder finds each set by its id; a null one threw).
        public override string Id => CommonConstants.AnticipationFeatureId;
        public SoundAnticipationFeatureSet() { }
        public SoundAnticipationFeatureSet(global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.AnticipationBaseTypeConfig arg0, global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> arg1) { }
    }
}
