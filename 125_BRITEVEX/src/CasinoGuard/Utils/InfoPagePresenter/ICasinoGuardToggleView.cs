/*
 * Declares a toggle view that reports clicks, is shown with an initial state and switches state
 * explicitly.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Utils.InfoPagePresenter
{
    public interface ICasinoGuardToggleView : IPresenterView
    {
        event Action ToggleClicked;
        
        void Show(bool enabled);
        
        void SwitchToEnabled();

        void SwitchToDisabled();
    }
}
