/*
 * Writes incoming challenge data into three shared storages: challenge state, hero game info, and
 * milestone user state with its assets manifest. Challenge state DTOs are converted here into
 * immutable models, with reward names mapped to reward types. The other update methods store what
 * they receive unchanged. Each call replaces the stored value, so readers of the storages see only
 * the latest write.
 */
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Common.Service.Dto;
using BRITEVEX.ShinyChallenge.Common.Storage;
using System;
using System.Linq;
using BRITEVEX.ShinyChallenge.Common.Model;

namespace BRITEVEX.ShinyChallenge.Common.Interactor
{
    internal class ShinyChallengeStorageMutator : IShinyChallengeStorageMutator
    {
        private readonly IShinyChallengeStateStorageMutable _shinyChallengeStateStorage;
        private readonly IShinyChallengeHeroGameInfoStorageMutable _shinyChallengeHeroGameInfoStorage;
        private readonly IShinyChallengeMilestonesUserStateStorageMutable _shinyChallengeMilestonesUserStateStorage;

        public ShinyChallengeStorageMutator(
            IShinyChallengeStateStorageMutable shinyChallengeStateStorage,
            IShinyChallengeHeroGameInfoStorageMutable shinyChallengeHeroGameInfoStorage,
            IShinyChallengeMilestonesUserStateStorageMutable shinyChallengeMilestonesUserStateStorage
        ) {
            _shinyChallengeStateStorage = shinyChallengeStateStorage;
            _shinyChallengeHeroGameInfoStorage = shinyChallengeHeroGameInfoStorage;
            _shinyChallengeMilestonesUserStateStorage = shinyChallengeMilestonesUserStateStorage;
        }

        public void UpdateShinyChallengeState(ShinyChallengeStateDto stateDto) {
            if (stateDto == null)
            {
                throw new ArgumentNullException(paramName: "ShinyChallengeStateDto", message: "Can't be null");
            }

            // A missing card id list becomes an empty array, so the model's CollectedCardIds is
            // never null. The ToArray copy keeps the model separate from the DTO array.
            int[] collectedCardIds = stateDto.collectedCardIds?.ToArray() ?? Array.Empty<int>();
            // Unlike the card ids, a missing reward list stays null rather than empty, and null
            // entries map to null rewards inside the array.
            var rewards = stateDto.challengeRewardInfos?.Select(CreateReward).ToArray();
            // Only the first overflow reward is kept. The result is null when the list is missing
            // or empty, or when its first entry is null.
            var extraCardRewards = stateDto.overflowRewardInfos?.Select(CreateReward).FirstOrDefault();

            var shinyChallengeState = new ShinyChallengeStateModel(
                stateDto.requiredAmount, 
                collectedCardIds,
                rewards,
                extraCardRewards
            );

            _shinyChallengeStateStorage.ShinyChallengeState = shinyChallengeState;
        }

        public void UpdateHeroInfo(HeroGameInfo heroGameInfoModel) {
            _shinyChallengeHeroGameInfoStorage.HeroGameInfoModel = heroGameInfoModel;
        }

        /// <summary>
        /// The navigation state written last here is the value the error popup availability check
        /// reads.
        /// </summary>
        public void UpdateStateFromContext(IShinyChallengeContext shinyChallengeViewContext) {
            UpdateAlbumId(shinyChallengeViewContext.RegularAlbumId, shinyChallengeViewContext.ShinyAlbumId);
            UpdateAlbumArchiveState(shinyChallengeViewContext.IsRegularRegularAlbumArchived);
            UpdateNewCards(shinyChallengeViewContext.NewCardsAmount);
            UpdateNavigationState(shinyChallengeViewContext.NavigationState);
        }

        /// <summary>
        /// Stores the model as given, including null, which the user-state builder returns when the
        /// DTO or its milestones are missing.
        /// </summary>
        public void UpdateMilestonesUserState(ShinyChallengeMilestonesUserStateModel milestonesUserStateModel) {
            _shinyChallengeMilestonesUserStateStorage.MilestonesUserState = milestonesUserStateModel;
        }

        public void UpdateMilestonesAssetsManifest(MilestoneAssetsManifestModel assetsManifest) {
            _shinyChallengeMilestonesUserStateStorage.AssetsManifest = assetsManifest;
        }

        private void UpdateAlbumArchiveState(bool isRegularRegularAlbumArchived) {
            _shinyChallengeStateStorage.IsRegularAlbumArchived = isRegularRegularAlbumArchived;
        }

        /// <summary>
        /// A null reward DTO yields null rather than a reward of type None, so consumers of the
        /// rewards array must handle null entries.
        /// </summary>
        private static ShinyChallengeReward CreateReward(ChallengeRewardInfosDto rewardDto) {
            if (rewardDto == null)
            {
                return null;
            }

            ShinyChallengeRewardType rewardType = RewardNameToRewardType(rewardDto.name);
            return new ShinyChallengeReward(rewardType, rewardDto.value);
        }

        /// <summary>
        /// Matching is case-insensitive through invariant upper-casing: "Wild Card" becomes "WILD
        /// CARD" and maps to WildCard. A null name, or any other spelling such as "WILDCARD"
        /// without the space, maps to None.
        /// </summary>
        private static ShinyChallengeRewardType RewardNameToRewardType(string rewardName) {
            switch (rewardName?.ToUpperInvariant())
            {
                case "COINS":
                    return ShinyChallengeRewardType.Coins;
                case "WILD CARD":
                    return ShinyChallengeRewardType.WildCard;
                default: 
                    return ShinyChallengeRewardType.None;
            }
        }

        private void UpdateAlbumId(int regularAlbumId, int shinyAlbumId) {
            _shinyChallengeStateStorage.RegularAlbumId = regularAlbumId;
            _shinyChallengeStateStorage.ShinyAlbumId = shinyAlbumId;
        }

        private void UpdateNewCards(int newCards) {
            _shinyChallengeStateStorage.NewCardsAmount = newCards;
        }

        private void UpdateNavigationState(ShinyChallengeNavigationState navigationState) {
            _shinyChallengeStateStorage.NavigationState = navigationState;
        }
    }
}
