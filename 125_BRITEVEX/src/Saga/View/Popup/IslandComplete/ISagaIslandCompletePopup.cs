/*
 * Island complete popup that raises an opened event and a closing event carrying a result, plays
 * an awaitable closing animation and closes with a result.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Popup.IslandComplete
{
    public interface ISagaIslandCompletePopup : IPresenterView
    {
        event Action<SagaPopupResult> StartClosing;

        event Action Opened;

        Task ShowClosingAnimation();

        void ClosePopup(SagaPopupResult result);
    }
}
