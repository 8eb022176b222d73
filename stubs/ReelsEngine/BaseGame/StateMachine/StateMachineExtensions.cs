// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.StateMachineExtensions is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public static partial class StateMachineExtensions
    {
        public static void AddTransition(this global::Monosyne.Fsm.BaseState self, dynamic regularSpinToRespin) { }
        public static dynamic CreateState<TTResponse>(this global::BRITEVEX.Machines.Slots.FreeFallSlot.FreeFallGameStateMachine<TTResponse> self, string arg0) where TTResponse : global::BRITEVEX.Machines.Networking.Model.SpinResponseEx => default;
    }
}
