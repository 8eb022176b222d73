/*
 * Holds the static configuration for game 456: slot parameters, icon ids, per-reel and per-group
 * icon id tables, free-spin mode labels, anticipation settings, string ids for animation states
 * and resources, and per-machine jackpot and bonus keys. Other classes read these fields directly.
 * The icon ids are compile-time constants, so the static initializers that use them do not depend
 * on where the constants are declared.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using BRITEVEX.Machines.Games.Game456.Slot.Wild;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game456.Slot
{
    public class AmazeMeConstants
    {
        /// <summary>
        /// Positional arguments whose meaning is set by the SlotParams constructor; the stack entry
        /// uses StackedIconId, and BonusIconId is the only id in its array.
        /// </summary>
        public static readonly SlotParams SlotParams = new SlotParams(
            4,
            5,
            new[] {1},
            null,
            null,
            new List<Symbol> {new Stack(StackedIconId, 2, 1)},
            false,
            new[] {BonusIconId},
            null,
            0,
            1,
            -1,
            true,
            false
        );

        public static readonly WinLinesMapping[] WinLinesMapping = {
            new WinLinesMapping(1, 100)};
        
        /// <summary>
        /// Gives each of these six ids, where 1 equals WildIconId, its own single-member group
        /// compared through CompareIconsYandX, rather than grouping any two ids together.
        /// </summary>
        public static GroupsIconComparerInfo[] IconComparerInfos =
            new[] {1, BonusIconId, StaticWildIconId, TransformKtoWildIconId, TransformQtoWildIconId, TransformJtoWildIconId}
                .Select(iconId => new GroupsIconComparerInfo(new[] {iconId},
                    SimpleIconComparer.CompareIconsYandX)).ToArray();

        public const int StackedIconId = 2;
        public const int WildIconId = 1;
        public const int BonusIconId = 13;
        public const int StaticWildIconId = 30;
        public const int TransformKtoWildIconId = 27;
        public const int TransformQtoWildIconId = 28;
        public const int TransformJtoWildIconId = 29;

        /// <summary>
        /// BonusIconId plus ids 14 to 25, which are exactly the ids spread over
        /// AmazeIconsByReelMapping and the anticipation TargetIconIds.
        /// </summary>
        public static readonly List<int> SingleViewReelIconsIds = new List<int>
        {
            BonusIconId,
            14, 15, 16,
            17, 18, 19,
            20, 21, 22,
            23, 24, 25
        };

        public const string WildBannerId = "wild_banner";
        public const string ShadowResourcePath = "slot/popups/Shadow/scene.object";
        
        public const string AmazeTransitionPlayerChanel = "AmazeTransitionChanel";
        public const string AmazeTransitionFeatureId = "AmazeTransitionFeature";
        public const string AmazeLettersHolder = "letters_holder";
        public const string ShowAnimStateId = "anim_final";
        public const string LighteningAnimStateId = "lightening_anim";
        public const string WelcomeStateId = "welcome";
        public const string WelcomeHideStateId = "welcome_hide";
        
        public const int TimeToMoveIcon = 1800;
        public const int DelayBeforeHideIcons = 1250;
        
        public const int ShadowAnticipationState = 0;
        public const int ShadowTransitionState = 1;

        /// <summary>
        /// Reel indices inside the 0 to 4 key range of AmazeIconsByReelMapping.
        /// </summary>
        public const int ReelIdForInitFeature = 0;
        public const int ReelIdForStartFeature = 3;
        public const int ReelIdForAnimFeature = 4;

        /// <summary>
        /// Maps each reel index 0 to 4 to three icon ids; reels 0 and 2 share 14, 15 and 16, so an
        /// id does not identify a single reel.
        /// </summary>
        public static readonly Dictionary<int, List<int>> AmazeIconsByReelMapping = new Dictionary<int, List<int>>
        {
            { 0, new List<int> { 14, 15, 16 } },
            { 1, new List<int> { 17, 18, 19 } },
            { 2, new List<int> { 14, 15, 16 } },
            { 3, new List<int> { 20, 21, 22 } },
            { 4, new List<int> { 23, 24, 25 } }
        };
        
        /// <summary>
        /// Each key takes the same position from every distinct reel group: 8 takes the first of
        /// 14-16, 17-19, 20-22 and 23-25, 9 the second, and 10 the third.
        /// </summary>
        public static readonly Dictionary<int, List<int>> LowIconsByAmazeIconsMapping = new Dictionary<int, List<int>>
        {
            { 8, new List<int> { 14, 17, 20, 23 } },
            { 9, new List<int> { 15, 18, 21, 24 } },
            { 10, new List<int> { 16, 19, 22, 25 } },
        };
        
        /// <summary>
        /// Seven modes: 0 to 2 name one letter, 3 to 5 a pair and 6 all of K, Q and J, the same
        /// letters as the three Transform*toWild ids.
        /// </summary>
        public static readonly Dictionary<int, string> FsModeMapping = new Dictionary<int, string>
        {
            { 0, "K" },
            { 1, "Q" },
            { 2, "J" },
            { 3, "KQ" },
            { 4, "KJ" },
            { 5, "QJ" },
            { 6, "KQJ" }
        };

        public static readonly IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfiguration =
            new []
            {
                new AnticipationBaseTypeConfig()
                {
                    // One icon per reel over five reels, with IconsMinNumForAnticipation set to 4,
                    // one below IconsNumForWin.
                    TargetIconIds = new List<int> { 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25},
                    PossibleIconsAmountPerReels  = new List<int>{1, 1, 1, 1, 1},
                    Priority = 0,
                    GameFieldId = 0,
                    AnticipatorId = 0,
                    IconsNumForWin = 5,
                    SpinSpeed = 3500,
                    IconsMinNumForAnticipation = 4,
                    AdditionalTimeInContinuous = 3000,
                    AnticipationAccelerateTime = 20
                }
            };

        
        /// <summary>
        /// Keyed by the same two machine ids as BonusTypeByMachineId; an indexer lookup with any
        /// other id throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId =
            new Dictionary<int, PersonalJackpotKeysDto>
            {
                { 456, new PersonalJackpotKeysDto("amazeMe", "AmazeMe", "am", "am_") },
                { 11456, new PersonalJackpotKeysDto("amazeMeSlotoquest", "AmazeMeSlotoquest", "amsq", "am_") }
            };
        
        public static readonly Dictionary<int, string> BonusTypeByMachineId =
            new Dictionary<int, string>
            {
                { 456, "AmazeMeDice" },
                { 11456, "AmazeMeDiceSlotoQuest" }
            };
    }
}
