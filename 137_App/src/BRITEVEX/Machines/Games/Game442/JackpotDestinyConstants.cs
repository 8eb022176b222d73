// Stand-in written from the program's callers (SlotComponents442): the machine's constants, which no file holds; one class in the
// machine's namespace.
namespace BRITEVEX.Machines.Games.Game442
{
    /// <summary>
    /// A static class, so it is never instantiated; each property is static with a public setter
    /// and no initializer, so it holds its type's default until assigned and every reader shares
    /// the same value.
    /// </summary>
    public static class JackpotDestinyConstants
    {
        public static global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.AnticipationBaseTypeConfig> AnticipationConfiguration { get; set; }
        public static int AnticipationReelsAmount { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component.ReelEventTrigger BorderAnimationEventTrigger { get; set; }
        /// <summary>
        /// Starts at 0, as does AnticipationReelsAmount, until something sets it.
        /// </summary>
        public static int EngineId { get; set; }
        /// <summary>
        /// Declared dynamic, so members read from it are resolved only at run time.
        /// </summary>
        public static dynamic FakeReelsConfig { get; set; }
        public static int[] FlipIconIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static string IndicatorsNamePattern { get; set; }
        public static int[] JackpotIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Info.SlotParams SlotParams { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
