// Stand-in written from the program's callers: StateMachineExtensions.SetLazyAnimation is used here but not held by this program.

namespace StateMachineExtensions
{
    public partial class SetLazyAnimation
    {
    }
}
