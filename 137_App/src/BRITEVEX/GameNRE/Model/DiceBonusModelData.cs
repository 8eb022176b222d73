/*
 * Gives the game its own dice bonus step type, derived from the MinigameCore one and adding no
 * fields. The full constructor copies each of its eleven arguments into the base's matching
 * property. The empty constructor leaves every property as the base sets it, for callers that fill
 * them in afterwards.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto;

namespace BRITEVEX.GameNRE.Model
{
    /// <summary>One step of the dice bonus as the server's response gives it (the fields are the base's).</summary>
    public partial class DiceBonusModelData : global::BRITEVEX.MinigameCore.Dto.DiceBonusModelData
    {
        public DiceBonusModelData() { }

        /// <summary>
        /// titleMode is stored as RollTitleMode; it is the only argument whose property name
        /// differs from its own.
        /// </summary>
        public DiceBonusModelData(LevelType levelType, double totalWin, int scaleMeterPosition, double levelWin, bool isJackpotWin,
            double grandJackpotPrizePool, IReadOnlyList<DiceBonusDiceItem> diceBonusDiceItems, int scaleMeterSize,
            int scaleMeterPreviousPosition, DiceBonusRollTitleMode titleMode, bool progressMoved)
        {
            LevelType = levelType;
            TotalWin = totalWin;
            ScaleMeterPosition = scaleMeterPosition;
            LevelWin = levelWin;
            IsJackpotWin = isJackpotWin;
            GrandJackpotPrizePool = grandJackpotPrizePool;
            // Stores the caller's list reference, so later changes the caller makes to a mutable
            // list show through here.
            DiceBonusDiceItems = diceBonusDiceItems;
            ScaleMeterSize = scaleMeterSize;
            ScaleMeterPreviousPosition = scaleMeterPreviousPosition;
            RollTitleMode = titleMode;
            ProgressMoved = progressMoved;
        }
    }
}
