/*
 * Builds a referral invite link. It reads the link id and domain from cached dynamic assets and
 * passes them to the AppsFlyer client. It then asks that client to generate an invite link whose
 * custom data carries the referrer's user and session ids. A feature flag chooses between two
 * generation calls.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Analytics.AppsFlyer;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.FtueReferralReward.Sharing
{
    public class OneLinkBuilder : IOneLinkBuilder
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IAppsFlyer _appsFlyer;
        private readonly IFeatureProvider _featureProvider;

        public OneLinkBuilder(IDynamicAssetsService dynamicAssetsService, IAppsFlyer appsFlyer, IFeatureProvider featureProvider)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _appsFlyer = appsFlyer;
            _featureProvider = featureProvider;
        }
        
        public async Task<string> BuildOneLinkAsync(string referralUserId, string referralSessionId, CancellationToken cancellationToken)
        {
            // Both values come from the "referralInvite" asset group. The id and the domain are
            // fetched one after the other with the same token.
            var oneLinkId = await _dynamicAssetsService.GetAssetWithCache<string>(new[] { "referralInvite" }, "smReferralOneLinkId", cancellationToken);
            var oneLinkDomain = await _dynamicAssetsService.GetAssetWithCache<string>(new[] { "referralInvite" }, "smReferralOneLinkDomain", cancellationToken);
            
            // On cancellation an empty string is returned rather than an exception, and the link
            // settings are left untouched.
            if (cancellationToken.IsCancellationRequested)
            {
                return string.Empty;
            }

            var customData = new Dictionary<string, string>
            {
                {"smReferralUserId", referralUserId},
                {"smReferralSessionId", referralSessionId}
            };

            // The id and domain are set on every build, right before generation, so each link uses
            // the values just read.
            _appsFlyer.SetOneLinkId(oneLinkId, oneLinkDomain);
            
            // When the ShortRefferralLink feature is enabled, GenerateAnonymUserInviteLink is
            // used; otherwise GenerateUserInviteLink is used. Both receive the same custom data.
            var isOldShortLink = _featureProvider.IsFeatureIdEnabled(GameFeatureString.ShortRefferralLink);
            
            var link = isOldShortLink ?
                await _appsFlyer.GenerateAnonymUserInviteLink(customData) :
                await _appsFlyer.GenerateUserInviteLink(customData);
            
            return link;
        }
    }
}
