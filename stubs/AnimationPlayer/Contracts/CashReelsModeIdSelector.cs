// Stand-in written from the program's callers: AnimationPlayer.Contracts.CashReelsModeIdSelector is used here but not held by this program.

namespace AnimationPlayer.Contracts
{
    public partial class CashReelsModeIdSelector
    {
        public CashReelsModeIdSelector() { }
        public CashReelsModeIdSelector(dynamic defaultReelsModeIds, dynamic independentReelsModeIds) { }
    }
}
