/*
 * Reads the milestones header's data from the milestones user state storage. It passes through the
 * milestone list and point totals, and derives the points left and completion from them. It also
 * resolves one header prize image URL per milestone from the assets manifest. Every call reads the
 * storage afresh, so no value is cached.
 */
using System.Linq;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Storage;

namespace BRITEVEX.ShinyChallenge.Header.Milestones.Interactor
{
    internal class MilestonesHeaderInteractor : IMilestonesHeaderInteractor
    {
        private readonly IShinyChallengeMilestonesUserStateStorage _milestonesUserStateStorage;

        public MilestonesHeaderInteractor(IShinyChallengeMilestonesUserStateStorage milestonesUserStateStorage)
        {
            _milestonesUserStateStorage = milestonesUserStateStorage;
        }

        public ShinyChallengeMilestoneModel[] GetMilestones() =>
            _milestonesUserStateStorage.MilestonesUserState.ShinyChallengeMilestones;

        public int GetCurrentPoints() =>
            _milestonesUserStateStorage.MilestonesUserState.Points;

        public int GetMaxPoints() =>
            _milestonesUserStateStorage.MilestonesUserState.MaxPoints;

        /// <summary>
        /// No clamping is applied: points above the maximum give a negative result, e.g. 120 of 100
        /// gives -20.
        /// </summary>
        public int GetPointsLeft() =>
            _milestonesUserStateStorage.MilestonesUserState.MaxPoints - _milestonesUserStateStorage.MilestonesUserState.Points;

        /// <summary>
        /// Complete as soon as points reach the maximum, e.g. 100 of 100 is true.
        /// </summary>
        public bool GetChallengeComplete() =>
            _milestonesUserStateStorage.MilestonesUserState.Points >= _milestonesUserStateStorage.MilestonesUserState.MaxPoints;

        public string GetMilestonePrizeImageUrl(int milestoneIndex)
        {
            // Out-of-range indexes, including negative ones, return an empty string rather than
            // throwing.
            if (milestoneIndex < 0 || milestoneIndex >= _milestonesUserStateStorage.MilestonesUserState.ShinyChallengeMilestones.Length)
                return string.Empty;

            // Only a milestone that has a reward with a nonzero SkuId gets a header image; without
            // one, the manifest is not consulted.
            var autoCollectReward = _milestonesUserStateStorage.MilestonesUserState.ShinyChallengeMilestones[milestoneIndex].Rewards.FirstOrDefault(model => model.SkuId != 0);

            if (autoCollectReward == null)
                return string.Empty;
            
            // The manifest's per-milestone asset lists are indexed by the same milestone index,
            // and the first asset keyed "header_reward" supplies the URL.
            var asset = _milestonesUserStateStorage.AssetsManifest.MilestoneAssets[milestoneIndex]
                .FirstOrDefault(a => a.AssetKey == "header_reward");

            if (asset != null)
                return asset.Url;

            return string.Empty;
        }
    }
}
