/*
 * Holds a snapshot of a tally-box bonus round: its current step, starting and current win amounts,
 * per-key initial values and coin data, with the game state passed to BonusDtoBase.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Slots.Bonus.TallyBoxBonus
{
    internal class TallyBoxBonusDto : BonusDtoBase
    {
        public readonly TallyBoxBonusCoinsDto CoinsDto;
        public readonly Double InitialWinAmount;
        public readonly Int32 TallyBoxCurrentStep;
        /// <summary>
        /// The caller's dictionary is stored by reference, so changes the caller makes later still
        /// show here; readonly only blocks reassigning the field.
        /// </summary>
        public readonly Dictionary<Int32, Int32> TallyBoxInitialValues;
        public readonly Double WinAmount;

        /// <summary>
        /// Stores each argument unchanged, without null or range checks.
        /// </summary>
        public TallyBoxBonusDto(Int32 tallyBoxCurrentStep, Double initialWinAmount, Double winAmount, Dictionary<Int32, Int32> tallyBoxInitialValues, TallyBoxBonusCoinsDto coinsDto, BonusGameState bonusGameState) : base(bonusGameState)
        {
            CoinsDto = coinsDto;
            InitialWinAmount = initialWinAmount;
            TallyBoxCurrentStep = tallyBoxCurrentStep;
            TallyBoxInitialValues = tallyBoxInitialValues;
            WinAmount = winAmount;
        }
    }
}
