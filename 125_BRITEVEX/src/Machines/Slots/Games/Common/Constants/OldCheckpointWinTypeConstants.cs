/*
 * Each value is an exact upper-case text, so changing one character stops it from matching.
 * Several texts begin with another's text, so comparisons must use whole values and not prefixes.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Constants
{
    //Old server trigger types from the slot zone responses
    public static class OldCheckpointWinTypeConstants
    {
        public const string Coins = "COINS";
        public const string FsMultiplier = "FREE_SPINS_MULTIPLIER";
        public const string RegularMultiplier = "REGULAR_SPINS_MULTIPLIER";
        /// <summary>
        /// FREE_SPINS also begins the FsMultiplier, FsModeId and FsCollapsing texts.
        /// </summary>
        public const string FreeSpins = "FREE_SPINS";
        public const string StartMinigame = "START_MINI_GAME";
        public const string CollectPrizePool = "COLLECT_COINS_PRIZE_POOL";
        /// <summary>
        /// One of three reel change texts, along with RegularReelChange and DefaultSpinReelChange;
        /// FREE_SPIN is singular here but plural in FsMultiplier.
        /// </summary>
        public const string FsReelChange = "FREE_SPIN_REEL_CHANGE";
        /// <summary>
        /// Its text is the StartMinigame text and the CollectPrizePool text joined by _AND_.
        /// </summary>
        public const string MinigameWithPrizePool = "START_MINI_GAME_AND_COLLECT_COINS_PRIZE_POOL";
        public const string StopProgressive = "STOP_PROGRESSIVE";
        public const string ChangeMode = "CHANGE_MODE";
        public const string RegularReelChange = "REGULAR_SPIN_REEL_CHANGE";
        public const string DefaultSpinReelChange = "DEFAULT_SPIN_REEL_CHANGE";
        public const string FsCollapsing = "FREE_SPINS_COLLAPSING";
        /// <summary>
        /// START_BONUS_GAME is the start of the BonusWithPrizePool text, which only adds
        /// _WITH_PRIZE_POOL.
        /// </summary>
        public const string StartBonus = "START_BONUS_GAME";
        public const string RandomCoins = "RANDOM_COINS";
        public const string CoinsMultiplie = "COINS_MULTIPLIER";
        public const string BonusWithAverageBet = "SET_AVERAGE_BET_IN_BONUS_GAME";
        public const string ResetCollection = "RESET_COLLECTION";
        public const string BonusWithPrizePool = "START_BONUS_GAME_WITH_PRIZE_POOL";
        /// <summary>
        /// SET_AVERAGE_BET is the start of the BonusWithAverageBet text, so a prefix test would
        /// match both.
        /// </summary>
        public const string SetAverageBet = "SET_AVERAGE_BET";
        public const string FsModeId = "FREE_SPINS_MODE_ID";
        public const string ScatterGameEvent = "SCATTER_GAME_EVENT";
        public const string AverageCoinsMultiplier = "AVERAGE_COINS_MULTIPLIER";
        public const string IncreaseFreeSpins = "INCREASE_FREE_SPINS";
        public const string ActiveGameFields = "ACTIVE_GAME_FIELDS";
        public const string ProgressMove = "PROGRESS_MOVE";
        public const string PartialPrizePool = "COLLECT_PARTS_OF_PRIZE_POOL";
        public const string Jackpot = "JACKPOT";
    }
}
