/*
 * Holds the game's fixed settings: popup scene paths, feature ids, icon indices, and lookup tables
 * that link those indices. The two multiplier wilds, WildX2IconIndex and WildX3IconIndex, appear
 * in most tables. WildMultiplierMap gives their factor and SmallMultiplierMapping their mapped
 * index. TallIconMapping pairs them, and the two cheat wilds, with WildIconIndex. The readonly
 * arrays and dictionaries are shared, mutable objects, so changing their contents at runtime
 * affects every reader.
 */
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot
{
    public static class SecretAgentConstants
    {
        public const string NudgingWildPath = "slot/popups/nudging/scene.object";
        public const string WildReelResourcePath = "slot/popups/wildReel/scene.object";
        public const string WildReelFusionResourcePath = "slot/popups/multiplier/scene.object";

        public const string WildMultiplierFeatureId = "StackWildMultiplierFeature";
        public const int NudgingIconReplacementFeatureId = 0;

        public const int WildX2IconIndex = 16;
        public const int WildX3IconIndex = 17;

        public const int MappedWildX2IconIndex = 26;
        public const int MappedWildX3IconIndex = 27;

        public const int WildIconIndex = 3;
        public const int FreeSpinScatterIconIndex = 18;
        public const int FlyCoinIconIndex = 2;
        public const int FlyCoinIconIndexOnFakeReels = 20;
        public const int FakeReelMysteryStackIconId = 22;
        /// <summary>
        /// ViewReelsIconTextReplacementComponent is configured to use this as ReplaceIconId for
        /// FlyCoinIconIndex.
        /// </summary>
        public const int ReplaceFlyCoinIconIndex = 15;

        public const int CheatFirstReelWildIconIndex = 19;
        public const int CheatThirdReelWildIconIndex = 21;
        public const int StartIconIndexExceptScatter = 2;
        /// <summary>
        /// WildFeatureConfig reads this array while it is built, for both multiplier wilds.
        /// </summary>
        public static readonly int[] WildReels = { 1, 2, 3 };

        public static readonly int[] ReplacingIconsSource =
            {
                4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14
            };

        /// <summary>
        /// Static field initializers run in textual order, so WildReels must stay declared above
        /// this array; if it moved below, both ReelsIconInfo constructors would receive null.
        /// </summary>
        public static readonly ReelsIconInfo[] WildFeatureConfig =
            {
                new ReelsIconInfo(WildX2IconIndex, WildReels),
                new ReelsIconInfo(WildX3IconIndex, WildReels)
            };

        /// <summary>
        /// Maps WildX2IconIndex to 2 and WildX3IconIndex to 3; indexing it with any other icon
        /// throws KeyNotFoundException, so arbitrary icons need TryGetValue.
        /// </summary>
        public static readonly IDictionary<int, int> WildMultiplierMap = new Dictionary<int, int>
            {
                {WildX2IconIndex, 2},
                {WildX3IconIndex, 3}
            };

        public const int LinesCount = 40;

        public const string WildMixSetId = "WildMixSet";

        public const string RenderTargetParticlesId = "rt_particles";
        public const string SoundAnimId = "sound_anim";
        public const string ItemRenderTargetId = "rt_item";

        /// <summary>
        /// Used as a string.Format pattern, so factor 3 gives "x3"; IconPositionPattern likewise
        /// turns 2 into "icon_2".
        /// </summary>
        public const string MultiplierTextPattern = "x{0}";

        public const string TransformationId = "transformation";
        public const string SoundTransformationId = "sound_transformation";
        public const string IconPositionPattern = "icon_{0}";

        public const string HightLightId = "highlight";

        public const int ProgressiveMeterFeatureStateId = 0;

        public static readonly KeyValuePair<int, int>[] TallIconMapping = new[]
            {
                new KeyValuePair<int, int>(WildX2IconIndex, WildIconIndex),
                new KeyValuePair<int, int>(WildX3IconIndex, WildIconIndex),
                new KeyValuePair<int, int>(CheatFirstReelWildIconIndex, WildIconIndex),
                new KeyValuePair<int, int>(CheatThirdReelWildIconIndex, WildIconIndex),
            };

        /// <summary>
        /// Pairs FreeSpinScatterIconIndex (18) with icon 1, the same two ids that IconComparerInfos
        /// groups together.
        /// </summary>
        public static readonly KeyValuePair<int, int>[] ScatterIconMapping = new[]
            {
                new KeyValuePair<int, int>(FreeSpinScatterIconIndex, 1)
            };

        /// <summary>
        /// Sends 16 to 26 and 17 to 27 through the Mapped constants; unlike WildMultiplierMap it is
        /// typed as a concrete Dictionary.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<int, int> SmallMultiplierMapping = new System.Collections.Generic.Dictionary<int, int>
                {
                    {WildX2IconIndex,MappedWildX2IconIndex},
                    {WildX3IconIndex,MappedWildX3IconIndex}
                };

        public const double TwoPercents = 2.0;

        //when player catch wild on nudging reel, it's shows sticky wilds on others reels
        public static readonly ReelIconInfo[] NudgingStickyWildIcons =
            {
                new ReelIconInfo(1, WildX2IconIndex),
                new ReelIconInfo(2, WildX2IconIndex),
                new ReelIconInfo(3, WildX2IconIndex),
                new ReelIconInfo(1, WildX3IconIndex),
                new ReelIconInfo(2, WildX3IconIndex),
                new ReelIconInfo(3, WildX3IconIndex)
            };

        /// <summary>
        /// Two comparer groups, {1, 18} and {3} alone, both using
        /// SimpleIconComparer.CompareIconsYandX; each icon render component in SlotComponents381
        /// builds its comparer factory from this array.
        /// </summary>
        public static readonly GroupsIconComparerInfo[] IconComparerInfos =
            {
                new GroupsIconComparerInfo(new[] { 1, 18 }, SimpleIconComparer.CompareIconsYandX),
                new GroupsIconComparerInfo(new[] { 3}, SimpleIconComparer.CompareIconsYandX),
            };
    }
}
