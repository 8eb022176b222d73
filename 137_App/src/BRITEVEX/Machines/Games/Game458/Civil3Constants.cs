// Machine 458's constants (BRITEVEX.Machines.Games.Game458.Civil3Constants), held by no file, written from their caller (458's
// slot components) in the machine's namespace (stubgen had put a copy with null members in a namespace its caller imports),
// with the types the caller hands them to. What the code shows: the engine's 5 reels and its 20 win lines from 1 (458's reel
// config), the progress reset event and the feature the siblings 444 and 507 rebuild on it. No caller shows the machine's icon
// ids, icon replacements or progress bar resources: the lists are empty, the sticky wild is icon 0, the rows the plain 3; its
// collecting item's icon (the fly-icon feature reads it by the item its start answer gives) is its sibling 507's, item 29's 5.
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game458
{
    public static class Civil3Constants
    {
        public static readonly SlotParams SlotParams = new SlotParams(3, 5);
        public static readonly WinLinesMapping WinLinesMapping = new WinLinesMapping(1, 20);
        public static readonly int[] ScatterIconIds = new int[0];
        public const int StickyWildIconIds = 0;
        public static readonly int[] DetectIconsIds = new int[0];
        public static readonly IconReplacementBuilderConfiguration[] BeforeFeatureChangeIconIds = new IconReplacementBuilderConfiguration[0];
        public static readonly IconReplacementBuilderConfiguration[] AfterFeatureChangeIconIds = new IconReplacementBuilderConfiguration[0];
        public static readonly Dictionary<int, int[]> ReplaceIconsMap = new Dictionary<int, int[]>();
        public static readonly GroupsIconComparerInfo[] IconComparerInfos = new GroupsIconComparerInfo[0];
        public static readonly Dictionary<int, int> CollectingItemsMap = new Dictionary<int, int> { { 29, 5 } };
        public const string ProgressResetedEventName = "ProgressReseted";
        public const string ProgressiveMeterFeatureId = "ProgressiveBarFeature";

        public static Dictionary<string, ObjectPath> GetProgressBarResourceIdMapping() => new Dictionary<string, ObjectPath>();
    }
}
