// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.HeroOfOlympusBottomPanelPresenterFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class HeroOfOlympusBottomPanelPresenterFactory
    {
        public HeroOfOlympusBottomPanelPresenterFactory() { }
        public HeroOfOlympusBottomPanelPresenterFactory(int arg0) { }
    }
}
