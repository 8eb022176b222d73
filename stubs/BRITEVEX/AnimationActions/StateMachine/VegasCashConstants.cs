// Stand-in written from the program's callers: BRITEVEX.AnimationActions.StateMachine.VegasCashConstants is used here but not held by this program.

namespace BRITEVEX.AnimationActions.StateMachine
{
    public partial class VegasCashConstants
    {
        public static dynamic WinWildAmounts { get; set; }
    }
}
