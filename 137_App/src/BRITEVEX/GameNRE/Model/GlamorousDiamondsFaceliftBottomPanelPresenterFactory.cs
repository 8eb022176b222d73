// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GlamorousDiamondsFaceliftBottomPanelPresenterFactory is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsFaceliftBottomPanelPresenterFactory
    {
        public GlamorousDiamondsFaceliftBottomPanelPresenterFactory() { }
        public GlamorousDiamondsFaceliftBottomPanelPresenterFactory(int arg0) { }
    }
}
