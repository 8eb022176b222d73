/*
 * Runs once after the received-cards popup closes. On initialization it logs an ace-it click when
 * the close result includes OpenAceGame, then completes at once. The parameter class carries that
 * result into the presenter, which stores it at construction.
 */
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.SlotoCardsV2.CardsReceived.Analytics;
using BRITEVEX.SlotoCardsV2.CardsReceived.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter
{
    public class AnalyticsRouterPresenterParameter
    {
        public readonly CardsReceivedPopupViewResult PopupViewResult;

        public AnalyticsRouterPresenterParameter(CardsReceivedPopupViewResult popupViewResult)
        {
            PopupViewResult = popupViewResult;
        }
    }

    public class AnalyticsRouterPresenter : PresenterBase
    {
        private readonly ICardsReceivedAnalytics _analytics;
        private readonly CardsReceivedPopupViewResult _popupViewResult;

        public AnalyticsRouterPresenter(
            AnalyticsRouterPresenterParameter parameter,
            ICardsReceivedAnalytics analytics)
        {
            _popupViewResult = parameter.PopupViewResult;
            _analytics = analytics;
        }

        protected override Task OnInitialize()
        {
            // Logging happens synchronously before Complete, so the event is recorded before the
            // presenter reports that it is done.
            PopupClosed_OnFired(_popupViewResult);
            Complete();

            return Task.CompletedTask;
        }

        private void PopupClosed_OnFired(CardsReceivedPopupViewResult closeResultArgs)
        {
            // HasFlag is used, so OpenAceGame still counts when it is combined with other flags.
            if (closeResultArgs.HasFlag(CardsReceivedPopupViewResult.OpenAceGame))
            {
                _analytics.AceItClicked();
            }
        }

        /// <summary>
        /// There is nothing to release because the presenter holds no subscriptions.
        /// </summary>
        protected override void OnDispose()
        {
        }
    }
}
