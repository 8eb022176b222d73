/*
 * Saga complete popup with the same members as the island complete popup: opened and closing
 * events, an awaitable closing animation and a close that takes a result.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Popup.SagaComplete
{
    public interface ISagaCompletePopup : IPresenterView
    {
        event Action<SagaPopupResult> StartClosing;

        event Action Opened;

        Task ShowClosingAnimation();

        void ClosePopup(SagaPopupResult result);
    }
}
