// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.MolezillaConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class MolezillaConstants
    {
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGameFieldsGeometryList { get; set; }
        public static dynamic BackgroundStateNames { get; set; }
        public static dynamic CoinsGrabIconsAnimationMapping { get; set; }
        public static int[] FastCashIconIndexes { get; set; }
        public static dynamic FastCashIconRegularIndexes { get; set; }
        public static dynamic FastCashIconRespinIndexes { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int> IconIndexFastCashJackpots { get; set; }
        public static dynamic JackpotIconIds { get; set; }
        public static dynamic MolezillaSlotsContext { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; set; }
        public static int[][] ReSpinSourceIconReplaceWithoutFastCashIcons { get; set; }
        public static int[] ReSpinTargetIconReplace { get; set; }
        public static int[][] RegularSpinSourceIconReplace { get; set; }
        public static int[] RegularSpinTargetIconReplace { get; set; }
        public static dynamic SlotParams { get; set; }
        public static int[] SocialIconsIds { get; set; }
        public static dynamic SoundMapping { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
