/*
 * Constant integer ids for the force-end-game, bomb and end-game confirmations.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public static class BonusGameServicePickId
    {
        public const int ForceEndGameConfirmationId = 1000;
        public const int BombConfirmationId = 2000;
        public const int EndGameConfirmationId = 3000;
    }
}
