// Machine 444's constants (BRITEVEX.Machines.Games.Game444.Slot.MyDearPuppyConstants), held by no file, written from their
// callers (444's slot components and 507 built on them) in the one namespace every caller sees (stubgen had put two copies
// with null members in namespaces its callers import), with the types the callers hand them to. What the code shows: the
// three game fields' sizes and the fields of the re-spins (444's reel config: a 5x3 main field, split during re-spins into a
// 1x3 column and a 4x3 block), the default background sound config (458's). No caller shows the machine's icon ids, win lines,
// stop order or fake reels: the lists are empty, each field has no win lines, and the two oversize
// icons the fake-reels rules key by are the first two ids.
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using Monosyne;

namespace BRITEVEX.Machines.Games.Game444.Slot
{
    public static class MyDearPuppyConstants
    {
        public static readonly Size[] GameFieldSizes = { new Size(5, 3), new Size(1, 3), new Size(4, 3) };
        public static readonly int[] ReSpinsGameFieldIds = { 1, 2 };
        public static readonly WinLinesMapping[] WinLinesMapping = { new WinLinesMapping(1, 0), new WinLinesMapping(1, 0), new WinLinesMapping(1, 0) };
        public static readonly int[] ScatterIconIds = new int[0];
        public static readonly int[] OverSizeIcons = { 0, 1 };
        public static readonly int[] HiLowIconIndexes = new int[0];
        public static readonly GroupsIconComparerInfo[] IconComparerInfos = new GroupsIconComparerInfo[0];
        public static readonly IFakeReelsConfig[] FakeReelsConfig = new IFakeReelsConfig[0];
        public static readonly SeriesStopOrderGameFieldsDto[] StopOrderGameFields = new SeriesStopOrderGameFieldsDto[0];
        public static readonly Dictionary<int, int> CollectingItemsMap = new Dictionary<int, int>();

        public static Dictionary<string, SoundActionConfig> GetCustomSoundConfig() => SoundActionConfig.CreateDefaultConfig();

        /// <summary>The progress bar's resources by the ids its action builder asks for, each in the scene of the provider the
        /// progress bar component names (the bar, its lock, the curtain, the unlock tooltip, the sounds) under its own id.</summary>
        public static Dictionary<string, ObjectPath> GetProgressBarResourceIdMapping()
        {
            var mapping = new Dictionary<string, ObjectPath>();
            foreach (var (provider, ids) in new[]
                     {
                         ("progressiveBar", new[] { "progress_bar", "items", "txt_collect", "splash_after_fly", "startAnim", "collect" }),
                         ("lockProgressiveBar", new[] { "lockProgressive", "txt_collectDim" }),
                         ("curtainProgressBar", new[] { "curtainProgressBar" }),
                         ("betUnlockTooltip", new[] { "tooltipUnlock" }),
                         ("progressiveBarSounds", new[] { "emotion_progress_0", "emotion_progress_1", "emotion_progress_2", "emotion_progress_3" }),
                     })
                foreach (var id in ids)
                    mapping[id] = new ObjectPath(provider, id);
            return mapping;
        }
    }
}
