// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorConstants is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorConstants
    {
        public static dynamic BonusIconsIds { get; set; }
        public static dynamic FakeReelsConfig { get; set; }
        public static int GrandJackpotId { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic IconMapping { get; set; }
        public static int[] JackpotIds { get; set; }
        public static int[] MedalsIds { get; set; }
        public static int MegaJackpotId { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelMapping[] ReelMapping { get; set; }
        public static dynamic ResourceMapping { get; set; }
    }
}
