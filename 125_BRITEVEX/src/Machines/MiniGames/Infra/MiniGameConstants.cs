using System;
using MinigameEngine.Core.Messaging;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    /// <summary>
    /// Keys and values shared between the client and the bonus reply data.
    /// </summary>
    public class MiniGameConstants
    {
        /// <summary>
        /// Flag for restored game
        /// </summary>
        public const string IsGameRestored = "IS_BONUS_GAME_RESTORED";

        /// <summary>
        /// had already cheked all items
        /// </summary>
        public const string SpecialItemsCollectedKey = "ARE_SPECIAL_ITEMS_COLLECTED";

        /// <summary>
        /// jackpot value
        /// </summary>
        public const string JackPotKey = "JACKPOT";

        /// <summary>
        /// Game state key in additional parameters
        /// </summary>
        public const string RestoreIconsKey = "RESTORE_ICONS";
        /// <summary>
        /// Key for the stored choices when restoring a game.
        /// </summary>
        public const string RestoreChoicesKey = "RESTORE_CHOISES";
        /// <summary>
        /// Key for the stored values when restoring a game.
        /// </summary>
        public const string RestoreValuesKey = "RESTORE_VALUES";
        /// <summary>
        /// Key for the stored key position when restoring a game.
        /// </summary>
        public const string RestoreKeyPositionKey = "RESTORE_KEYPOSITION";

        /// <summary>
        /// Key for the number of fails.
        /// </summary>
        public const string FailsKey = "FAILS";

        /// <summary>
        /// Current room number key in additional parameters
        /// </summary>
        public const string RoomNumberKey = "NUMBER_OF_ROOM";

        /// <summary>
        /// Game state key in additional parameters
        /// </summary>
        public const string StateItemsKey = "STATE_ITEMS";

        /// <summary>
        /// Current random index key in additional parameters
        /// </summary>
        public const string RandomIndexKey = "RANDOM_INDEX";

        /// <summary>
        /// Multipliers state key in additional parameters
        /// </summary>
        public const string MultipliersKey = "MULTIPLIERS";

        /// <summary>
        /// Wilds state key in additional parameters
        /// </summary>
        public const string WildsKey = "WILDS";

        /// <summary>
        /// Keys status key in additional parameters
        /// </summary>
        public const string KeysCounterKey = "KEYS_COUNTER";

        /// <summary>
        /// Key for additional items in the bonus data.
        /// </summary>
        public const string AdditionalItemsKey = "ADDITIONAL_ITEMS";

        /// <summary>
        /// Key telling whether the user picks again in a new level.
        /// </summary>
        public const string IsUserChoiseInNewLevel = "USER_CHOISE_IN_NEW_LEWEL";

        /// <summary>
        /// Room position in additional parameters
        /// </summary>
        public const string KeyPositionKey = "KEYPOSITION";

        /// <summary>
        /// Current item color in additional parameters
        /// </summary>
        public const string ItemColorKey = "ITEM_COLOR";

        /// <summary>
        /// Multiplier value key in additional parameters
        /// </summary>
        public const string MultiplierKey = "MULTIPLIER";

        /// <summary>
        /// Classic bonus round key
        /// </summary>
        public const string BonusRoundKey = "BONUS_ROUND";

        /// <summary>
        /// CLOSED state of the game
        /// </summary>
        public const string BonusStateClosed = "CLOSED";

        /// <summary>
        /// Z-icons state in additional parameters
        /// </summary>
        public const string ZIconsKey = "Z_ICONS";

        /// <summary>
        /// Amount of freespins 
        /// </summary>
        public const string FreeSpinsAmount = "FREE_SPINS";

        /// <summary>
        /// Key for the win at the start of free spins.
        /// </summary>
        public const string InitialFsWinAmount = "INITIAL_FREE_SPINS_WIN";

        /// <summary>
        /// Coins for the level choose
        /// </summary>
        public const string CoinsKey = "COINS";

        /// <summary>
        /// Changes of game
        /// <remarks>Only for PathWaysV2</remarks>
        /// </summary>
        public const string PrizePoolsKey = "PRIZE_POOLS";

        /// <summary>
        /// Type of level in choose level minigame
        /// </summary>
        public const string LevelType = "LEVEL_TYPE";

        /// <summary>
        /// Parameters by levels key
        /// </summary>
        public const string ParamsByLevelsKey = "PARAMS_BY_LEVELS";

        /// <summary>
        /// Value of the json node
        /// </summary>
        public const string ValueKey = "value";

        /// <summary>
        /// Type of node in json
        /// </summary>
        public const string TypeKey = "type";

        /// <summary>
        /// Level position number in json node
        /// </summary>
        public const string PositionKey = "position";

        /// <summary>
        /// Index of spend key in json node
        /// </summary>
        public const string IndexKey = "index";

        /// <summary>
        /// The level is the next node or not
        /// </summary>
        public const string IsActiveKey = "isActive";

        /// <summary>
        /// Structure that is combination of the multiplier for value and game Uid
        /// </summary>
        public const string PrizePoolKey = "prizePool";

        /// <summary>
        /// Multiplier key in prize pull
        /// </summary>
        public const string MultiplierValueKey = "multiplier";

        /// <summary>
        /// Used freespin stripe
        /// </summary>
        public const string BonusPrizeFsReelStripIdKey = "FS_REEL_STRIP_ID";

        /// <summary>
        /// Available reels if reels ids
        /// </summary>
        public const string BonusPrizeActiveGameZonesIdsKey = "ACTIVE_GAME_ZONES_IDS";

        /// <summary>
        /// Number of simple freespins
        /// </summary>
        public const string BonusPrizeSimpleFreeSpinsKey = "SIMPLE_FREE_SPINS";

        /// <summary>
        /// Winnings multiplier for freespins
        /// </summary>
        public const string BonusPrizeFsBetMultiplierKey = "FREE_SPINS_BET_MULTIPLIER";
    }
}
