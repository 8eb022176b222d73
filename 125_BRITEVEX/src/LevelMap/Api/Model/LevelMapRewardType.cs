/*
 * Defines the known reward type strings as constants and gathers all fourteen in RewardTypesList.
 * IsExists searches that list to tell whether a string is a known reward type. The match is exact
 * and ordinal, so "coins" is found and "Coins" is not.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.LevelMap.Api.Model
{
    public static class LevelMapRewardType
    {
        public const string OpenMachines = "open_machines";
        public const string Ballinko = "ballinko";
        public const string Coins = "coins";
        public const string OpenPiggy = "open_piggy";
        public const string FreePiggy = "free_piggy";
        public const string OpenAlbum = "open_album";
        public const string GameMania = "game_mania";
        public const string LevelBoomBooster = "level_boom_booster";
        public const string DoubleXp = "double_xp";
        public const string OpenClans = "open_clans";
        public const string Gems = "gems";
        public const string ClubPoints = "club_points";
        public const string SurpriseGift = "surprise_gift";
        public const string FinishMap = "finish_map";

        /// <summary>
        /// A constant that is added above but not here makes IsExists return false for that
        /// constant.
        /// </summary>
        public static readonly IReadOnlyList<string> RewardTypesList = new[]
        {
            OpenMachines,
            Ballinko,
            Coins,
            OpenPiggy,
            FreePiggy,
            OpenAlbum,
            GameMania,
            LevelBoomBooster,
            DoubleXp,
            OpenClans,
            Gems,
            ClubPoints,
            SurpriseGift,
            FinishMap
        };

        /// <summary>
        /// Does a linear search over the fourteen entries. Null returns false, because no entry is
        /// null.
        /// </summary>
        public static bool IsExists(string rewardType)
        {
            return RewardTypesList.Contains(rewardType);
        }
    }
}
