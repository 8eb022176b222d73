/*
 * Steps of the pick flow, chosen by BonusGameStepBuilder from game info and bomb state.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public enum BonusGameStep
    {
        RegularPick,
        BombExtraPick,
        BombBuyExtraPick,
        WinConfirmation,
        BombConfirmation
    }
}
