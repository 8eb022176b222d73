// Written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.BingorillaConstants (machine 452's constants, also read by 490) is used
// here but not held by this program; values only where the callers show them: the one engine's win lines are the 50 lines the
// reel config gives engine 0 (its win-line set reads one mapping per engine). The engine's own slot params (a multi-engine
// machine has none of its own) are not shown: the plain 5 reels of 3 rows (ours).

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public partial class BingorillaConstants
    {
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic JackpotIds { get; set; }
        public static string JackpotPath { get; set; }
        public static dynamic JackpotsByDiamonds { get; set; }
        public static global::SF.Common.UI.IShowingBehavior<global::Monosyne.Scene.V3.AbstractNode> ShowingBehavior { get; set; }
        public static global::BRITEVEX.Machines.Slots.Info.SlotParams SlotParams { get; set; } = new global::BRITEVEX.Machines.Slots.Info.SlotParams(3, 5);
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; } =
        {
            new global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping(1, 50)
        };
    }
}
