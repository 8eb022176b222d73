/*
 * Shows the piggy break popup in replay mode for a payout that is already known, then resyncs the
 * local coin balance with the server. Execute creates the view and animator behind an overlay,
 * loads the payment page template and the optional dynamic background, and then shows the popup
 * modally. When the popup reports Shown, Recover plays the break animation and cancels
 * _closePopupCts, which ends the modal through the linked token. The popup, animator and token
 * source live in instance fields shared by Execute, Recover and ShowFeatureInfo, so one instance
 * serves one Execute at a time.
 */
using System;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.PiggyBank.API.Model;
using BRITEVEX.PiggyBank.View;
using BRITEVEX.PiggyBank.View.Factory;
using BRITEVEX.PiggyBank.View.Utils;
using BRITEVEX.PromoCodes.API.Model;
using BRITEVEX.Shared.PromoCode;
using BRITEVEX.Utils.Logger;
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Payments.API.Model;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API;
using BRITEVEX.AutofacExtensions.Factories;
using System.Threading;
using System.IO;
using Monosyne;
using SF.Common.Logging.Extensions;
using BRITEVEX.Utils;
using SF.Common.View;
using BRITEVEX.Eligibility.API;
using BRITEVEX.UberTourney.API.Model;
using SF.Common.UI;
using Monosyne.Scene.V3;
using SF.Common.UI.ViewContext;
using Monosyne.Ext;

namespace BRITEVEX.PiggyBank.Command
{
    public class ReplayBreakPiggyBankCommand
    {
        #region Fields

        private readonly IBalanceProvider _balance;
        private readonly IPiggyBankViewFactory _piggyBankViewFactory;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly ICommandFactory _commandFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ICurrencyFormatter _currencyFormatter;
        /// <summary>
        /// These fields are overwritten on every Execute and read later by the event handlers, so a
        /// second concurrent Execute on the same instance would replace them.
        /// </summary>
        private IBuyBreakPiggyBankPopup _popup;
        private IPigBreakAnimator _animator;
        private CancellationTokenSource _closePopupCts;
        private IViewContext _viewContext;

        /// <summary>
        /// Starts as Empty. SetBackground compares against Empty to detect a failed template load.
        /// </summary>
        private PaymentPageTemplateModel _paymentPageTemplate = PaymentPageTemplateModel.Empty;

        #endregion


        public ReplayBreakPiggyBankCommand(
            IBalanceProvider balance,
            IPiggyBankViewFactory piggyBankViewFactory,
            GenericCommandProxy commandProxy,
            IPaymentPageTemplateService paymentPageTemplateService,
            ICommandFactory commandFactory,
            IOverlayFactory overlayFactory,
            ICurrencyFormatter currencyFormatter

        )
        {
            _balance = balance;
            _piggyBankViewFactory = piggyBankViewFactory;
            _commandProxy = commandProxy;
            _paymentPageTemplateService = paymentPageTemplateService;
            _commandFactory = commandFactory;
            _overlayFactory = overlayFactory;
            _currencyFormatter = currencyFormatter;
        }


        #region Public Methods

        public async Task Execute(IViewContext viewContext, TwoPiggiesModel piggyModel, double cost, CancellationToken cancellationToken)
        {
            _viewContext = viewContext;

            PiggyBankViewFactoryResult piggyView;
            // A null view returns inside the using block, so the overlay is removed and nothing
            // else is created.
            using (_overlayFactory.Show(_viewContext))
            {
                piggyView = await _piggyBankViewFactory.CreatePiggyView(cancellationToken);

                if (piggyView == null)
                    return;

                _popup = piggyView.PopupView;
                _animator = piggyView.BreakAnimator;
                // The template is loaded before SetBackground, because SetBackground reads its
                // DynamicUi asset id.
                _paymentPageTemplate = await _paymentPageTemplateService.GetPaymentPage(new PaymentPageType[] { PaymentPageType.MiniPiggyBank }, PaymentPageType.PiggyBankFromPurchase);

                await SetBackground(cancellationToken);
            }

            // If cancellation arrived during setup, the popup and animator are disposed here,
            // because the try/finally below that normally disposes them has not been entered.
            if (cancellationToken.IsCancellationRequested)
            {
                _popup.Popup.Dispose();
                _animator?.Dispose();
                _animator = null;
                return;
            }

            _closePopupCts = new CancellationTokenSource();
            // The modal ends on either the caller's token or _closePopupCts, which only Recover
            // cancels.
            var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _closePopupCts.Token);


            var piggyData = piggyModel;

            // The cost is formatted with the currency of the template's first payment option.
            _popup.SetAmountAndCost(piggyData, _currencyFormatter.FormatWithSign(cost, _paymentPageTemplate.FirstPaymentOption.CurrencyId));
            _animator.SetRewards(piggyData);
            _popup.SetReplayMode();
            // Handlers are attached before the modal is shown, so Shown cannot fire unobserved.
            // They are detached in the finally block.
            _popup.Shown += Recover;
            _popup.InfoButtonClicked += ShowFeatureInfo;

            try
            {
                Log.Info("Start show piggy recovery popup");
                using (var lockedContext = await _viewContext.Lock(linkedTokenSource.Token))
                {
                    // Returning here still runs the finally cleanup, but it skips the balance
                    // resync below.
                    if (linkedTokenSource.IsCancellationRequested)
                        return;

                    await lockedContext.ShowModal<Unit, AbstractNode>(
                        _popup.Popup,
                        linkedTokenSource.Token,
                        ShowingBehaviors<AbstractNode>
                            .SnapshotBackShowingBehavior()
                            .ConfigureFade(settings => {
                                // Sets the initial fade coefficient of the snapshot-back showing
                                // behaviour to 0.9.
                                settings.InitialFadeCoefficient = 0.9f;
                            })
                        );
                }
                Log.Info("Finish show piggy recovery popup");
            }
            finally
            {
                _popup.Shown -= Recover;
                _popup.InfoButtonClicked -= ShowFeatureInfo;
                _popup.Popup.Dispose();
                // After this dispose, Recover's Cancel call can throw ObjectDisposedException,
                // which Recover catches.
                _closePopupCts?.Dispose();
                linkedTokenSource.Dispose();

                // Recover sets _animator to null once Break ends, so in that case there is nothing
                // left for this line to dispose.
                _animator?.Dispose();
                _animator = null;
            }

            // Same resync order as a purchase: server balance first, then reset the delta, set the
            // real balance with the payout, and decrease the delta by it. For example, Main 500
            // and Pinata 200 pass 700 if TotalCoins sums the two models.
            var serverCoins = (double)await _commandProxy.Execute("UserScoreService", "UpdateBalance");
            _balance.Balance.ResetDeltaSilent();

            _balance.Balance.SetRealBalanceSilent(serverCoins, piggyData.TotalCoins);
            _balance.Balance.DecreaseDelta(piggyData.TotalCoins);
        }

        /// <summary>
        /// Skips the background when the template is Empty or the popup does not support dynamic
        /// backgrounds. LoadDynamicBg may also yield null, and the popup is left unchanged in each
        /// of these cases.
        /// </summary>
        private async Task SetBackground(CancellationToken stopToken)
        {
            Stream bgStream = null;
            if (_paymentPageTemplate == PaymentPageTemplateModel.Empty)
            {
                Log.Error("Get payment page failed, PaymentPageTemplateModel is empty");
                return;
            }

            if (_popup.IsDynamicBackgroundSupported)
                bgStream = await _commandFactory
                    .Get<GetPiggyBankAssetsCommand>()
                    .LoadDynamicBg(_paymentPageTemplate.DynamicUi.AssetId, stopToken);

            // On cancellation, the stream is disposed here because it will not be handed to the
            // popup; DisposeIfNotNull covers the null case.
            if (stopToken.IsCancellationRequested)
            {
                bgStream.DisposeIfNotNull();
                return;
            }

            // From this call on, the popup holds the stream.
            if (bgStream != null)
                _popup.SetBackground(bgStream);
        }

        /// <summary>
        /// Declared async void because it is an event handler. The tutorial is tied to
        /// _closePopupCts, so closing the popup also cancels the tutorial, and the info button is
        /// re-enabled only while the popup is still open.
        /// </summary>
        private async void ShowFeatureInfo()
        {
            await _commandFactory.Get<ShowPiggyTutorialPopupCommand>()
                    .Execute(_paymentPageTemplate.DynamicUi.AssetId, _viewContext, _closePopupCts.Token);
            if (!_closePopupCts.IsCancellationRequested)
                _popup.EnableInfoBtn();
        }

        /// <summary>
        /// Runs when the popup is shown. A cancelled break animation is only logged, and in either
        /// case the popup is then closed by cancelling _closePopupCts.
        /// </summary>
        private async void Recover()
        {
            _popup.SetBreakMode(true);
            _popup.PiggyAnimate();

            try
            {
                await _animator.Break();
            }
            catch (OperationCanceledException)
            {
                Log.Trace(SF.Common.Logging.LogCategory.Feature | SF.Common.Logging.LogCategory.Payments, "Cancel Piggy break animation");
            }
            finally
            {
                _animator = null;
            }

            try
            {
                _closePopupCts.Cancel();
            }
            catch (ObjectDisposedException)
            {
                // The popup has already closed.
            }
        }

        #endregion
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ReplayBreakPiggyBankCommand");
    }
}
