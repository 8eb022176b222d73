// Stand-in written from the program's callers (Game469's and Game504's components): the machine's constants, which no file holds; one class in the
// machine's namespace.
namespace BRITEVEX.Machines.Games.Game469
{
    /// <summary>
    /// Holds machine 469's configuration as static auto-properties with public setters, so each
    /// value is process-wide shared state: whoever assigns last decides what every reader sees.
    /// None has an initialiser. The array, list, dictionary and dynamic properties therefore read
    /// as null until some caller assigns them.
    /// </summary>
    public static class VeniceJackpotConstants
    {
        public static global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.AnticipationBaseTypeConfig> AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGameFieldsGeometryList { get; set; }
        public static string[] BonusGameTypes { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int> ExpandingWildFeatureConfig { get; set; }
        public static int[] ExpandingWilds { get; set; }
        /// <summary>
        /// Dynamic properties are bound at run time. A misspelt member or a wrongly shaped assigned
        /// object fails only when the reading code runs, not at compile time.
        /// </summary>
        public static dynamic FakeIconProbabilities { get; set; }
        public static dynamic FastCashIconFakeReelsRespinIndexes { get; set; }
        public static int[] FastCashIconIndexes { get; set; }
        public static dynamic FastCashIconRegularIndexes { get; set; }
        public static dynamic FastCashIconRespinIndexes { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic IconMapping { get; set; }
        /// <summary>
        /// This is the same int-keyed dictionary type as the parameter of
        /// VeniceJackpotCoinGrabFeatureSet's constructor, so the value can be passed to it
        /// directly.
        /// </summary>
        public static global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; set; }
        /// <summary>
        /// Sources are jagged, one int array per entry, while targets are a flat int array. Nothing
        /// here checks that the two lengths agree.
        /// </summary>
        public static int[][] ReSpinSourceIconReplace { get; set; }
        public static int[] ReSpinTargetIconReplace { get; set; }
        public static int[][] RegularSpinSourceIconReplace { get; set; }
        public static int[] RegularSpinTargetIconReplace { get; set; }
        public static global::BRITEVEX.Machines.Slots.Info.SlotParams SlotParamsDefault { get; set; }
        public static dynamic SlotParamsIndependent { get; set; }
        /// <summary>
        /// Matches the soundMapping parameter type of VeniceJackpotMappedIconModelFactory's
        /// constructor.
        /// </summary>
        public static global::System.Collections.Generic.KeyValuePair<int, int>[] SoundMapping { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotMultiReelActionDataBuilderContext VeniceJackpotMultiReelActionDataBuilderContext { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotContext VeniceJackpotSlotsContext { get; set; }
    }
}
