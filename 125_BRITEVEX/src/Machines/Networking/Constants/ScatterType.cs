/*
 * Scatter type strings in upper snake case, in three families: free spins, paying and mini game.
 */
namespace BRITEVEX.Machines.Networking.Constants
{
    public static class ScatterType
    {
        public const string FreeSpinsScatter = "FREE_SPINS";
        public const string IncreaseFreeSpinsWithoutWin = "INCREASE_FREE_SPINS_WITHOUT_WIN";
        public const string FreeSpinsWithProgressive = "FREE_SPINS_WITH_PROGRESSIVE";
        public const string FreeSpinsAtBonusLogic = "FREE_SPINS_AT_BONUS_LOGIC";

        /// <summary>
        /// ISpinModel exposes ScatterType as a plain string, so these values are compared as whole
        /// strings, case included.
        /// </summary>
        public const string PayingScatter = "PAYING";
        public const string PayingWithoutChoose = "PAYING_WITHOUT_CHOOSE";

        public const string MiniGame = "MINI_GAME";
    }
}
