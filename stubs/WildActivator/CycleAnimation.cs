// Stand-in written from the program's callers: WildActivator.CycleAnimation is used here but not held by this program.

namespace WildActivator
{
    public partial class CycleAnimation
    {
    }
}
