// Machine 488's constants (BRITEVEX.Machines.Games.Game488.ChasingFirefliesConstants), held by no file, written from their
// callers (488's slot components and features, and 13488/13497 built on it) with the types the callers hand them to. No
// caller shows their values: the lists are empty and the slot params the plain 3 rows by 5 reels of the machine's siblings.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game488
{
    public static class ChasingFirefliesConstants
    {
        public static readonly int[] WildIconsIds = new int[0];
        public static readonly int[] ScatterAndWildIconsIds = new int[0];
        public static readonly int[] HighIconsIds = new int[0];
        public static readonly int[] LowIconsIds = new int[0];

        /// <summary>The multiplier a wild icon stands for (its states are named by it), by icon id.</summary>
        public static readonly Dictionary<int, int> WildIconMultipliers = new Dictionary<int, int>();

        public static readonly string[] BonusGameTypes = new string[0];

        public static readonly KeyValuePair<int, int>[] IconMapping = new KeyValuePair<int, int>[0];
        public static readonly KeyValuePair<int, int>[] IconSoundMapping = new KeyValuePair<int, int>[0];

        public static readonly SlotParams SlotParams = new SlotParams(3, 5);
        /// <summary>The win lines of engine 0 (13488 reads them by index); no caller shows its lines: none, as the multi-engine
        /// reel config gives an engine without its own.</summary>
        public static readonly WinLinesMapping[] WinLinesMapping = { new WinLinesMapping(1, 0) };
        public static readonly IFakeReelsConfig[] FakeReelsConfig = new IFakeReelsConfig[0];
        public static readonly GroupsIconComparerInfo[] IconComparerInfos = new GroupsIconComparerInfo[0];
        public static readonly IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs = new AnticipationBaseTypeConfig[0];
        public static readonly List<GameFieldGeometryModel> GameFieldGeometry = new List<GameFieldGeometryModel>();
        public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId = new Dictionary<int, PersonalJackpotKeysDto>();
    }
}
