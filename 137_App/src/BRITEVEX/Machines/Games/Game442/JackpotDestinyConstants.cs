// Stand-in written from the program's callers (SlotComponents442): the machine's constants, which no file holds; one class in the
// machine's namespace.
namespace BRITEVEX.Machines.Games.Game442
{
    public static class JackpotDestinyConstants
    {
        public static dynamic AnticipationConfiguration { get; set; }
        public static dynamic AnticipationReelsAmount { get; set; }
        public static dynamic BorderAnimationEventTrigger { get; set; }
        public static dynamic EngineId { get; set; }
        public static dynamic FakeReelsConfig { get; set; }
        public static dynamic FlipIconIds { get; set; }
        public static dynamic IconComparerInfos { get; set; }
        public static dynamic IndicatorsNamePattern { get; set; }
        public static dynamic JackpotIds { get; set; }
        public static dynamic SlotParams { get; set; }
        public static dynamic WinLinesMapping { get; set; }
    }
}
