// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets.SoundAnticipationFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets
{
    public partial class SoundAnticipationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public SoundAnticipationFeatureSet() { }
        public SoundAnticipationFeatureSet(global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.AnticipationBaseTypeConfig arg0, global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> arg1) { }
    }
}
