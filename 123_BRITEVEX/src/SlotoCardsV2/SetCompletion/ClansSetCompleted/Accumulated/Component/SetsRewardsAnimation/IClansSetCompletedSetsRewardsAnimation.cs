/*
 * Contract for the accumulated popup's reward counters. Callers attach it, reset it through
 * Initialize, then run the per-set count-up until it is done or stopped by the token, and finally
 * detach.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsRewardsAnimation
{
    internal interface IClansSetCompletedSetsRewardsAnimation
    {
        void AttachToView(IClansSetCompletedAccumulatedPopup accumulatedSetsPopup);
        void DetachFromView();
        void Initialize();
        Task<Unit> ShowCompletedSetsRewards(SetCompletionInfo[] completedSets, CancellationToken stopToken);
    }
}
