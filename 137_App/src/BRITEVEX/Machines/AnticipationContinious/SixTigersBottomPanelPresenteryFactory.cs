// Stand-in written from the program's callers: BRITEVEX.Machines.AnticipationContinious.SixTigersBottomPanelPresenteryFactory is used here but not held by this program.

namespace BRITEVEX.Machines.AnticipationContinious
{
    public partial class SixTigersBottomPanelPresenteryFactory
    {
        public SixTigersBottomPanelPresenteryFactory() { }
        public SixTigersBottomPanelPresenteryFactory(int arg0) { }
    }
}
