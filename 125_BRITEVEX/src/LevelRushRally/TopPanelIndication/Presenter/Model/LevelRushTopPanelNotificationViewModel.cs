/*
 * Immutable snapshot built by the view model builder: the milestone end time, a progress fraction
 * capped at 1, the levels left to the finish level, and whether the indication should animate when
 * shown.
 */
using System;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Presenter.Model
{
    public class LevelRushTopPanelNotificationViewModel
    {
        #region Fields
        public readonly bool WithAnimation;
        public readonly DateTime ExpirationTime;
        public readonly float Progress;
        public readonly int LevelsLeft;
        #endregion

        public LevelRushTopPanelNotificationViewModel(DateTime expirationTime, float progress, int levelsLeft, bool withAnimation)
        {
            ExpirationTime = expirationTime;
            Progress = progress;
            LevelsLeft = levelsLeft;
            WithAnimation = withAnimation;
        }
    }
}
