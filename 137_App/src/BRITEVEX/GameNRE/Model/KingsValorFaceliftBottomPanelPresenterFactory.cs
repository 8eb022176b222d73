// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorFaceliftBottomPanelPresenterFactory is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorFaceliftBottomPanelPresenterFactory
    {
        public KingsValorFaceliftBottomPanelPresenterFactory() { }
        public KingsValorFaceliftBottomPanelPresenterFactory(int arg0) { }
    }
}
