/*
 * Decides once, at construction, which state the booster widget shows, and later hides the buy
 * button when the purchase window closes. The checks run in order and the first match wins. An
 * active booster (spin count above 0) shows the active state. An Empty option or an option with 0
 * spins hides the button. So does a current time at or past the challenge end minus the purchase
 * timeout. Otherwise a countdown to that cutoff hides the button on expiry, and view clicks are
 * re-raised through BuyClicked. Example: end 12:00:00 with a 300 s timeout gives a cutoff of
 * 11:55:00. At 11:50 the button shows, and it hides at 11:55.
 */
using System;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.CasinoGuard.Booster.Presenter.Interface;
using BRITEVEX.CasinoGuard.Booster.Util;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.CasinoGuard.Service.Interface;
using Monosyne;

namespace BRITEVEX.CasinoGuard.Booster.Presenter
{
    public class CasinoGuardBuyBoosterPresenter : PresenterBase<ICasinoGuardBuyBoosterView>
    {
        /// <summary>
        /// Starts with an empty handler, so HandleBuyClicked can invoke the event even when nobody
        /// has subscribed.
        /// </summary>
        public event Action BuyClicked = () => { };
        /// <summary>
        /// Stays null whenever the constructor returns early; OnViewDispose relies on that null
        /// check.
        /// </summary>
        private readonly ICountDownTimer _hideButtonTimer;

        public CasinoGuardBuyBoosterPresenter(
            PresenterParameters parameters,
            CasinoGuardBuyBoosterPresenterParams models,
            ICasinoGuardSettings settings,
            IDateTimeService dateTimeService,
            Game game) : base(parameters)
        {
            if (models.ModelRepository.ChallengeModel.BoosterSpinCount > 0)
            {
                View.ShowBoosterActive();
                return;
            }

            if (models.PaymentOptionModel == PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel.Empty)
            {
                View.HideBuyButton();
                return;
            }

            var spinCount = CasinoGuardPaymentOptionUtils.GetSpinCount(models.PaymentOptionModel);
            if (spinCount == 0)
            {
                View.HideBuyButton();
                return;
            }

            var timeout = TimeSpan.FromSeconds(settings.BoosterPurchaseTimeoutSec);
            var endTime = models.ModelRepository.ChallengeModel.EndTimeUtc;
            // Cutoff for buying: the challenge end time minus the configured purchase timeout.
            var startTime = endTime - timeout;
            if (dateTimeService.UtcNow() >= startTime)
            {
                View.HideBuyButton();
                return;
            }

            _hideButtonTimer = new CountDownTimer(game, dateTimeService, default(DateTime), CountDownMode.LowEnd);
            // The timer counts down to the cutoff and raises Expire there, which calls
            // HideBuyButton.
            _hideButtonTimer.ResetAndStart(startTime);
            _hideButtonTimer.Expire += HideBuyButton;

            View.ShowBuyButton();
            View.SetSpinCount(spinCount);
            View.SetCost(models.PaymentOptionModel.Cost);
            View.BuyClicked += HandleBuyClicked;
        }

        /// <summary>
        /// Stops the timer and detaches this handler, so the hide runs once. The timer itself is
        /// disposed later, in OnViewDispose.
        /// </summary>
        private void HideBuyButton()
        {
            _hideButtonTimer.Stop();
            _hideButtonTimer.Expire -= HideBuyButton;
            View.HideBuyButton();
        }

        private void HandleBuyClicked()
        {
            BuyClicked.Invoke();
        }

        protected override void OnViewDispose()
        {
            // A timer exists only when the button was shown, which is when every early-return
            // check passed.
            if (_hideButtonTimer != null)
            {
                _hideButtonTimer.Stop();
                _hideButtonTimer.Expire -= HideBuyButton;
                _hideButtonTimer.Dispose();
            }
            
            // Runs even when an early return skipped the subscription.
            View.BuyClicked -= HandleBuyClicked;
            base.OnViewDispose();
        }
    }
}
