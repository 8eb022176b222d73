/*
 * Immutable bundle of everything the milestone popup needs: the reached milestone, whether a pass
 * is owned, the final flag, the chase id and the asset URLs. Each instance also creates its own
 * TaskCompletionSource handle.
 */
using System.Threading.Tasks;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.RewardNotification.MilestoneReward.Model
{
    public class XHuntMilestoneRewardViewModel
    {
        public readonly bool HasPass;
        public readonly bool IsFinal;
        public readonly XHuntChaseMilestoneState MilestoneState;
        public readonly TaskCompletionSource<bool> Handle;
        public readonly string BackgroundUrl;
        public readonly string PaidIconBackgroundUrl;
        public readonly string FreeIconBackgroundUrl;
        public readonly string IconUrl;
        public readonly string TitleUrl;
        public readonly string ChaseId;
        public readonly string CollectBgUrl;

        /// <summary>
        /// The free background argument comes before the paid one, the opposite of the field order.
        /// Callers must pass them positionally in this order, and the builder passes the free
        /// tooltip background first.
        /// </summary>
        public XHuntMilestoneRewardViewModel(
            XHuntChaseMilestoneState milestoneState,
            bool hasPass,
            string backgroundUrl,
            string freeIconBackgroundUrl,
            string paidIconBackgroundUrl,
            string iconUrl,
            string titleUrl,
            string chaseId,
            bool isFinal,
            string collectBgUrl)
        {
            MilestoneState = milestoneState;
            BackgroundUrl = backgroundUrl;
            HasPass = hasPass;
            PaidIconBackgroundUrl = paidIconBackgroundUrl;
            FreeIconBackgroundUrl = freeIconBackgroundUrl;
            IconUrl = iconUrl;
            TitleUrl = titleUrl;
            Handle = new TaskCompletionSource<bool>();
            ChaseId = chaseId;
            IsFinal = isFinal;
            CollectBgUrl = collectBgUrl;
        }
    }
}
