// Stand-in written from the program's callers: the event ids machine 442's feature builder re-analyses on (BRITEVEX.Machines.Games.Game442.CommonAnalyzeEvents) are not in the tree;
// typed from their caller (WithAnalyzeOnEvents' event ids); the bonus game's end is the event the other machines name "BonusGameEndedEvent".
namespace BRITEVEX.Machines.Games.Game442
{
    public static class CommonAnalyzeEvents
    {
        public const string BonusGameEndedEvent = "BonusGameEndedEvent";
        public static string MiniGameCoreEndedEventId { get; set; }
    }
}
