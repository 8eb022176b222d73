// Stand-in written from the program's callers: AnimationActions.StateMachine.StateMachineExtensions is used here but not held by this program.

namespace AnimationActions.StateMachine
{
    public static partial class StateMachineExtensions
    {
        public static void DoClose(this global::BRITEVEX.MAAS.Machines.Games.Game526.Slot.FreeSpins.Popups.LucyCruiseChoicePopup self, global::Monosyne.Unit nothing) { }
    }
}
