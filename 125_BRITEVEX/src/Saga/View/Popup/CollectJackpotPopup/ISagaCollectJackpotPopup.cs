/*
 * Contract for the jackpot collect popup. It raises StartClosing with a popup result, plays an
 * awaitable closing animation, closes with a result, switches between the minor and major layouts,
 * and sets the progress bar text and a float fill value.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Popup.CollectJackpotPopup
{
    public interface ISagaCollectJackpotPopup : IPresenterView
    {
        event Action<SagaPopupResult> StartClosing;

        Task ShowClosingAnimation();

        void ClosePopup(SagaPopupResult result);

        void SetMinorJpPopup();

        void SetMajorJpPopup();

        void SetProgressbarPoints(string progressText, float progressFillPercent);
    }
}
