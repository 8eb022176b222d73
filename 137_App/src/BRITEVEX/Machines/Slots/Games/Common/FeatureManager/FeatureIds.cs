// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FeatureManager.FeatureIds is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager
{
    public partial class FeatureIds
    {
        public static dynamic BonusGameFeature { get; set; }
    }
}
