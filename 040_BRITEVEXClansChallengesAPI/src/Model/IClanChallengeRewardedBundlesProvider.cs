/*
 * Caches the bundles that rewards grant, then answers synchronous lookups by reward id.
 * ClanChallengesRewardProvider awaits the caching before the lookups and compares results with
 * BundleModel.Empty.
 */
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansChallenges.API.Model.Dto;

namespace BRITEVEX.ClansChallenges.API.Model
{
    internal interface IClanChallengeRewardedBundlesProvider
    {
        Task CacheRewardedBundles(ChallengeRewardDto[] challengeRewardListDto);
        BundleModel GetRewardedBundle(string rewardId);
    }
}
