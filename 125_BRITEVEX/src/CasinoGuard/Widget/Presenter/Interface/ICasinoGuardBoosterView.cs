/*
 * Declares a view that shows, hides and sets the booster spin counter.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Widget.Presenter.Interface
{
    public interface ICasinoGuardBoosterView : IPresenterView
    {
        void HideBoosterSpinCounter();
        void ShowBoosterSpinCounter();
        void SetBoosterSpinCount(int count);
    }
}
