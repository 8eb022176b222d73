/*
 * Decides which step of the pick flow a state is in. It checks info flags, picks left and whether
 * the state extractor reports a matched bomb, in a fixed priority order.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal class BonusGameStepBuilder : IBonusGameStepBuilder
    {
        private readonly IBonusGameStateExtractor _bonusGameStateExtractor;

        public BonusGameStepBuilder(IBonusGameStateExtractor bonusGameStateExtractor)
        {
            _bonusGameStateExtractor = bonusGameStateExtractor;
        }

        /// <summary>
        /// The order matters: reaching the last level beats every bomb case, and a pending extra
        /// pick after a bomb beats a fresh bomb match. With a matched bomb, 0 picks left gives
        /// BombBuyExtraPick and 2 picks left gives BombConfirmation. WaitExtraPickAfterBomb with 0
        /// picks falls through to the bomb check.
        /// </summary>
        public BonusGameStep BuildGameStep(BonusGameState bonusGameState)
        {
            if (bonusGameState.Info.LastLevelReached)
            {
                return BonusGameStep.WinConfirmation;
            }

            if (bonusGameState.Info.WaitExtraPickAfterBomb && bonusGameState.Info.PicksLeft > 0)
            {
                return BonusGameStep.BombExtraPick;
            }

            if (IsBombPicked(bonusGameState))
            {
                return bonusGameState.Info.PicksLeft > 0 ? BonusGameStep.BombConfirmation : BonusGameStep.BombBuyExtraPick;
            }

            return BonusGameStep.RegularPick;
        }

        private bool IsBombPicked(BonusGameState bonusGameState)
        {
            return _bonusGameStateExtractor.IsBombMatched(bonusGameState);
        }
    }
}
