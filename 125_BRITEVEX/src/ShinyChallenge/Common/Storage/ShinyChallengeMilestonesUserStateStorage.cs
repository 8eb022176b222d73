/*
 * Shared holder for the milestone user state, assets manifest and an acquired-points count. The
 * mutator sets the first two, and MilestonesUserState may be null.
 */
using BRITEVEX.ShinyChallenge.Common.Model;

namespace BRITEVEX.ShinyChallenge.Common.Storage
{
    internal class ShinyChallengeMilestonesUserStateStorage : IShinyChallengeMilestonesUserStateStorage, IShinyChallengeMilestonesUserStateStorageMutable
    {
        public ShinyChallengeMilestonesUserStateModel MilestonesUserState { get; set; }
        public MilestoneAssetsManifestModel AssetsManifest { get; set; }
        public int PointsAcquired { get; set; }
    }
}
