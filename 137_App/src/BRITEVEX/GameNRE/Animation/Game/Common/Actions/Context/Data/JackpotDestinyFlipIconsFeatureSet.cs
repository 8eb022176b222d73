// Stand-in written from the program's callers: BRITEVEX.GameNRE.Animation.Game.Common.Actions.Context.Data.JackpotDestinyFlipIconsFeatureSet is used here but not held by this program.

namespace BRITEVEX.GameNRE.Animation.Game.Common.Actions.Context.Data
{
    public partial class JackpotDestinyFlipIconsFeatureSet
    {
        public JackpotDestinyFlipIconsFeatureSet() { }
        public JackpotDestinyFlipIconsFeatureSet(dynamic flipIconIds) { }
    }
}
