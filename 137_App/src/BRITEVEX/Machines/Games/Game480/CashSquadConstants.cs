// Stand-in written from the program's callers (Game480's components): the machine's constants, which no file holds; one class
// in the machine's namespace (stubgen had put a part of it in each namespace its callers import).
namespace BRITEVEX.Machines.Games.Game480
{
    public static class CashSquadConstants
    {
        public static int ApolloExpandedWildIcon { get; set; }
        public static dynamic ApolloFreeSpinModeIds { get; set; }
        public static int ApolloFsReelEngineId { get; set; }
        public static dynamic ApolloHiLowIconIds { get; set; }
        public static dynamic BigChipIconsIndexes { get; set; }
        public static dynamic BigIconPositionInViewReel { get; set; }
        public static dynamic BigIconsIndexes { get; set; }
        public static dynamic CoinGrabModeGameFields { get; set; }
        public static global::System.Collections.Generic.Dictionary<string, int> DefaultReelsModeIds { get; set; }
        public static dynamic DelayForUpdateWinAmountOnAutoSpin { get; set; }
        public static dynamic EasternFreeSpinModeIds { get; set; }
        public static int EasternFsReelEngineId { get; set; }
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
        public static dynamic GrandJackpotNamesByGameZone { get; set; }
        public static global::System.Collections.Generic.Dictionary<string, int> IndependentReelsModeIds { get; set; }
        public static dynamic JoiningExpandingWilds { get; set; }
        public static dynamic MajorJackpotIconIndexes { get; set; }
        public static dynamic MappingReels { get; set; }
        public static dynamic PharaonFreeSpinModeIds { get; set; }
        public static dynamic PositionsByGameFieldId { get; set; }
        public static dynamic RegularModeGameFields { get; set; }
        public static dynamic VegasDimmedIcons { get; set; }
        public static dynamic VegasFreeSpinModeIds { get; set; }
        public static dynamic AnticipationConfigs { get; set; }
        public static dynamic AnticipationGameFieldsGeometryList { get; set; }
        public static dynamic ApolloExpandingWildIcon { get; set; }
        public static dynamic BigIconSize { get; set; }
        public static dynamic CashSquadBigIconsContext { get; set; }
        public static dynamic CashSquadMultiReelActionDataBuilderContext { get; set; }
        public static dynamic CashSquadReelsModeIdSelector { get; set; }
        public static dynamic CashSquadSlotsContext { get; set; }
        public static dynamic ExpandingWildFeatureConfig { get; set; }
        public static dynamic ExpandingWilds { get; set; }
        public static dynamic FastCashIconIndexes { get; set; }
        public static dynamic FreeSpinsElementsStateNames { get; set; }
        public static dynamic FreezeReelIndexes { get; set; }
        public static dynamic GameFieldsStartPositions { get; set; }
        public static dynamic HideSymbolInfoSet { get; set; }
        public static dynamic IconComparerInfo0 { get; set; }
        public static dynamic IconComparerInfo1 { get; set; }
        public static dynamic IconComparerInfo2 { get; set; }
        public static dynamic IconComparerInfo3 { get; set; }
        public static dynamic IconCount { get; set; }
        public static dynamic IconIndexFastCashJackpots { get; set; }
        public static dynamic IconSoundMapping { get; set; }
        public static dynamic IconsOnGeneralWin { get; set; }
        public static dynamic JackpotIds { get; set; }
        public static dynamic JackpotsNames { get; set; }
        public static dynamic JoiningExpandingWildConfig0 { get; set; }
        public static dynamic JoiningExpandingWildConfig2 { get; set; }
        public static dynamic JoiningExpandingWildFeatureConfigs { get; set; }
        public static dynamic NoLinesEnginesIndexes { get; set; }
        public static dynamic PersonalJackpotKeysByMachineId { get; set; }
        public static dynamic PharaonRegularWildIconIndex { get; set; }
        public static dynamic PharaonRestoredExpandingWildFeatureConfig { get; set; }
        public static dynamic PharaonSlotParams { get; set; }
        public static dynamic SlotParams { get; set; }
        public static dynamic StopOrderGameFields { get; set; }
        public static dynamic SuperStackIconsIndexes { get; set; }
        public static dynamic TallIcons { get; set; }
        public static dynamic VegasRegularWildIconIndex { get; set; }
        public static dynamic VegasRestoredExpandingWildFeatureConfig { get; set; }
        public static dynamic WinLinesMapping { get; set; }
    }
}
