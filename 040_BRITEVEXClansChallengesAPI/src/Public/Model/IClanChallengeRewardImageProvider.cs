/*
 * Marked obsolete, yet ClanChallengesRewardProvider still uses it. That provider caches reward
 * images by nullable asset id for Communal challenges, then asks for one image URL per reward and
 * bundle.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    [Obsolete("Do not use it in new features. Customise your sku images using ISkuIconFactory")]
    public interface IClanChallengeRewardImageProvider
    {
        Task CacheRewardsAssets(long?[] assetList);
        string GetImageUrl(long? assetId, BundleModel bundleModel);
    }
}
