using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.PickBonus.BonusGameContainer
{
    /// <summary>
    /// Scene ids, states and sounds of the pick-items bonus, as PickBonusConfiguration and PickBonusActionBuilder look
    /// them up. The tree holds no scene of this bonus: the state and sound names were named to fit the ids the action
    /// builder animates (item_N, pirates_N, txt_totalWin, totalWinContainer and the sound_* ids).
    /// </summary>
    public static class PickBonusConstants
    {
        public const string CoinsWinType = "COINS_MULTIPLIER";
        public const string SilverPirateWinType = "SILVER_PIRATE";
        public const string GoldPirateWinType = "GOLD_PIRATE";

        /// <summary>The board's items (the pick ids the service answers) and the fail indicator's slots.</summary>
        public const int ItemsCount = 20;
        public const int FailSlotsCount = 3;

        /// <summary>The state an item shows once revealed (with "_dim" when revealed at the end without a pick).</summary>
        public static readonly Dictionary<string, string> WinTypeToStateMapping = new Dictionary<string, string>
        {
            { CoinsWinType, "coins" },
            { SilverPirateWinType, "silver_pirate" },
            { GoldPirateWinType, "gold_pirate" },
        };

        /// <summary>The state of the fail indicator's slot a pirate fills (with "_static" when restored).</summary>
        public static readonly Dictionary<string, string> FailIndicationToStateMapping = new Dictionary<string, string>
        {
            { SilverPirateWinType, "silver" },
            { GoldPirateWinType, "gold" },
        };

        /// <summary>The sound an item plays as it is revealed.</summary>
        public static readonly Dictionary<string, string> ItemContentToSoundMapping = new Dictionary<string, string>
        {
            { CoinsWinType, "sound_coins" },
            { SilverPirateWinType, "sound_silverPirate" },
            { GoldPirateWinType, "sound_goldPirate" },
        };

        /// <summary>The end popup's sound by the bonus type that ended (the types PickBonusModule registers).</summary>
        public static readonly Dictionary<string, string> WinTypeToEndPopupSoundMapping = new Dictionary<string, string>
        {
            { Registration.PickBonusModule.BonusType, "sound_end" },
            { Registration.PickBonusModule.BonusType + "_mfe", "sound_end" },
        };

        public static Dictionary<string, ObjectPath> PickBonusIdMapping(string resourcePath)
        {
            return new Dictionary<string, ObjectPath>
            {
                { "root", new ObjectPath(resourcePath, "root") },
                { "game", new ObjectPath(resourcePath, "game") },
                { $"item_[0..{ItemsCount - 1}]", new ObjectPath(resourcePath, $"item_[0..{ItemsCount - 1}]") },
                { $"pirates_[0..{FailSlotsCount - 1}]", new ObjectPath(resourcePath, $"pirates_[0..{FailSlotsCount - 1}]") },
                { "txt_totalWin", new ObjectPath(resourcePath, "txt_totalWin") },
                { "totalWinContainer", new ObjectPath(resourcePath, "totalWinContainer") },
                { "sound_bg", new ObjectPath(resourcePath, "sound_bg") },
                { "sound_click", new ObjectPath(resourcePath, "sound_click") },
                { "sound_totalWin", new ObjectPath(resourcePath, "sound_totalWin") },
                { "sound_appearPirat", new ObjectPath(resourcePath, "sound_appearPirat") },
                { "sound_coins", new ObjectPath(resourcePath, "sound_coins") },
                { "sound_silverPirate", new ObjectPath(resourcePath, "sound_silverPirate") },
                { "sound_goldPirate", new ObjectPath(resourcePath, "sound_goldPirate") },
            };
        }
    }
}
