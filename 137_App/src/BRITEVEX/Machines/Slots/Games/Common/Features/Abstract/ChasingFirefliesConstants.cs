// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.ChasingFirefliesConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class ChasingFirefliesConstants
    {
        public static dynamic AnticipationConfigs { get; set; }
        public static dynamic BonusGameTypes { get; set; }
        public static dynamic FakeReelsConfig { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> GameFieldGeometry { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic IconMapping { get; set; }
        public static dynamic IconSoundMapping { get; set; }
        public static dynamic PersonalJackpotKeysByMachineId { get; set; }
        public static dynamic SlotParams { get; set; }
        public static dynamic WildIconMultipliers { get; set; }
        public static int[] WildIconsIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
