/*
 * Answers questions about the milestone reached by this session's new cards. GetMilestoneWin
 * treats new cards not yet marked as acquired as new points. It then looks for the first milestone
 * whose required points fall in the range (points before those new points, current points].
 * Rewards, prize url, required points and the last-milestone check all read that one milestone.
 * AcquireMilestone raises PointsAcquired up to the milestone, so the next lookup finds only a
 * later milestone.
 */
using System.Linq;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Storage;

namespace BRITEVEX.ShinyChallenge.Winning.Interactor
{
    class ShinyChallengeMilestoneWinInteractor : IShinyChallengeMilestoneWinInteractor
    {
        private readonly IShinyChallengeStateStorage _storage;
        private readonly IShinyChallengeMilestonesUserStateStorageMutable _milestonesStorage;

        public ShinyChallengeMilestoneWinInteractor(
            IShinyChallengeStateStorage storage,
            IShinyChallengeMilestonesUserStateStorageMutable milestonesStorage)
        {
            _storage = storage;
            _milestonesStorage = milestonesStorage;
        }

        public double GetCoinsReward()
        {
            var milestone = GetMilestoneWin();
            if (milestone == null)
            {
                return 0;
            }
            
            // Rewards with SkuId 0 count as coins and their amounts are summed. A milestone with
            // no coin reward gives 0.
            return milestone.Rewards
                .Sum(model => model.SkuId == 0 ? model.Amount : 0);
        }

        public string GetPrizeUrl()
        {
            // Currently only one prize is supported
            var milestone = GetMilestoneWin();
            // The first reward with a non-zero SkuId is taken as the prize.
            var reward = milestone.Rewards
                .FirstOrDefault(model => model.SkuId != 0);

            if (reward == null)
            {
                return string.Empty;
            }
            
            // Prize url
            var asset = _milestonesStorage.AssetsManifest.MilestoneAssets[milestone.Id]
                .FirstOrDefault(a => a.AssetKey == "win_reward");

            if (asset != null)
            {
                return asset.Url;
            }

            return string.Empty;
        }

        public int GetMilestonePoints()
        {
            return GetMilestoneWin().PointsRequired;
        }

        public void AcquireMilestone()
        {
            // Example: Points 25, NewCardsAmount 10, PointsAcquired 0. Collected is 10 and
            // acquired before is 15, so a milestone at 20 matches and PointsAcquired grows by 20 -
            // 15 = 5. The next lookup has newPoints 5 and range (20, 25], so only a milestone
            // above 20 and no higher than 25 can match.
            var milestone = GetMilestoneWin();
            var milestonePoints = _milestonesStorage.MilestonesUserState.Points; // Milestone points
            var collectedCards = _storage.NewCardsAmount - _milestonesStorage.PointsAcquired; // Points collected this session
            var acquired = milestonePoints - collectedCards; // Points acquired before this session
            _milestonesStorage.PointsAcquired += milestone.PointsRequired - acquired; // Acquire new points
        }

        public bool IsLastMilestone()
        {
            // The milestone counts as last once its requirement reaches or passes MaxPoints.
            return GetMilestoneWin().PointsRequired >= _milestonesStorage.MilestonesUserState.MaxPoints;
        }

        private ShinyChallengeMilestoneModel GetMilestoneWin()
        {
            int currentPoints = _milestonesStorage.MilestonesUserState.Points;
            int newPoints =_storage.NewCardsAmount - _milestonesStorage.PointsAcquired;
            // If several milestones fall in the range, list order decides, and null means no
            // milestone was crossed.
            return _milestonesStorage.MilestonesUserState.ShinyChallengeMilestones
                .FirstOrDefault(model => model.PointsRequired <= currentPoints
                                         && model.PointsRequired > currentPoints - newPoints);
        }
    }
}
