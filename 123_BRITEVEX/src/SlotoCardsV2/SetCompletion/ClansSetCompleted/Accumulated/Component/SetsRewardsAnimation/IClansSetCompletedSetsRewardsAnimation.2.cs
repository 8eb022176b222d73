using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsRewardsAnimation
{
    /// <summary>
    /// Plays the reward animation for the completed sets in the accumulated popup.
    /// </summary>
    internal interface IClansSetCompletedSetsRewardsAnimation
    {
        void AttachToView(IClansSetCompletedAccumulatedPopup unlockSetsPopup);
        void DetachFromView();

        void Initialize();

        /// <summary>
        /// The stop token cancels the reward animation.
        /// </summary>
        Task<Unit> ShowCompletedSetsRewards(SetCompletionInfo[] unlockedSets, CancellationToken stopToken);
    }
}
