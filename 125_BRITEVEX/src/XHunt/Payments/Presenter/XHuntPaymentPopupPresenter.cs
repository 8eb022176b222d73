/*
 * Drives the pass purchase popup: it loads paid rewards, fills the view, builds the rewards
 * scroll, shows the view modally and then completes. Each step runs only after the previous one
 * succeeds. Any exception goes to OnException, which shows an error and completes with None. The
 * buy handler is attached during initialization and detached before a purchase starts, so repeated
 * taps cannot start a second purchase.
 */
using System;
using System.Threading.Tasks;
using Core;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.Payments.API;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.XHunt.Arena.Common;
using BRITEVEX.XHunt.Arena.Presenter;
using BRITEVEX.XHunt.Arena.View;
using BRITEVEX.XHunt.Payments.Commands;
using BRITEVEX.XHunt.Payments.Interactor;
using BRITEVEX.XHunt.Payments.View;
using BRITEVEX.XHunt.Payments.View.Scroll;

namespace BRITEVEX.XHunt.Payments.Presenter
{
    public class XHuntPaymentPopupPresenter : Viper.PresenterBase<XHuntPaymentResult>
    {
        private readonly IOverlay _overlay;
        private readonly IXHuntPaymentInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly IXHuntPaymentView _view;        
        private readonly IXHuntLoadPaidRewardsCommand _loadPaidRewardsCommand;

        public XHuntPaymentPopupPresenter(IOverlay overlay, 
            IXHuntPaymentInteractor interactor, 
            IViewContext viewContext,
            IXHuntPaymentView view,
            IXHuntLoadPaidRewardsCommand loadPaidRewardsCommand)
        {
            _overlay = overlay;
            _interactor = interactor;
            _viewContext = viewContext;
            _view = view;            
            _loadPaidRewardsCommand = loadPaidRewardsCommand;
        }
        
        protected override void OnDispose()
        {
            // Detaching the handler on dispose means later clicks no longer reach this presenter.
            Unsubscribe();
        }

        protected override Task OnInitialize()
        {
            Observable
                .FromAsync(LoadRewards)
                .Then(InitializeView, DisposeToken)
                .Then(InitializeRewardsScroll, DisposeToken)
                .Then(ShowView, DisposeToken)
                .Then(() =>
                {
                    // Reached once the ShowModal task ends, completing the popup with None.
                    Complete(XHuntPaymentResult.None);
                    return;
                },DisposeToken)
                .Catch(OnException, DisposeToken);
            
            Subscribe();
            
            return CompletedTask;
        }

        /// <summary>
        /// Each click starts its own purchase chain, and its errors go to the same handler as
        /// initialization errors.
        /// </summary>
        private void OnBuyClicked()
        {
            Observable
                .FromAsync(PurchaseFlow)
                .Catch(OnException, DisposeToken);
        }

        private Task<Unit> OnException(Exception ex)
        {
            // The overlay is hidden first because the failure may happen while LoadRewards or
            // PurchaseFlow has it shown.
            _overlay.HideOverlay();
            return AddChild<ErrorPresenter, Exception>(ex).Observe()
                .Then(() =>
                {
                    Complete(XHuntPaymentResult.None);
                    return;
                }, DisposeToken);
        }
        
        private async Task<Unit> InitializeRewardsScroll()
        {
            await AddChild<XHuntPaymentRewardsPresenter, IXHuntPaymentRewardsListView>(_view).ObserveInitialize();
            return Unit.Nothing;
        }

        /// <summary>
        /// If the command throws, the HideOverlay below is skipped and OnException hides the
        /// overlay instead.
        /// </summary>
        private async Task<bool> LoadRewards()
        {
            _overlay.ShowOverlay();
            var loadRes = await _loadPaidRewardsCommand.Execute(DisposeToken);
            _overlay.HideOverlay();
            return loadRes;
        }

        private Task<Unit> InitializeView(bool loaded)
        {
            // A failed rewards load becomes an exception, so the chain jumps to OnException and
            // the error presenter.
            if (!loaded)
                throw new AppException("Can't load data'");

            AddChild<XHuntArenaHeaderPresenter, IXHuntArenaHeaderView, XHuntArenaHeaderParameters>(_view.HeaderView,
                new XHuntArenaHeaderParameters(true));
            
            // PageViewModel builds a new object on every access, so it is read once into config
            // here. The button background line reads it again and builds a second one.
            var config = _interactor.PageViewModel;
            if(!string.IsNullOrEmpty(config.BackgroundUrl))
                _view.SetBackground(config.BackgroundUrl);
            _view.SetBuyButtonBackground(_interactor.PageViewModel.BuyBtnBackground);
            // The price text is the currency sign followed by the cost as formatted by the
            // extension method.
            _view.SetPriceText(AppCurrencyProvider.CurrencyAsSign + config.Cost.ToCommaSeparatedStringWithFractional());
            
            return Task.FromResult(Unit.Nothing);
        }
        
        private async Task<Unit> ShowView()
        {
            await _viewContext.ShowModal(_view, DisposeToken);
            return Unit.Nothing;
        }

        private async Task<Unit> PurchaseFlow()
        {
            // Unsubscribing before the await blocks further buy clicks for the rest of this
            // popup's life, even if the purchase fails.
            Unsubscribe();
            _overlay.ShowOverlay();
            var purchaseSuccessfully = await _interactor.Purchase(DisposeToken);
            _overlay.HideOverlay();
            
            // Any purchase that does not succeed completes with None, the same result an error
            // gives.
            Complete(purchaseSuccessfully ? XHuntPaymentResult.Bought : XHuntPaymentResult.None);
            return Unit.Nothing;
        }

        private void Subscribe()
        {
            _view.BuyClicked += OnBuyClicked;
        }

        private void Unsubscribe()
        {
            _view.BuyClicked -= OnBuyClicked;
        }
    }
}
