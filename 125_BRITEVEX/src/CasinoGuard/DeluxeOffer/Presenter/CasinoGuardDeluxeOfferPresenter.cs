/*
 * Drives the deluxe offer popup view. When the view raises its show event, the offer appears, the
 * jars fly away one at a time while coins animate, and then the full offer is shown. A skip click
 * ends the remaining jar steps through a linked token. The first close click shows an are-you-sure
 * prompt and the next one closes the popup, while buy clicks are forwarded to BuyClicked
 * subscribers. Disposing the view cancels pending animations and detaches the view handlers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.CasinoGuard.DeluxeOffer.Model;
using BRITEVEX.CasinoGuard.DeluxeOffer.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.DeluxeOffer.Presenter
{
    public class CasinoGuardDeluxeOfferPresenter: PresenterBase<ICasinoGuardDeluxeOfferPopup>
    {
        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event Action BuyClicked = () => { };
        
        /// <summary>
        /// Its token is PopupToken, passed to every view animation; it is cancelled when the view
        /// is disposed.
        /// </summary>
        private readonly CancellationTokenSource _popupCts;
        /// <summary>
        /// Linked to the popup source, so it also counts as cancelled after disposal. A skip
        /// cancels it alone, which only ends the jar loop and throws nothing.
        /// </summary>
        private readonly CancellationTokenSource _jarsFlyCancellation;

        private CancellationToken PopupToken { get; }
        private bool _areYouSureShown;
        
        public ContainerNode ExtraBenefitsBoxContainer => View.ExtraBenefitsBoxContainer;
        public ContainerNode CoinsFlyContainer => View.CoinsFlyContainer;
        private readonly int _jars;
        
        public CasinoGuardDeluxeOfferPresenter(PresenterParameters parameters, 
            CasinoGuardOfferPopupModel popupModel) : base(parameters)
       {
           _jars = popupModel.Jars;
            _popupCts = new CancellationTokenSource();
            PopupToken = _popupCts.Token;
            _areYouSureShown = false;
            _jarsFlyCancellation = CancellationTokenSource.CreateLinkedTokenSource(_popupCts.Token);
            View.SetJars(popupModel.Jars);
            View.SetCost(popupModel.Cost);
            View.SetCoinsMore(popupModel.CoinsMore);
            View.SetAreYouSureCoins(popupModel.Coins);
            View.ShowOfferEvent += OnShowOffer;
            View.BuyClicked += OnBuyClicked;
            View.CloseClicked += OnCloseClicked;
        }
        public void ClosePopup() => View.ClosePopup();

        public void AnimateCoins() => View.AnimateCoins();

        public void DisableTouches() => View.DisableAllTouches();

        protected override void OnViewDispose()
        {
            // Cancelling before disposing lets awaiting animations observe cancellation; the
            // linked source is disposed after it.
            _popupCts.Cancel();
            _popupCts.Dispose();
            _jarsFlyCancellation.Dispose();
            View.ShowOfferEvent -= OnShowOffer;
            View.BuyClicked -= OnBuyClicked;
            View.CloseClicked -= OnCloseClicked;
            // The skip handler may already have been removed by OnSkipClicked or never added, and
            // removing an absent handler has no effect.
            View.SkipJarsClicked -= OnSkipClicked;
            base.OnViewDispose();
        }
        private async void OnShowOffer()
        {
            try
            {
                await ShowOffer();
                await RewardsAnimation();
                await ShowFullOffer();
            }
            catch (OperationCanceledException)
            {
                
            }
        }
        
        private Task ShowOffer() => View.ShowOffer(PopupToken);

        private async Task RewardsAnimation()
        {
            PopupToken.ThrowIfCancellationRequested();
            // Skip is subscribed only once the jar phase begins, so earlier skip clicks are not
            // handled.
            View.SkipJarsClicked += OnSkipClicked;
            for (var i = 0; i < _jars; ++i)
            {
                // Checked before each step, so a skip during a fly lets that fly finish and then
                // stops the loop.
                if (_jarsFlyCancellation.IsCancellationRequested)
                {
                    break;
                }

                // With 3 jars the loop shows 2, then 1, then zero jars, with one fly each.
                var currentStep = _jars - i - 1;
                if (currentStep > 0)
                {
                    View.SetJars(currentStep);
                }
                else
                {
                    View.SetZeroJars();
                }
                View.AnimateCoinsOnce();
                await View.JarFly(PopupToken);
                PopupToken.ThrowIfCancellationRequested();
            }

            // Runs even after a skip or with 0 jars.
            await View.LastJarFly(PopupToken);
            PopupToken.ThrowIfCancellationRequested();

        }
        private Task ShowFullOffer()
        {
            PopupToken.ThrowIfCancellationRequested();
            return View.ShowFullOffer(PopupToken);
        }

        private async void OnCloseClicked()
        {
            if (_areYouSureShown)
            {
                ClosePopup();
                return;
            }
            // Set before the await, so a close click during the prompt animation already closes
            // the popup.
            _areYouSureShown = true;
            try
            {
                await View.ShowAreYouSure(PopupToken);
            }
            catch (OperationCanceledException)
            {
                
            }
        }

        private void OnSkipClicked()
        {
            View.SkipJarsClicked -= OnSkipClicked;
            _jarsFlyCancellation.Cancel();
        }

        private void OnBuyClicked() => BuyClicked();
        public void ShowInnerCircle(double innerCircleDiscountPercent)
        {
            View.SetInnerCircleDiscount(innerCircleDiscountPercent);
            View.ShowInnerCircle();
        }
    }
}
