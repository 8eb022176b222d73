// Stand-in written from the program's callers (machine 492's components): the machine's constants, which no file holds; one class in
// the machine's namespace (stubgen had split it over two namespaces its callers import), each typed as its callers read it or hand it on.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game492
{
    public static class MolezillaConstants
    {
        public static IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; set; }
        public static List<GameFieldGeometryModel> AnticipationGameFieldsGeometryList { get; set; }
        public static Dictionary<string, int> BackgroundStateNames { get; set; }
        public static Dictionary<int, int> CoinsGrabIconsAnimationMapping { get; set; }
        public static int[] FastCashIconIndexes { get; set; }
        public static int[] FastCashIconRegularIndexes { get; set; }
        public static int[] FastCashIconRespinIndexes { get; set; }
        public static GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static Dictionary<int, int> IconIndexFastCashJackpots { get; set; }
        public static int[] JackpotIconIds { get; set; }
        public static CashSlotContext MolezillaSlotsContext { get; set; }
        public static Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; set; }
        public static int[][] ReSpinSourceIconReplaceWithoutFastCashIcons { get; set; }
        public static int[] ReSpinTargetIconReplace { get; set; }
        public static int[][] RegularSpinSourceIconReplace { get; set; }
        public static int[] RegularSpinTargetIconReplace { get; set; }
        public static SlotParams SlotParams { get; set; }
        public static int[] SocialIconsIds { get; set; }
        public static KeyValuePair<int, int>[] SoundMapping { get; set; }
        public static WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
