// Stand-in written from the program's callers: BRITEVEX.CommonViews.Overlays.WelcomeBonusLoadingIndicator is used here but not held by this program.

namespace BRITEVEX.CommonViews.Overlays
{
    public partial class WelcomeBonusLoadingIndicator
    {
        public virtual void SetText(string text) { }
    }
}
