// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.ClashFeatureContext is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class ClashFeatureContext
    {
        public ClashFeatureContext() { }
        public ClashFeatureContext(int arg0, dynamic monstersIcons, dynamic progressiveIds, dynamic resetProgressiveIdsForMultiplier, dynamic heroIcons, int arg5) { }
    }
}
