// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.CashSquadConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class CashSquadConstants
    {
        public static dynamic ApolloFreeSpinModeIds { get; set; }
        public static dynamic ApolloFsReelEngineId { get; set; }
        public static dynamic ApolloHiLowIconIds { get; set; }
        public static dynamic BigChipIconsIndexes { get; set; }
        public static dynamic CoinGrabModeGameFields { get; set; }
        public static dynamic DefaultReelsModeIds { get; set; }
        public static dynamic DelayForUpdateWinAmountOnAutoSpin { get; set; }
        public static dynamic EasternFreeSpinModeIds { get; set; }
        public static dynamic EasternFsReelEngineId { get; set; }
        public static double[] EasternFsWildIconProbabilities { get; set; }
        public static int[] EasternFsWildMultipliers { get; set; }
        public static dynamic EasternHiLowIconIds { get; set; }
        public static dynamic EngineByFsModeId { get; set; }
        public static dynamic FakeIconsIds { get; set; }
        public static dynamic FastCashIconFakeReelsChangeTextIndexesPerEngine { get; set; }
        public static dynamic FastCashIconRegularIndexes { get; set; }
        public static dynamic FastCashIconRespinIndexes { get; set; }
        public static dynamic FastCashIconRespinSourceIndexes { get; set; }
        public static dynamic FreeSpinModeGameFields { get; set; }
        public static int[] FsActiveReels { get; set; }
        public static dynamic IndependentReelsModeIds { get; set; }
        public static dynamic MajorJackpotIconIndexes { get; set; }
        public static dynamic MappingReels { get; set; }
        public static dynamic PharaonFreeSpinModeIds { get; set; }
        public static dynamic PositionsByGameFieldId { get; set; }
        public static dynamic RegularModeGameFields { get; set; }
        public static dynamic VegasDimmedIcons { get; set; }
        public static dynamic VegasFreeSpinModeIds { get; set; }
    }
}
