// Stand-in written from the program's callers: AnimationAction.TweenProperties.CashReelsModeIdSelector is used here but not held by this program.

namespace AnimationAction.TweenProperties
{
    public partial class CashReelsModeIdSelector
    {
        public static int GetActualReelsModeId(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
    }
}
