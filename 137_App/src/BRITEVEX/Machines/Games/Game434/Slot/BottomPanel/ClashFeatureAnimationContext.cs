// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.ClashFeatureAnimationContext is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class ClashFeatureAnimationContext
    {
        public ClashFeatureAnimationContext() { }
        public ClashFeatureAnimationContext(int[] empty, dynamic width, bool hasMutationAnimations, bool hasSeparatedFreeSpins, int doWinAnimationCountPerSpin, int doWinTicksCount) { }
    }
}
