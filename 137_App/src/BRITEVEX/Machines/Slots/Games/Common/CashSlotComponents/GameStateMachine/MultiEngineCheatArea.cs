// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine.MultiEngineCheatArea is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine
{
    public partial class MultiEngineCheatArea
    {
        public MultiEngineCheatArea() { }
        public MultiEngineCheatArea(dynamic game, dynamic reelScene, dynamic configComponent, global::BRITEVEX.Machines.UI.Controls.IReelCheatConfig customCheatConfig) { }
    }
}
