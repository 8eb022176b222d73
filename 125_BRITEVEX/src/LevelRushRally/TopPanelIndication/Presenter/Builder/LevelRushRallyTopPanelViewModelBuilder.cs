/*
 * Turns a challenge state and the user's level data into a top panel view model. The model holds
 * progress through the current milestone, levels left, the end date and whether to animate.
 */
using System;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.TopPanelIndication.Presenter.Model;
using BRITEVEX.LevelRushRally.TopPanelIndication.Storage;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Presenter.Builder
{
    public class LevelRushRallyTopPanelViewModelBuilder : ILevelRushRallyTopPanelViewModelBuilder
    {
        private readonly IUserInfoProvider _userInfoProvider;
        private readonly ILevelRushRallyTopPanelIndicationStorage _storage;

        public LevelRushRallyTopPanelViewModelBuilder(IUserInfoProvider userInfoProvider,
            ILevelRushRallyTopPanelIndicationStorage storage)
        {
            _userInfoProvider = userInfoProvider;
            _storage = storage;
        }

        /// <summary>
        /// Progress is the covered fraction of the milestone's level span plus the current level's
        /// progress over the same span, capped at 1 but not clamped below 0. For example, start 10,
        /// finish 20, user level 14 and progress 0.5 give 4/10 + 0.5/10 = 0.45, with 6 levels left.
        /// Animation is requested only while the storage says it has not yet been shown.
        /// </summary>
        public LevelRushTopPanelNotificationViewModel Build(LevelRushRallyChallengeState dto)
        {
            var rankStart = dto.CurrentMilestone.StartLevel;
            var rankFinish = dto.CurrentMilestone.FinishLevel;
            var userStartingLevel = _userInfoProvider.UserLevel;

            var targetLevelProgress = ((float) (userStartingLevel - rankStart)) / (rankFinish - rankStart);
            var userProgressValue = (float)_userInfoProvider.Progress * 1 / (rankFinish - rankStart);

            var userProgress = Math.Min(targetLevelProgress + userProgressValue, 1);
            var levelLeft = rankFinish - userStartingLevel;

            return new LevelRushTopPanelNotificationViewModel(dto.CurrentMilestone.EndDate, userProgress, levelLeft, !_storage.AnimationShowed);
        }
    }
}
