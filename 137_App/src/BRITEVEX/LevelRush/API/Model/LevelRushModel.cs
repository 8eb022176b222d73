using System.Collections.Generic;
using SF.Common.Model;

namespace BRITEVEX.LevelRush.API.Model
{
    /// <summary>
    /// A running challenge: its id, its levels, the player's progress in the current level, the seconds left, the
    /// rewards of each level (the finish level's among them) and how long its popup stays before closing by itself
    /// (none when not positive). The info popup opens as on a first entry while the player is still at the start
    /// level, and shows two pages when the levels do not fit on one.
    /// </summary>
    public class LevelRushModel
    {
        /// <summary>The most levels (stars) one page of the info popup holds.</summary>
        public const int LevelsOnOnePage = 5;

        public static readonly LevelRushModel Empty = new LevelRushModel(string.Empty, new LevelRushLevelsModel(0, 0, 0),
            new LevelRushProgressModel(0), 0, new Dictionary<int, LevelRushRewardsModel>(), -1);

        public readonly string ChallengeId;
        public readonly LevelRushLevelsModel ViewLevels;
        public readonly LevelRushProgressModel Progress;
        public readonly double ExpirationSec;
        public readonly Dictionary<int, LevelRushRewardsModel> Rewards;
        public readonly int AutoCloseTimeOut;

        public LevelRushModel(string challengeId, LevelRushLevelsModel levels, LevelRushProgressModel progress, double expirationSec,
            Dictionary<int, LevelRushRewardsModel> rewards, int autoCloseTimeOut)
        {
            ChallengeId = challengeId;
            ViewLevels = levels;
            Progress = progress;
            ExpirationSec = expirationSec;
            Rewards = rewards;
            AutoCloseTimeOut = autoCloseTimeOut;
        }

        public LevelRushInfoPopupState LevelRushInfoPopupState =>
            ViewLevels.CurrentLevel <= ViewLevels.StartLevel ? LevelRushInfoPopupState.FirstEnter : LevelRushInfoPopupState.InProgress;

        public bool ShouldShowTwoInfoPages => ViewLevels.FinishLevel - ViewLevels.StartLevel + 1 > LevelsOnOnePage;

        /// <summary>The finish level's rewards (none when the model has no entry for it).</summary>
        public Dictionary<SkuId, LevelRushRewardDataModel> GetFinishRewards() =>
            Rewards.TryGetValue(ViewLevels.FinishLevel, out var finish) ? finish.Rewards : new Dictionary<SkuId, LevelRushRewardDataModel>();
    }
}
