// Stand-in written from the program's callers (Game480's components): the machine's constants, which no file holds; one class
// in the machine's namespace (stubgen had put a part of it in each namespace its callers import); each typed as its
// callers read it or hand it on.
namespace BRITEVEX.Machines.Games.Game480
{
    public static class CashSquadConstants
    {
        public static int ApolloExpandedWildIcon { get; set; }
        public static int[] ApolloFreeSpinModeIds { get; set; }
        public static int ApolloFsReelEngineId { get; set; }
        public static int[] ApolloHiLowIconIds { get; set; }
        public static int[] BigChipIconsIndexes { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.IIconLocation BigIconPositionInViewReel { get; set; }
        public static int[] BigIconsIndexes { get; set; }
        public static int[] CoinGrabModeGameFields { get; set; }
        public static global::System.Collections.Generic.Dictionary<string, int> DefaultReelsModeIds { get; set; }
        public static int DelayForUpdateWinAmountOnAutoSpin { get; set; }
        public static int[] EasternFreeSpinModeIds { get; set; }
        public static int EasternFsReelEngineId { get; set; }
        public static double[] EasternFsWildIconProbabilities { get; set; }
        public static int[] EasternFsWildMultipliers { get; set; }
        public static int[] EasternHiLowIconIds { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int> EngineByFsModeId { get; set; }
        public static int[] FakeIconsIds { get; set; }
        public static int[][] FastCashIconFakeReelsChangeTextIndexesPerEngine { get; set; }
        public static int[] FastCashIconRegularIndexes { get; set; }
        public static int[] FastCashIconRespinIndexes { get; set; }
        public static int[][] FastCashIconRespinSourceIndexes { get; set; }
        public static int[] FreeSpinModeGameFields { get; set; }
        public static int[] FsActiveReels { get; set; }
        public static string[] GrandJackpotNamesByGameZone { get; set; }
        public static global::System.Collections.Generic.Dictionary<string, int> IndependentReelsModeIds { get; set; }
        public static int[] JoiningExpandingWilds { get; set; }
        public static int[] MajorJackpotIconIndexes { get; set; }
        public static int[][][] MappingReels { get; set; }
        public static int[] PharaonFreeSpinModeIds { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int[]> PositionsByGameFieldId { get; set; }
        public static int[] RegularModeGameFields { get; set; }
        public static int[] VegasDimmedIcons { get; set; }
        public static int[] VegasFreeSpinModeIds { get; set; }
        public static global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.AnticipationBaseTypeConfig> AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGameFieldsGeometryList { get; set; }
        public static int ApolloExpandingWildIcon { get; set; }
        public static global::Monosyne.Size BigIconSize { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotBigIconsContext CashSquadBigIconsContext { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotMultiReelActionDataBuilderContext CashSquadMultiReelActionDataBuilderContext { get; set; }
        public static global::BRITEVEX.Machines.Games.Game480.Slot.Icons.CashSquadReelsModeIdSelector CashSquadReelsModeIdSelector { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotContext CashSquadSlotsContext { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int> ExpandingWildFeatureConfig { get; set; }
        public static int[] ExpandingWilds { get; set; }
        public static int[] FastCashIconIndexes { get; set; }
        public static global::System.Collections.Generic.Dictionary<string, int> FreeSpinsElementsStateNames { get; set; }
        public static int[] FreezeReelIndexes { get; set; }
        public static int[] GameFieldsStartPositions { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot.HideSymbolInfo[] HideSymbolInfoSet { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfo0 { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfo1 { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfo2 { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfo3 { get; set; }
        public static int IconCount { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int> IconIndexFastCashJackpots { get; set; }
        public static global::System.Collections.Generic.KeyValuePair<int, int>[] IconSoundMapping { get; set; }
        public static int[] IconsOnGeneralWin { get; set; }
        public static int[] JackpotIds { get; set; }
        public static string[] JackpotsNames { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.JoiningExpandingWildConfig JoiningExpandingWildConfig0 { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.JoiningExpandingWildConfig JoiningExpandingWildConfig2 { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.JoiningExpandingWildConfig[] JoiningExpandingWildFeatureConfigs { get; set; }
        public static int[] NoLinesEnginesIndexes { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; set; }
        public static int PharaonRegularWildIconIndex { get; set; }
        public static global::BRITEVEX.Machines.Games.Game480.Slot.Icons.RestoredExpandingWildFeatureConfig PharaonRestoredExpandingWildFeatureConfig { get; set; }
        public static global::BRITEVEX.Machines.Slots.Info.SlotParams PharaonSlotParams { get; set; }
        public static global::BRITEVEX.Machines.Slots.Info.SlotParams SlotParams { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.SeriesStopOrderGameFieldsDto[] StopOrderGameFields { get; set; }
        public static int[] SuperStackIconsIndexes { get; set; }
        public static string SuperStackPathPattern { get; set; }
        public static int[] TallIcons { get; set; }
        public static int VegasRegularWildIconIndex { get; set; }
        public static global::BRITEVEX.Machines.Games.Game480.Slot.Icons.RestoredExpandingWildFeatureConfig VegasRestoredExpandingWildFeatureConfig { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
