// Stand-in written from the program's callers: ReelsEngine.BaseGame.ActionPlans.Spin is used here but not held by this program.

namespace ReelsEngine.BaseGame.ActionPlans
{
    public partial class Spin
    {
        public static dynamic WaitForSlotStop(dynamic reelEngine) => default;
    }
}
