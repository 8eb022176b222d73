// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.CashSquadConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public partial class CashSquadConstants
    {
        public static int ApolloExpandedWildIcon { get; set; }
        public static int ApolloFsReelEngineId { get; set; }
        public static dynamic BigIconPositionInViewReel { get; set; }
        public static dynamic BigIconsIndexes { get; set; }
        public static int EasternFsReelEngineId { get; set; }
        public static dynamic FreeSpinModeGameFields { get; set; }
        public static dynamic JoiningExpandingWilds { get; set; }
        public virtual int LineIndex { get; set; }
        public virtual int ReelIndex { get; set; }
        public static dynamic RegularModeGameFields { get; set; }
    }
}
