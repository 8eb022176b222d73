// Stand-in written from the program's callers: BRITEVEX.GameNRE.Animation.Game.Common.Actions.Context.Data.JackpotDestinyConstants is used here but not held by this program.

namespace BRITEVEX.GameNRE.Animation.Game.Common.Actions.Context.Data
{
    public partial class JackpotDestinyConstants
    {
        public static dynamic AnticipationConfiguration { get; set; }
        public static int AnticipationReelsAmount { get; set; }
        public static dynamic BorderAnimationEventTrigger { get; set; }
        public static int EngineId { get; set; }
        public static dynamic FakeReelsConfig { get; set; }
        public static dynamic FlipIconIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static string IndicatorsNamePattern { get; set; }
        public static dynamic JackpotIds { get; set; }
        public static dynamic SlotParams { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
