/*
 * Names the scene elements that WildRaceMilestoneBonusActionBuilder drives and the single scene
 * resource they live in. BonusResourcePaths and BonusResourceIdMapping are read by
 * WildRaceMilestoneBonusConfiguration when it builds the mini-game set, the mapping after passing
 * through ResourceMappingUtils.ParseDictionary. Each mapping entry binds a name to an ObjectPath
 * with that same name inside MiniGameResourcePath.
 */
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using System.Collections.Generic;

namespace BRITEVEX.PickWildIconBonus.BonusGameContainer
{
    public class WildRaceMilestoneConstants
    {
        /// <summary>
        /// Every ObjectPath in the mapping points into this resource, and BonusResourcePaths lists
        /// only it.
        /// </summary>
        public const string MiniGameResourcePath = "PickWildIconBonus/ReachingWildMilestones/game/scene@.object";

        public const int LastMilestoneGameIndex = 2;

        /// <summary>
        /// The start animation waits on this element's "intro" state, and restore waits on its
        /// "game" state, which has the same name as the element.
        /// </summary>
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
        
        public static string[] BonusResourcePaths = {MiniGameResourcePath};
        
        /// <summary>
        /// The bracketed keys match names the action builder formats: "step_{round}_item_{id}" for
        /// rounds 0, 1 and 2, "item_top_{n}" and "top_sound_{n}". Any element name the builder uses
        /// that matches no key here has no ObjectPath in this mapping.
        /// </summary>
        public static Dictionary<string, ObjectPath> BonusResourceIdMapping = new Dictionary<string, ObjectPath>()
        {
            {BonusMainElement, new ObjectPath(MiniGameResourcePath, BonusMainElement)},
            {WildCollectedElement, new ObjectPath(MiniGameResourcePath, WildCollectedElement)},
            {ItemsElement, new ObjectPath(MiniGameResourcePath, ItemsElement)},
            {BgSoundElement, new ObjectPath(MiniGameResourcePath, BgSoundElement)},
            {IntroSoundElement, new ObjectPath(MiniGameResourcePath, IntroSoundElement)},
            {DimmedSoundElement, new ObjectPath(MiniGameResourcePath, DimmedSoundElement)},
            {ClickSoundElement, new ObjectPath(MiniGameResourcePath, ClickSoundElement)},
            {IntroTextSelectorElement, new ObjectPath(MiniGameResourcePath, IntroTextSelectorElement)},
            {PicksCounterElement, new ObjectPath(MiniGameResourcePath, PicksCounterElement)},
            {PicksCounterTextElement, new ObjectPath(MiniGameResourcePath, PicksCounterTextElement)},
            {"step_0_item_[0..10]", new ObjectPath(MiniGameResourcePath, "step_0_item_[0..10]")},
            {"step_1_item_[0..9]", new ObjectPath(MiniGameResourcePath, "step_1_item_[0..9]")},
            {"step_2_item_[0..8]", new ObjectPath(MiniGameResourcePath, "step_2_item_[0..8]")},
            {"item_top_[0..2]", new ObjectPath(MiniGameResourcePath, "item_top_[0..2]")},
            {"top_sound_[0..2]", new ObjectPath(MiniGameResourcePath, "top_sound_[0..2]")},
        };
    }
}
