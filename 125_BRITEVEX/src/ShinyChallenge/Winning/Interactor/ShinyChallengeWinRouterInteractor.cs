/*
 * Decides whether a win screen is due. A plain win is due when this session's new cards carried
 * the collection from below the required amount to at least that amount. A milestone win is due
 * when points not yet acquired carried the user past a milestone's requirement.
 */
using System.Linq;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Storage;

namespace BRITEVEX.ShinyChallenge.Winning.Interactor
{
    class ShinyChallengeWinRouterInteractor : IShinyChallengeWinRouterInteractor
    {
        private readonly IShinyChallengeStateStorage _storage;
        private readonly IShinyChallengeMilestonesUserStateStorage _milestonesUserStateStorage;

        public ShinyChallengeWinRouterInteractor(
            IShinyChallengeStateStorage storage,
            IShinyChallengeMilestonesUserStateStorage milestonesUserStateStorage)
        {
            _storage = storage;
            _milestonesUserStateStorage = milestonesUserStateStorage;
        }

        public bool IsWinAvailable()
        {
            var hasNewCards = _storage.NewCardsAmount > 0;
            // Example: 12 collected, 3 new and 10 required give 9 already collected and 12 in
            // total, so a win is available. With 15 collected and 3 new, 12 were already
            // collected, so the win is not repeated.
            var alreadyCollected = _storage.ShinyChallengeState.CollectedCardIds.Length - _storage.NewCardsAmount;
            var required = _storage.ShinyChallengeState.RequiredCardsAmount;
            var newlyCollected = alreadyCollected >= required;
            var incompleted = _storage.ShinyChallengeState.CollectedCardIds.Length < required;
            return hasNewCards
                   && !incompleted
                   && !newlyCollected;
        }

        public bool IsMilestoneWinAvailable()
        {
            int currentPoints = _milestonesUserStateStorage.MilestonesUserState.Points;
            int newPoints = _storage.NewCardsAmount - _milestonesUserStateStorage.PointsAcquired;
            // This uses the same range test as GetMilestoneWin in
            // ShinyChallengeMilestoneWinInteractor. After AcquireMilestone raises PointsAcquired,
            // the range shrinks past the milestone just shown.
            var milestone = _milestonesUserStateStorage.MilestonesUserState.ShinyChallengeMilestones
                .FirstOrDefault(model => model.PointsRequired <= currentPoints
                                         && model.PointsRequired > currentPoints - newPoints);

            // No milestone to win
            if (milestone == null)
            {
                return false;
            }

            // These checks repeat the lookup's range test on the milestone it found.
            var newlyCollected = currentPoints - newPoints >= milestone.PointsRequired;
            var incompleted = currentPoints < milestone.PointsRequired;
            var hasNewCards = newPoints > 0;
            return hasNewCards
                   && !incompleted
                   && !newlyCollected;
        }
    }
}
