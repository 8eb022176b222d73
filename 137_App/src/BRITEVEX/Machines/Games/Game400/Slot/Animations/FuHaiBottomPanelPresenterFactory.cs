// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FuHaiBottomPanelPresenterFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FuHaiBottomPanelPresenterFactory
    {
        public FuHaiBottomPanelPresenterFactory() { }
        public FuHaiBottomPanelPresenterFactory(int arg0) { }
    }
}
