// The program's own MolezillaSocialBonusGameConstants, held by no file: written from its callers (the action builder, the
// reels and the mole and environment controllers). The scene paths are the module's; the object ids are the ones the
// callers name. Ours (no file shows them): the number of levels, the state and sound names of the item, thunder and
// tomato mappings, the mole's step timings and the tutorial type; each is marked "ours".
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer
{
    public static class MolezillaSocialBonusGameConstants
    {
        public const string MainContainerId = "game";

        /// <summary>Reels: one per player slot (the action builder makes eight).</summary>
        public const int ReelsCount = 8;

        /// <summary>Mole pins: the mole controller walks it between pins 0 and 8.</summary>
        public const int MolePinsCount = 9;

        /// <summary>Ours: the levels of a game (the health tooltip is not shown on level 2, the last).</summary>
        public const int LevelsCount = 3;

        /// <summary>Ours: the tutorial whose availability shows the information tooltip.</summary>
        public const string TutorialType = "MolezillaSocialBonus";

        /// <summary>The mole's facing (-1 left, 1 right) as its state names spell it ("idle_left_repeat").</summary>
        public static readonly Dictionary<int, string> MoleDirections = new Dictionary<int, string>
        {
            { -1, "left" },
            { 1, "right" }
        };

        /// <summary>Ours: the mole's step timings per level (a 600 ms step less 100 and 150 ms leaves 350 ms of move).</summary>
        public static readonly Dictionary<int, MoleSettings> MoleSettingsMapping = Enumerable.Range(0, LevelsCount)
            .ToDictionary(level => level, level => new MoleSettings
            {
                StepStartDuration = 100, StepEndDuration = 150, TurnDuration = 300, StepDuration = 600
            });

        /// <summary>Ours: the reel icon's state per item.</summary>
        public static readonly Dictionary<ItemType, string> ItemStateMapping = ItemStates("");

        /// <summary>Ours: the item's state while it flies from the reel to the mole.</summary>
        public static readonly Dictionary<ItemType, string> ItemFlyingMapping = ItemStates("_flying");

        /// <summary>Ours: the item's state when it hits the mole.</summary>
        public static readonly Dictionary<ItemType, string> ItemExplosionMapping = ItemStates("_explosion");

        /// <summary>Ours: the item's state on its stopped reel.</summary>
        public static readonly Dictionary<ItemType, string> ItemAnimationMapping = ItemStates("_anim");

        /// <summary>Ours: the thunder's state per level.</summary>
        public static readonly Dictionary<int, string> ThunderAnimStateMapping =
            Enumerable.Range(0, LevelsCount).ToDictionary(level => level, level => $"thunder_{level}");

        /// <summary>Ours: the squashed tomato's sound per level.</summary>
        public static readonly Dictionary<int, string> TomatoSquashedSoundMapping =
            Enumerable.Range(0, LevelsCount).ToDictionary(level => level, level => $"tomato_squashed_{level}");

        /// <summary>
        /// Every object the builders and controllers name, in the given scene: per reel or player slot, per mole pin, per
        /// level, and the single ones (sounds included, as the sound factory finds them by id).
        /// </summary>
        public static Dictionary<string, ObjectPath> InGameIdMapping(string sceneObjectPath)
        {
            var perSlot = new[]
            {
                "item_{0}_0", "item_{0}_1", "pin_start_{0}", "pin_stop_{0}", "pin_bound_{0}", "pin_out_{0}", "item_lock_{0}",
                "item_anim_{0}", "player_health_{0}", "text_multiplayer_{0}", "reel_multiplayer_{0}", "avatar_{0}", "player_{0}",
                "avatar_image_{0}"
            };
            var perLevel = new[]
            {
                "aim_pin_{0}", "multiplier_{0}", "multiplier_run_away_{0}", "multiplier_txt_{0}", "multiplier_run_away_txt_{0}",
                "mole_{0}", "small_mole_{0}", "tooltip_mole_{0}", "bg_sound_{0}"
            };
            var single = new[]
            {
                MainContainerId, "item_holder", "runaway_popup", "knockout_popup", "health_tooltip", "screen_shadow", "sound_btn",
                "thunder_anim", "moles_bg", "information_tooltip", "progress_bar", "small_mole_frame_0", "mole_holder",
                "progress_frame_anim", "bar_end", "mole_hole", "mole_explosion", "mole_jump", "mole_jumps_down_hole",
                "mole_defeated_falls", "hearts_reset", "watermelon_thrown", "watermelon_hits", "plus_one_multiplier",
                "player_loses_heart", "reel_spin_sound"
            };
            return single
                .Concat(TomatoSquashedSoundMapping.Values)
                .Concat(perSlot.SelectMany(id => Enumerable.Range(0, ReelsCount).Select(slot => string.Format(id, slot))))
                .Concat(perLevel.SelectMany(id => Enumerable.Range(0, LevelsCount).Select(level => string.Format(id, level))))
                .Concat(Enumerable.Range(0, MolePinsCount).Select(pin => $"mole_pin_{pin}"))
                .ToDictionary(id => id, id => new ObjectPath(sceneObjectPath, id));
        }

        private static Dictionary<ItemType, string> ItemStates(string suffix) => new Dictionary<ItemType, string>
        {
            { ItemType.TOMATO, "tomato" + suffix },
            { ItemType.WATERMELON, "watermelon" + suffix },
            { ItemType.PUMPKIN, "pumpkin" + suffix }
        };
    }
}
