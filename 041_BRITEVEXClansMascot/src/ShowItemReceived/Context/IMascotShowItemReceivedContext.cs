/*
 * Inputs for showing a received item: challenge, reward and item ids, a final reward flag, a
 * bundle, items to hide, the clan, a stop token and a view context id.
 */
using System.Threading;
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Context
{
    public interface IMascotShowItemReceivedContext
    {
        string ChallengeId { get; }
        string RewardId { get; }
        string ItemId { get; }
        bool IsFinalReward { get; }
        BundleModel BundleModel { get; }
        string[] ItemsToHide { get; }
        string ClanId { get; }
        CancellationToken StopToken { get; }
        string ViewContextId { get; }
    }
}
