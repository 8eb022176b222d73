/*
 * Holds everything an item received popup needs in read-only properties: challenge, reward and
 * item ids, the reward's bundle, whether it is the final reward, the ids to hide, the clan id and
 * a stop token. ViewContextId defaults to an empty string when the caller omits it.
 */
using System.Threading;
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Context
{
    public class MascotShowItemReceivedContext : IMascotShowItemReceivedContext
    {
        public string ChallengeId { get; }
        public string RewardId { get; }
        public bool IsFinalReward { get; }
        public string ItemId { get; }
        public BundleModel BundleModel { get; }
        public string[] ItemsToHide { get; }
        public string ClanId { get; }
        public CancellationToken StopToken { get; }
        public string ViewContextId { get; }

        /// <summary>
        /// The prepare command passes no view context id, so in that flow the id stays at the empty
        /// default.
        /// </summary>
        public MascotShowItemReceivedContext(string challengeId, string rewardId, bool isFinalReward,
                                             string itemId, BundleModel bundleModel, string[] itemsToHide, string clanId, CancellationToken stopToken, string viewContextId = "")
        {
            ChallengeId = challengeId;
            RewardId = rewardId;
            IsFinalReward = isFinalReward;
            ItemId = itemId;
            BundleModel = bundleModel;
            ItemsToHide = itemsToHide;
            ClanId = clanId;
            StopToken = stopToken;
            ViewContextId = viewContextId;
        }
    }
}
