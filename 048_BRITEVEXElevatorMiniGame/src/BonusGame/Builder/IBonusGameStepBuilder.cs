/*
 * Contract for deriving the current BonusGameStep from an already assembled state.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal interface IBonusGameStepBuilder
    {
        BonusGameStep BuildGameStep(BonusGameState bonusGameState);
    }
}
