// Written from the program's callers (HeadsOrTailsConfiguration, HeadsOrTailsActionBuilder, HeadsOrTailsInputProcessor):
// the heads-or-tails bonus's scenes, the ids its animations name, and the coins' features. No file shows the values: the
// scene paths, the coin count (20) and the features are ours. A coin's feature is 2 × the round it scores on + its face
// (even: heads, odd: tails), so round r's coins are features 2r and 2r + 1; the last click (round 7) settles round 7's
// row (features 14, 15) and round 8's (16, 17).
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.HeadsOrTailsBonus.BonusGameContainer
{
    public static class HeadsOrTailsConstants
    {
        public const string BonusResourcePath = "CoinsBonus/HeadsOrTails/game/scene@.object";
        public const string StartPopupResourcePath = "CoinsBonus/HeadsOrTails/game/scene_start@.object";
        public const string EndPopupResourcePath = "CoinsBonus/HeadsOrTails/game/scene_end@.object";

        public const string HeadsButtonId = "btn_heads";
        public const string TailsButtonId = "btn_tails";
        public const string InfoButtonId = "btn_info";
        public const string HelpCloseButtonId = "btn_close";

        public static readonly string[] BonusResourcePaths = { BonusResourcePath, StartPopupResourcePath, EndPopupResourcePath };

        public static readonly int[] PenultimateRoundCoinsIds = { 14, 15 };
        public static readonly int[] LastRoundCoinsIds = { 16, 17 };

        /// <summary>Round id → the features of the coins that score on it.</summary>
        public static readonly int[][] RestoringMap =
        {
            new[] { 0, 1 }, new[] { 2, 3 }, new[] { 4, 5 }, new[] { 6, 7 }, new[] { 8, 9 },
            new[] { 10, 11 }, new[] { 12, 13 }, new[] { 14, 15 }, new[] { 16, 17 },
        };

        public static readonly Dictionary<string, ObjectPath> BonusResourceIdMapping = Mapping();

        private static Dictionary<string, ObjectPath> Mapping()
        {
            var mapping = new Dictionary<string, ObjectPath>
            {
                { "start_popup", new ObjectPath(StartPopupResourcePath, "start_popup") },
                { "btn_start", new ObjectPath(StartPopupResourcePath, "btn_start") },
                { "end_popup", new ObjectPath(EndPopupResourcePath, "end_popup") },
                { "txt_total_win", new ObjectPath(EndPopupResourcePath, "txt_total_win") },
                { "btn_backToGame", new ObjectPath(EndPopupResourcePath, "btn_backToGame") },
            };
            foreach (var id in new[]
                {
                    "game", "prize", "prize_parent", "pin_prize", "multiplayer", "pick_anim", HeadsButtonId, TailsButtonId, InfoButtonId,
                    HelpCloseButtonId, "help_pages", "coin_[0..19]", "icon_[0..19]", "x[0..8]", "multiplayer_[0..8]", "multiplayer_1_[0..8]",
                    "multiplayer_pin_[0..8]", "tally_flying_[0..8]", "tallyCoins_[0..8]", "sound_bg", "sound_start", "sound_intro",
                    "sound_btnBackToGame", "sound_rotation", "sound_coin_highlighting", "sound_win", "sound_flying", "sound_flying_col",
                    "sound_final_prize",
                })
                mapping.Add(id, new ObjectPath(BonusResourcePath, id));
            return mapping;
        }
    }
}
