// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.States.StatesExtensions is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.States
{
    public static partial class StatesExtensions
    {
        public static void Dispose(this global::BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces.IBottomPanelPresenter self) { }
        public static void Restart(this global::Monosyne.Fsm.BaseState self) { }
    }
}
