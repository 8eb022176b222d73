/*
 * Provides a Casino Guard asset model for an asset id, asynchronously and cancellably through the
 * token.
 */
namespace BRITEVEX.CasinoGuard.ChallengePopup.DynamicAsset.Provider
{
    using System.Threading;
    using System.Threading.Tasks;
    using BRITEVEX.CasinoGuard.ChallengePopup.DynamicAsset.Model;

    public interface ICasinoGuardAssetModelProvider
    {
        Task<CasinoGuardAssetModel> Provide(string assetId, CancellationToken cancellationToken);
    }
}
