// Stand-in written from the program's callers: ReelsEngine.BaseGame.ActionPlans.Delay is used here but not held by this program.

namespace ReelsEngine.BaseGame.ActionPlans
{
    public partial class Delay
    {
    }
}
