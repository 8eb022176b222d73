// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.Civil3ProgressiveBarFeatureActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Common
{
    public partial class Civil3ProgressiveBarFeatureActionBuilder
    {
        public Civil3ProgressiveBarFeatureActionBuilder() { }
    }
}
