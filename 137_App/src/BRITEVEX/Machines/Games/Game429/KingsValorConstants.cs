// Machine 429's constants (BRITEVEX.Machines.Games.Game429.KingsValorConstants), held by no file, written from their callers
// (429's slot components, and 464 built on them) in the machine's namespace (stubgen had put a copy with null members in a
// namespace its caller imports), with the types the callers hand them to. No caller shows the machine's icon ids, jackpots,
// medals, fake reels or resource mapping: the lists are empty; the one engine is the 5 reels its anticipation describes, in
// the plain 3 rows, with no win lines (429 replaces its line model with the no-win-lines one).
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using Monosyne;

namespace BRITEVEX.Machines.Games.Game429
{
    public static class KingsValorConstants
    {
        public static readonly int[] BonusIconsIds = new int[0];
        public static readonly int[] JackpotIds = new int[0];
        public const int MegaJackpotId = 0;
        public const int GrandJackpotId = 1;
        public static readonly int[] MedalsIds = new int[0];
        public static readonly KeyValuePair<int, int>[] IconMapping = new KeyValuePair<int, int>[0];
        public static readonly Dictionary<string, ObjectPath> ResourceMapping = new Dictionary<string, ObjectPath>();
        public static readonly IFakeReelsConfig[] FakeReelsConfig = new IFakeReelsConfig[0];
        public static readonly GroupsIconComparerInfo[] IconComparerInfos = new GroupsIconComparerInfo[0];
        public static readonly MultiEngineReelMapping[] ReelMapping =
        {
            new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), new Size(5, 3), new WinLinesMapping(1, 0))
        };
    }
}
