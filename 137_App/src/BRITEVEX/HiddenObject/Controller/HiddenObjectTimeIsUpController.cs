/*
 * Handles the end of a round's time. WithRoundModel must be called before start, because the popup
 * counts the round's found and total items. Under an overlay it pauses the round on the server,
 * and it loads a paid option only when the player holds no boosters and the server allows payment.
 * The popup offers a booster, a purchase or neither, and its close result becomes this
 * controller's result. _busy keeps a booster or purchase request from starting while another one
 * runs.
 */
using System.Linq;
using BRITEVEX.HiddenObject.Model;
using BRITEVEX.HiddenObject.Service;
using BRITEVEX.HiddenObject.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.HiddenObject.Controller
{
    /// <summary>
    /// When a round's time is up: pauses the round on the server and shows how many items were found with what the
    /// server offers to go on (extra time for a booster the player holds, or for gems). Going on gives Success, closing
    /// gives Finished, a failed server call Error.
    /// </summary>
    public class HiddenObjectTimeIsUpController : UIControllerWithResultBase<HiddenObjectMinigameResult>
    {
        private readonly IHiddenObjectService _hiddenObjectService;
        private readonly IHiddenObjectExtraTimeService _extraTimeService;

        private HiddenObjectRoundModel _roundModel;
        private HiddenObjectRoundTimeIsUpPopup _popup;
        private PaymentPageTemplateOptionModel _paymentOption;
        private bool _busy;

        public HiddenObjectTimeIsUpController(UIFactory uiFactory, IOverlayFactory overlayFactory,
            IHiddenObjectService hiddenObjectService, IHiddenObjectExtraTimeService extraTimeService)
            : base(uiFactory, overlayFactory)
        {
            _hiddenObjectService = hiddenObjectService;
            _extraTimeService = extraTimeService;
        }

        /// <summary>The round whose time is up.</summary>
        public void WithRoundModel(HiddenObjectRoundModel roundModel)
        {
            _roundModel = roundModel;
        }

        protected override async void OnStart()
        {
            HiddenObjectPauseModel pause;
            using (OverlayFactory.Show(ViewContext))
            {
                pause = await _hiddenObjectService.PauseGame();
                if (!IsControllerAlive)
                    return;
                // An empty pause model ends the controller with Error before any popup is made.
                if (pause.IsEmpty)
                {
                    Complete(HiddenObjectMinigameResult.Error);
                    return;
                }

                // With one or more boosters the option is never loaded, so _paymentOption stays
                // null and BuyExtraTime returns at once.
                if (pause.Boosters <= 0 && pause.PaymentPageAvailable)
                    _paymentOption = await _extraTimeService.GetExtraTimePaymentOption();
                if (!IsControllerAlive)
                    return;
            }

            _popup = UIFactory.CreateAndInitialize<HiddenObjectRoundTimeIsUpPopup>();
            _popup.Setup(_roundModel.GetFoundItems().Length, _roundModel.Items.Count);
            // Boosters take priority. The paid offer needs a loaded option that is not the Empty
            // instance; otherwise the default look is used, e.g. 0 boosters with payment
            // unavailable shows the default.
            if (pause.Boosters > 0)
                _popup.SetupExtraTimeBoosters(pause.Duration, pause.Boosters);
            else if (_paymentOption != null && _paymentOption != PaymentPageTemplateOptionModel.Empty)
                _popup.SetupExtraTime(pause.Duration, (long)_paymentOption.Cost);
            else
                _popup.TimeIsUpPopup_Default();
            _popup.OnBuyClicked += BuyExtraTime;
            _popup.OnBoosterClicked += UseBooster;

            // A completed show passes its result on; otherwise the controller finishes with
            // Finished.
            var shown = await this.ShowPopup(_popup);
            if (IsControllerAlive && !Result.IsCompleted)
                Complete(shown.IsCompleted ? shown.Result : HiddenObjectMinigameResult.Finished);
        }

        private async void BuyExtraTime()
        {
            // Also ignored while a booster request runs, since both share _busy.
            if (_busy || _paymentOption == null)
                return;
            _busy = true;
            var bought = await _extraTimeService.BuyExtraTime(_paymentOption, ViewContext);
            // _busy is cleared before the liveness check, so a failed purchase allows another try
            // and leaves the popup open.
            _busy = false;
            if (bought && IsControllerAlive)
                _popup.DoClose(HiddenObjectMinigameResult.Success);
        }

        private async void UseBooster()
        {
            if (_busy)
                return;
            _busy = true;
            bool used;
            // The overlay blocks input during the call. Unlike a failed purchase, a failed booster
            // request closes the popup with Error.
            using (OverlayFactory.Show(ViewContext))
                used = await _hiddenObjectService.UseBooster();
            _busy = false;
            if (IsControllerAlive)
                _popup.DoClose(used ? HiddenObjectMinigameResult.Success : HiddenObjectMinigameResult.Error);
        }

        protected override void OnStop()
        {
            // Removing the handlers here makes clicks after the stop do nothing.
            if (_popup != null)
            {
                _popup.OnBuyClicked -= BuyExtraTime;
                _popup.OnBoosterClicked -= UseBooster;
            }
        }

        protected override void OnDispose()
        {
            _popup?.Dispose();
        }
    }
}
