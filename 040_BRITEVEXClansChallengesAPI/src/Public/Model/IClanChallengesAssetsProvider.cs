/*
 * Per-feature asset source: call CanProvide for a feature kind, then load that feature's assets by
 * asset id string.
 */
using System.Threading.Tasks;

namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public interface IClanChallengesAssetsProvider
    {
        bool CanProvide(ClanChallengesFeatureType featureType);
        Task<ChallengeAssetsModel> Provide(string assetId);
    }
}
