/*
 * Writable form of the milestone state storage, exposing the same three members with setters for
 * the user state, assets manifest and points.
 */
using JetBrains.Annotations;
using BRITEVEX.ShinyChallenge.Common.Model;

namespace BRITEVEX.ShinyChallenge.Common.Storage
{
    [UsedImplicitly]
    internal interface IShinyChallengeMilestonesUserStateStorageMutable
    {
        ShinyChallengeMilestonesUserStateModel MilestonesUserState { get; set; }
        MilestoneAssetsManifestModel AssetsManifest { get; set; }
        int PointsAcquired { get; set; }
    }
}
