// Stand-in for the Monosyne engine's state status (Monosyne.Fsm.StateStatus): whether a state is its machine's active one.
namespace Monosyne.Fsm
{
    public enum StateStatus
    {
        Inactive,
        Currently
    }
}
