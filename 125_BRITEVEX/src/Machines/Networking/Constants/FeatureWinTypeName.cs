/*
 * Lookup keys for feature win-type fields, written in camelCase; a key matches only if its text is
 * identical, case included.
 */
namespace BRITEVEX.Machines.Networking.Constants
{
    public static class FeatureWinTypeName
    {
        public const string Multiplier = "multiplier";
        public const string MinTotalBet = "minTotalBet";
        public const string AverageTotalBetId = "averageTotalBetId";
        public const string ProgressiveId = "progressiveId";
        public const string Coins = "coins";
        public const string Coordinate = "coordinate";
        public const string GameFields = "gameFields";
        public const string JackpotType = "jackpotType";
        public const string JackpotId = "jackpotId";
        public const string BonusGame = "bonusGame";
        public const string FreeSpins = "freeSpins";
        public const string FreeSpinModeId = "freeSpinModeId";
        public const string CollectingItem = "collectingItem";
        public const string FeatureRanges = "featureRanges";
        /// <summary>
        /// This constant's name differs from its value, so lookups through SmartTotalBets use the
        /// text "totalBets".
        /// </summary>
        public const string SmartTotalBets = "totalBets";
    }
}
