/*
 * Immutable game info parsed from the service's info JSON. The step builder reads
 * LastLevelReached, WaitExtraPickAfterBomb and PicksLeft to choose the current step.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public class BonusGameInfo
    {
        /// <summary>
        /// The state builder fills levelMax from the JSON field maxLevelId.
        /// </summary>
        public BonusGameInfo(int level, int levelMax, int picksLeft, bool lastLevelReached, bool waitExtraPickAfterBomb)
        {
            Level = level;
            LevelMax = levelMax;
            PicksLeft = picksLeft;
            LastLevelReached = lastLevelReached;
            WaitExtraPickAfterBomb = waitExtraPickAfterBomb;
        }

        public int Level { get; }
        public int LevelMax { get; }
        public int PicksLeft { get; }
        public bool LastLevelReached { get; }
        public bool WaitExtraPickAfterBomb { get; }
    }
}
