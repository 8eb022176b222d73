/*
 * Lists the assets the super challenges arena view needs. The asset keys come from whatever
 * "super-dash" time challenge is already cached, and the two gift box image keys are fixed.
 */
using BRITEVEX.Dashes.Common.Assets;
using BRITEVEX.Dashes.SuperChallenges.Service;
using BRITEVEX.TimeChallenges.API.Model;

namespace BRITEVEX.Dashes.SuperChallenges.Assets
{
    public class DashesSuperChallengesAssetsConfiguration : IDashesAssetsConfiguration
    {
        private readonly ITimeChallengesServiceWrapper _timeChallengesServiceWrapper;
        
        public DashesSuperChallengesAssetsConfiguration(ITimeChallengesServiceWrapper timeChallengesServiceWrapper)
        {
            _timeChallengesServiceWrapper = timeChallengesServiceWrapper;
        }

        public DashesFeatureAsset Asset => DashesFeatureAsset.Arena;
        public string AssetTag => "dashes_super_challenges_arena_view";

        public string[] AssetKeys
        {
            get
            {
                TimeChallengeInfoModel timeChallenge;

                // Only the cache is consulted and nothing is fetched here, so before the challenge
                // is loaded, or after its cache entry is cleaned, the view gets no keys.
                if (!_timeChallengesServiceWrapper.TryGetFromCache("super-dash", out timeChallenge))
                {
                    // An empty array rather than null, so callers can iterate without a null
                    // check.
                    return new string[0];
                }
                
                return timeChallenge.AssetKeys;
            }
        }

        /// <summary>
        /// A new array is built on every read, so callers may modify it without affecting later
        /// reads.
        /// </summary>
        public string[] AssetImageKeys => new string[]
                                          {
                                              "arena_gift_box",
                                              "icon_gift_box",
                                          };
    }
}
