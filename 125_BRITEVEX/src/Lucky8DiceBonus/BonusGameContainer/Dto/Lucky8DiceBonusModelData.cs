/*
 * Immutable snapshot of one Lucky8 dice bonus state. It holds the level type, win data, the scale
 * meter's current position, previous position and size, and the level win. It also carries the
 * jackpot flag, the dice items, the grand jackpot prize pool, the roll title mode and whether
 * progress moved. The constructor copies its arguments into readonly fields without checks, so
 * null lists and out-of-range positions pass through unchanged.
 */
using BRITEVEX.BonusGame.Common;
using System.Collections.Generic;

namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer.Dto
{
    public class Lucky8DiceBonusModelData
    {
        public readonly Lucky8DiceBonusLevelType Lucky8DiceBonusLevelType;
        public readonly BonusGameWinDataDto WinData;
        public readonly int ScaleMeterPosition;
        public readonly int ScaleMeterPreviousPosition;
        public readonly int ScaleMeterSize;
        public readonly double LevelWin;
        public readonly bool IsJackpotWin;
        public readonly IReadOnlyList<Lucky8DiceBonusDiceItem> DiceBonusDiceItems;
        public readonly double GrandJackpotPrizePool;
        public readonly Lucky8DiceBonusRollTitleMode RollTitleMode;
        public readonly bool ProgressMoved;

        /// <summary>
        /// Parameter order differs from field order: grandJackpotPrizePool comes before the dice
        /// items, and scaleMeterSize before scaleMeterPreviousPosition. Positional callers must
        /// follow this signature, since swapping the two int arguments still compiles.
        /// </summary>
        public Lucky8DiceBonusModelData(Lucky8DiceBonusLevelType lucky8DiceBonusLevelType, BonusGameWinDataDto winData,
                                        int scaleMeterPosition, double levelWin, bool isJackpotWin, double grandJackpotPrizePool,
                                        IReadOnlyList<Lucky8DiceBonusDiceItem> diceBonusDiceItems, 
                                        int scaleMeterSize, int scaleMeterPreviousPosition,
                                        Lucky8DiceBonusRollTitleMode rollTitleMode, bool progressMoved)
        {
            Lucky8DiceBonusLevelType = lucky8DiceBonusLevelType;
            WinData = winData;
            ScaleMeterPosition = scaleMeterPosition;
            LevelWin = levelWin;
            IsJackpotWin = isJackpotWin;
            GrandJackpotPrizePool = grandJackpotPrizePool;
            DiceBonusDiceItems = diceBonusDiceItems;
            ScaleMeterSize = scaleMeterSize;
            ScaleMeterPreviousPosition = scaleMeterPreviousPosition;
            RollTitleMode = rollTitleMode;
            ProgressMoved = progressMoved;
        }
    }
}
