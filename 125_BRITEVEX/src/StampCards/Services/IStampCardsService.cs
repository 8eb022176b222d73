/*
 * Stamp card service: fetches the active card, holds rewards that the Has flags report and the
 * Dequeue methods remove, and raises bonus, card and stamp events.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.StampCards.Model;

namespace BRITEVEX.StampCards.Services
{
    public interface IStampCardsService
    {
        /// <summary>
        /// Both parameters are optional; the default token can never be cancelled.
        /// </summary>
        Task<StampCardModel> GetActiveStampCard(IViewContext viewContext = null, CancellationToken token = default(CancellationToken));

        bool HasStampReward
        {
            get;
        }
        bool HasCardCompletedReward
        {
            get;
        }
        StampRewardModel DequeueStampReward();
        StampRewardModel DequeueCompletedStamp();

        event Action OnBonusReady;
        event Action<StampCardModel> OnCardUpdated;
        event Action StampRewarded;
    }
}
