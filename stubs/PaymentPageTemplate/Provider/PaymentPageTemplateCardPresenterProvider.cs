// Stand-in for the payment page library's offer card provider (PaymentPageTemplate.Provider): the offer's card view made
// from its scene, and its presenter; at the offer's end time the card expires, on the game thread.
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Threading;
using PaymentPageTemplate.API;
using PaymentPageTemplate.Presenter.CardPresenters;
using PaymentPageTemplate.View;
using PaymentPageTemplate.ViewModel;
using SF.Common.UI;
using SF.Common.View;

namespace PaymentPageTemplate.Provider
{
    /// <summary>
    /// Provide gives null if the token is cancelled or no view is made. If the end time has passed,
    /// it expires the card at once. Cancelling stops the expiry silently.
    /// </summary>
    public class PaymentPageTemplateCardPresenterProvider : IPaymentPageTemplateCardPresenterProvider
    {
        private readonly IUIFactory _uiFactory;
        private readonly ICurrencyFormatter _currencyFormatter;
        private readonly IThreadEnvironment _gameThread;

        public PaymentPageTemplateCardPresenterProvider(IUIFactory uiFactory, ICurrencyFormatter currencyFormatter, IThreadEnvironment gameThread)
        {
            _uiFactory = uiFactory;
            _currencyFormatter = currencyFormatter;
            _gameThread = gameThread;
        }

        public async Task<PaymentPageTemplateCardV2RootPresenter> Provide(PaymentPageTemplateCardV2ViewModel model, bool shouldShowCouponAnimation,
            CancellationToken token)
        {
            var view = await _uiFactory.CreateAndInitializeAsync<PaymentPageTemplateCardView>(token);
            if (token.IsCancellationRequested || view == null)
                return null;
            var presenter = new PaymentPageTemplateCardV2RootPresenter(view, model, _currencyFormatter, shouldShowCouponAnimation);
            ExpireAtEnd(presenter, model.EndTime - DateTime.UtcNow, token);
            return presenter;
        }

        private async void ExpireAtEnd(PaymentPageTemplateCardV2RootPresenter presenter, TimeSpan left, CancellationToken token)
        {
            try
            {
                if (left > TimeSpan.Zero)
                    await Task.Delay(left, token);
                await _gameThread.MarshalAsync(presenter.Expire);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
