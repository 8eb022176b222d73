/*
 * Holds the scene object names, the single scene resource path and the id-to-path mapping shared
 * by the bonus classes. The action builder refers to elements by these names and builds item and
 * top-slot group names that must fall inside the ranged keys. The configuration passes
 * BonusResourcePaths and the parsed BonusResourceIdMapping to the mini-game set.
 */
#region

using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Common;

#endregion

namespace BRITEVEX.PickWildIconBonus.BonusGameContainer
{
    public class CalaveraMilestoneConstants
    {
        public const string MiniGameResourcePath = "PickWildIconBonus/ReachingMilestones/game/scene@.object";
        /// <summary>
        /// The action builder compares RoundId against this value. Only round 2 switches the picks
        /// counter to "play" and shows picks left.
        /// </summary>
        public const int LastMilestoneGameIndex = 2;

        public const string BonusMainElement = "game";
        public const string WildCollectedElement = "wild_collected";

        public const string ItemsElement = "items";

        public const string BgSoundElement = "bonus_bg_sound";
        public const string IntroSoundElement = "intro_sound";
        public const string DimmedSoundElement = "dimmed_sound";
        public const string ClickSoundElement = "click_sound";

        public const string IntroTextSelectorElement = "text_selector";
        public const string PicksCounterElement = "picks_counter";
        public const string PicksCounterTextElement = "picks_counter_txt";

        /// <summary>
        /// This is the only resource path, and every ObjectPath in the mapping points into it.
        /// </summary>
        public static string[] BonusResourcePaths = new[] { MiniGameResourcePath };

        /// <summary>
        /// Each key is mapped to the object of the same name in the one scene. The step_0 to step_2
        /// item ranges shrink by one per round. The item_top and top_sound ranges are indexed by
        /// pick count, since the click response uses ItemPlayedCount for both.
        /// </summary>
        public static Dictionary<string, ObjectPath> BonusResourceIdMapping = new Dictionary<string, ObjectPath>()
        {
            { BonusMainElement,           new ObjectPath(MiniGameResourcePath, BonusMainElement) },
            { WildCollectedElement,       new ObjectPath(MiniGameResourcePath, WildCollectedElement) },

            { ItemsElement,               new ObjectPath(MiniGameResourcePath, ItemsElement) },

            { BgSoundElement,             new ObjectPath(MiniGameResourcePath, BgSoundElement) },
            { IntroSoundElement,          new ObjectPath(MiniGameResourcePath, IntroSoundElement) },
            { DimmedSoundElement,         new ObjectPath(MiniGameResourcePath, DimmedSoundElement) },
            { ClickSoundElement,          new ObjectPath(MiniGameResourcePath, ClickSoundElement) },

            { IntroTextSelectorElement,   new ObjectPath(MiniGameResourcePath, IntroTextSelectorElement) },
            { PicksCounterElement,        new ObjectPath(MiniGameResourcePath, PicksCounterElement) },
            { PicksCounterTextElement,    new ObjectPath(MiniGameResourcePath, PicksCounterTextElement) },

            { "step_0_item_[0..10]",         new ObjectPath(MiniGameResourcePath, "step_0_item_[0..10]") },
            { "step_1_item_[0..9]",          new ObjectPath(MiniGameResourcePath, "step_1_item_[0..9]") },
            { "step_2_item_[0..8]",          new ObjectPath(MiniGameResourcePath, "step_2_item_[0..8]") },

            { "item_top_[0..2]",             new ObjectPath(MiniGameResourcePath, "item_top_[0..2]") },
            { "top_sound_[0..2]",            new ObjectPath(MiniGameResourcePath, "top_sound_[0..2]") },
        };
    }
}
