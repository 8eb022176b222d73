/*
 * Read-only access to stored milestone state: the user-state model, the milestone assets manifest,
 * and an integer count of points acquired.
 */
using JetBrains.Annotations;
using BRITEVEX.ShinyChallenge.Common.Model;

namespace BRITEVEX.ShinyChallenge.Common.Storage
{
    [UsedImplicitly]
    internal interface IShinyChallengeMilestonesUserStateStorage
    {
        ShinyChallengeMilestonesUserStateModel MilestonesUserState { get; }
        MilestoneAssetsManifestModel AssetsManifest { get; }
        int PointsAcquired { get; }
    }
}
