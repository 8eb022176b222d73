/*
 * Runs one feature-offer purchase session: it loads the offer's remote assets, builds a popup and
 * its presenter, optionally builds per-option views, shows the popup, and turns the outcome into a
 * FeatureOfferResult passed to Complete. OnStart drives the setup chain, and every await is
 * followed by an IsControllerAlive check so a stopped controller finishes early instead of
 * touching disposed views. Buy and close clicks arrive as events from the popup and option views,
 * and they branch into either a second-currency spend or a payment command followed by a result
 * popup. OnStop publishes the closed event and unsubscribes and disposes whatever views were
 * created.
 */
using EventBus;
using EventBus.Extensions;
using PaymentPageTemplate.API.DynamicIconsContract;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ExtraBenefitsBox.Api.Events;
using BRITEVEX.FeatureOffer.Analytics;
using BRITEVEX.FeatureOffer.Command;
using BRITEVEX.FeatureOffer.Enum;
using BRITEVEX.FeatureOffer.Model;
using BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup;
using BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup.Factory;
using BRITEVEX.FeatureOffer.Presenter.FeatureOfferPurchaseResultPopup;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.FeatureOffer.View.FeatureOfferPopup;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.FeatureOffer.Controller
{
	public class BuyFeatureOfferController : UIControllerWithResultBase<FeatureOfferResult>
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(BuyFeatureOfferController));

		private readonly ICommandFactory _commandFactory;
		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly FeatureOfferPurchaseResultPopups _purchaseResultPopups;
		private readonly FeatureOfferPurchaseResultPopupsPresenter _purchaseResultPopupsPresenter;
		private readonly IFeatureOfferPopupFactory _offerPopupFactory;
		private readonly IFeatureOfferPopupPresenterFactory _offerPopupPresenterFactory;
		private readonly IFeatureOfferPopupOptionViewFactory _offerPopupOptionViewFactory;
		private readonly IEventBusPublisher _eventBusPublisher;
		private readonly FeatureOfferBenefitsProcessor _featureOfferBenefitsProcessor;

		private readonly FeatureOfferAnalytics _analytics;
		private readonly ISecondCurrencyBalanceService _secondCurrencyBalanceService;

		private IFeatureOfferPopup _popup;

		private IFeatureOfferPopupPresenter _popupPresenter;

		/// <summary>
		/// Stays null unless the presenter supports options and the factory returns views; OnStop
		/// checks for null before disposing.
		/// </summary>
		private Dictionary<int, IFeatureOfferOptionView> _popupOptionViews = null;

		private FeatureOfferModel _featureOffer;

		private bool _isPurchaseInProgress;

		public BuyFeatureOfferController(UIFactory uiFactory,
			IOverlayFactory overlayFactory,
			IRemoteAssetsHandler assetsHandler,
			IPresenterFactory presenterFactory,
			ICommandFactory commandFactory,
			FeatureOfferPurchaseResultPopups purchaseResultPopups,
			IFeatureOfferPopupFactory offerPopupFactory,
			IFeatureOfferPopupPresenterFactory offerPopupPresenterFactory,
			IFeatureOfferPopupOptionViewFactory offerPopupOptionViewFactory,
			IEventBusPublisher eventBusPublisher,
			FeatureOfferBenefitsProcessor featureOfferBenefitsProcessor,
			FeatureOfferAnalytics analytics,
			ISecondCurrencyBalanceService secondCurrencyBalanceService)
			: base(uiFactory, overlayFactory)
		{
			_assetsHandler = assetsHandler;
			_commandFactory = commandFactory;
			_purchaseResultPopups = purchaseResultPopups;
			_offerPopupFactory = offerPopupFactory;
			_offerPopupPresenterFactory = offerPopupPresenterFactory;
			_offerPopupOptionViewFactory = offerPopupOptionViewFactory;
			_eventBusPublisher = eventBusPublisher;
			_featureOfferBenefitsProcessor = featureOfferBenefitsProcessor;

			_analytics = analytics;

			_secondCurrencyBalanceService = secondCurrencyBalanceService;
			// The result-popups presenter is built once here over the same popups object that
			// ShowPaymentResultPopup later shows, so CustomizeBenefits on it shapes those popups.
			_purchaseResultPopupsPresenter =
				presenterFactory.Create<FeatureOfferPurchaseResultPopupsPresenter, FeatureOfferPurchaseResultPopups>(_purchaseResultPopups);
		}

		public override bool HasFastInitialization => true;

		/// <summary>
		/// Must be called before the controller starts, because OnStart and every handler read
		/// _featureOffer without a null check; returns this so it can be chained after creation.
		/// </summary>
		public BuyFeatureOfferController WithOffer(FeatureOfferModel offer)
		{
			_featureOffer = offer;
			return this;
		}

		protected override void OnInitialize()
		{
		}

		/// <summary>
		/// Each failure stage maps to its own result: a dead controller after asset collection
		/// gives Skipped, a failed init gives Failed (and an impression-fail log), a failed
		/// customization gives Invalid, and otherwise the result of the shown popup is used.
		/// </summary>
		protected override async void OnStart()
		{
			_analytics.LogTriggerFired(_featureOffer.OfferType, _featureOffer.Trigger);

			await _commandFactory.Get<ICollectDynamicBenefitAssetsCommand>().Execute(StopToken);

			if (!IsControllerAlive)
			{
				Complete(FeatureOfferResult.Skipped);
				return;
			}

			var isInitComplete = await InitOfferPopup();
			if (!isInitComplete || !IsControllerAlive)
			{
				_analytics.LogImpressionFail((int)_featureOffer.PaymentPageType, _featureOffer.ResourcesData.AssetsTag);

				Log.Warn(LogCategory.Feature, $"Init failed -> IsControllerAlive {IsControllerAlive} -> init {isInitComplete}");
				Complete(FeatureOfferResult.Failed);
				return;
			}

			var isCustomizeComplete = await TryCustomizeOfferPopup();
			if (!isCustomizeComplete || !IsControllerAlive)
			{
				Log.Warn(LogCategory.Feature, $"Customization failed -> IsControllerAlive {IsControllerAlive} -> customize {isCustomizeComplete}");
				Complete(FeatureOfferResult.Invalid);
				return;
			}

			var popupResult = await ShowOfferPopup();
			Complete(popupResult);
		}

		private async Task<bool> InitOfferPopup()
		{
			// Both conditions are combined so the popup is built only when the assets arrived and
			// the controller is still alive; the same value is returned.
			var isAssetsReady = await _assetsHandler.RequestAndWait(_featureOffer.ResourcesData.AssetsTag, StopToken, ViewContext, OverlayFactory);
			var readyAndAlive = IsControllerAlive && isAssetsReady;

			if (readyAndAlive)
			{
				_popup = await _offerPopupFactory.CreateFeatureOfferPopup(_featureOffer, StopToken);
				if (!IsControllerAlive)
				{
					return false;
				}

				_popupPresenter = _offerPopupPresenterFactory.CreateFeatureOfferPopupPresenter(_popup, _featureOffer);
				// Returning false here leaves _popup created but unsubscribed; OnStop still
				// publishes the closed event and disposes it because it only checks _popup for
				// null.
				if (_popupPresenter == null)
				{
					return false;
				}

				// The opened event is published only after the presenter exists, so a closed event
				// in OnStop always has a matching opened event unless presenter creation failed.
				PublishPaymentPopupOpenedEvent();

				if (_popup.ExtraBenefitsContainer != null)
				{
					AddExtraBenefitsBox();
				}

				// These subscriptions are undone only in DisposePopup, so OnStop is the point
				// where the popup stops feeding clicks to this controller.
				_popup.BuyClicked += OnBuyClicked;
				_popup.BuyClickedWithOptionId += OnBuyClickedWithOptionId;
				_popup.CloseClicked += OnCloseClicked;
			}

			return readyAndAlive;
		}

		protected override void OnStop()
		{
			if (_popup != null)
			{
				_eventBusPublisher.Publish("Payments.Popup", "PaymentPopupClosed", _featureOffer.PaymentPageType);
				DisposePopup();
			}

			if (_popupOptionViews != null)
			{
				DisposePopupOptionViews();
			}
		}

		/// <summary>
		/// Uses the same topic and payload as the closed event in OnStop, keyed by the offer's
		/// payment page type.
		/// </summary>
		void PublishPaymentPopupOpenedEvent()
		{
			_eventBusPublisher.Publish("Payments.Popup", "PaymentPopupOpened", _featureOffer.PaymentPageType);
		}

		/// <summary>
		/// Hands the popup's container to the extra benefits box through the event bus instead of
		/// filling it here; it is only called when the popup exposes a container.
		/// </summary>
		void AddExtraBenefitsBox()
		{
			var setExtraBenefitsBoxEventData = new SetExtraBenefitsBoxEventData
			{
				Container = _popup.ExtraBenefitsContainer,
				Benefits = _featureOffer.PaymentBenefits,
				PaymentPageType = _featureOffer.PaymentPageType,
				AssetId = _featureOffer.DynamicUi.AssetId
			};

			_eventBusPublisher.Publish("ExtraBenefitsBox", "ExtraBenefitsBox.SetExtraBenefitsOnView", setExtraBenefitsBoxEventData);
		}

		void DisposePopup()
		{
			_popup.BuyClicked -= OnBuyClicked;
			_popup.BuyClickedWithOptionId -= OnBuyClickedWithOptionId;
			_popup.CloseClicked -= OnCloseClicked;
			_popup.Dispose();
		}

		void DisposePopupOptionViews()
		{
			// Each option view was subscribed in TryCreateOfferPopupOptionViews, so the handler is
			// removed before the view is disposed.
			foreach (var popupOptionView in _popupOptionViews.Values)
			{
				popupOptionView.BuyClickedWithOptionId -= OnBuyClickedWithOptionId;
				popupOptionView.Dispose();
			}
		}

		protected override void OnDispose()
		{
		}

		void OnCloseClicked()
		{
			_analytics.LogCloseClicked((int)_featureOffer.PaymentPageType);

			// The popup is closed with Close and the controller completes with the same value.
			_popup.DoClose(FeatureOfferResult.Close);
			Complete(FeatureOfferResult.Close);
		}

		private void OnBuyClickedWithOptionId(int optionId)
		{
			_isPurchaseInProgress = true;

			// The chosen option decides the route: options flagged for second currency skip the
			// payment command and its result popup entirely.
			var paymentOption = _featureOffer.GetPaymentOptionById(optionId);
			
			if (paymentOption.CanBePurchasedWithSecondCurrency)
			{
				BuyWithSecondCurrency(paymentOption);
				return;
			}

			Func<Task<PaymentFlowResult>> paymentFlowTaskFunc = () => _commandFactory
				.Get<BuyFeatureOfferCommand>()
				.ExecuteWithOptionId(this, _featureOffer, optionId);

			// The option id is forwarded so the result popup and benefits processing use the
			// chosen option's benefits.
			HandlePaymentFlowResult(paymentFlowTaskFunc, optionId);
		}

		/// <summary>
		/// Buys the offer's default PaymentOption; HandlePaymentFlowResult then receives its
		/// default optionId of 0.
		/// </summary>
		private void OnBuyClicked()
		{
			_isPurchaseInProgress = true;
			
			if (_featureOffer.PaymentOption.CanBePurchasedWithSecondCurrency)
			{
				BuyWithSecondCurrency(_featureOffer.PaymentOption);
				return;
			}
			
			Func<Task<PaymentFlowResult>> paymentFlowTaskFunc = () => _commandFactory
				.Get<BuyFeatureOfferCommand>()
				.Execute(this, _featureOffer);

			HandlePaymentFlowResult(paymentFlowTaskFunc);
		}

		private async void BuyWithSecondCurrency(PaymentPageTemplateOptionModel optionModel)
		{
			SecondCurrencySpendingResultType paymentFlowResult = await _commandFactory
				.Get<BuyWithSecondCurrencyCommand>()
				.Execute(optionModel, this);

			// BuyWithSecondCurrency is async void, so this check is what stops work after the
			// controller has been stopped during the spend.
			if (!IsControllerAlive)
			{
				Complete(FeatureOfferResult.BuyFailed);
				return;
			}

			await HandleSecondCurrencyPaymentFlowResult(paymentFlowResult);
		}

		private async Task HandleSecondCurrencyPaymentFlowResult(SecondCurrencySpendingResultType paymentFlowResult)
		{
			// Spent triggers a balance refresh, but only Success closes the popup with BuySuccess
			// and publishes the bought event; any other value, Spent included, completes with
			// BuyFailed.
			if (paymentFlowResult == SecondCurrencySpendingResultType.Spent)
			{
				await _secondCurrencyBalanceService.RefreshBalance(BalanceUpdateType.OfferPurchase);
			}
					
			if (IsControllerAlive && paymentFlowResult == SecondCurrencySpendingResultType.Success)
			{
				_popup.DoClose(FeatureOfferResult.BuySuccess);
				
				_eventBusPublisher.PublishSimple("FeatureOfferTopic", "FeatureOfferBoughtSuccessfully");
				
				Complete(FeatureOfferResult.BuySuccess);
			}
			else
			{
				Complete(FeatureOfferResult.BuyFailed);
			}
		}

		private async void HandlePaymentFlowResult(Func<Task<PaymentFlowResult>> paymentFlowTaskFunc, int optionId = 0)
		{
			PaymentFlowResult paymentFlowResult;

			// The overlay blocks the view only while the payment command runs; the using disposes
			// it even if the command throws.
			using (OverlayFactory.Show(ViewContext))
			{
				paymentFlowResult = await paymentFlowTaskFunc();
			}

			if (!IsControllerAlive)
			{
				Complete(FeatureOfferResult.Invalid);
				return;
			}

			// A controller stopped while the result popup was open completes as BuyFailed, unlike
			// the Invalid used when it stops during payment.
			var popupResult = await ShowPaymentResultPopup(paymentFlowResult, optionId);
			if (!IsControllerAlive)
			{
				Complete(FeatureOfferResult.BuyFailed);
				return;
			}

			_popup.DoClose(popupResult);
			
			if (popupResult == FeatureOfferResult.BuySuccess)
			{
				// Each link of the chain may be null; any missing link yields a quantity of 0.
				var transactionQuantity = paymentFlowResult.Payment?.Extra?.TransactionStatusResponse?.PurchaseSpecificInfo?.paymentQuantity ?? 0;
				_eventBusPublisher.PublishSimple("FeatureOfferTopic", "FeatureOfferBoughtSuccessfully");
				_eventBusPublisher.Publish("FeatureOfferTopic", "FeatureOfferBoughtSuccessfullyWithQuantity", transactionQuantity);
				// The price comes from the default PaymentOption even when an optionId was chosen,
				// and is 0.0 when PaymentOption is null.
				_eventBusPublisher.Publish("FeatureOfferTopic", "FeatureOfferBoughtSuccessfullyWithPrice", _featureOffer.PaymentOption?.Cost ?? 0.0d);
				// Benefits are processed before Complete, so the result is reported only after
				// this await finishes.
				await _featureOfferBenefitsProcessor.Process(_featureOffer, optionId);
			}

			Complete(popupResult);
		}

		private async Task<FeatureOfferResult> ShowOfferPopup()
		{
			_analytics.LogImpressionSuccess((int)_featureOffer.PaymentPageType, _featureOffer.ResourcesData.AssetsTag);

			// The await lasts until the popup closes; the result is the value passed to DoClose by
			// the click handlers.
			var showResult = await ViewContext.Show(_popup, StopToken, _popup.ShowingBehavior);
			if (!IsControllerAlive)
			{
				Log.Warn(LogCategory.Feature, $"Popup was opened but something went wrong -> IsControllerAlive" +
											$"{IsControllerAlive}");
				return FeatureOfferResult.Invalid;
			}

			// A show that did not complete, for example one cancelled through StopToken, is
			// reported as Failed.
			return showResult.IsCompleted ? showResult.Result : FeatureOfferResult.Failed;
		}

		/// <summary>
		/// The order matters: dynamic assets first, then option views, then SetViewComponents
		/// before CustomizeBenefits, and any failure or dead controller returns false so OnStart
		/// completes with Invalid.
		/// </summary>
		private async Task<bool> TryCustomizeOfferPopup()
		{
			if (_popupPresenter == null)
			{
				return false;
			}

			await _popupPresenter.CustomizeDynamicAssets(StopToken);

			if (!IsControllerAlive)
			{
				return false;
			}

			if (!await TryCreateOfferPopupOptionViews())
			{
				Log.Warn(LogCategory.Feature, $"Option views were not created");
				return false;
			}

			if (!IsControllerAlive)
			{
				return false;
			}

			var benefits = GetBenefits();

			_popupPresenter.SetViewComponents();
			_popupPresenter.CustomizeBenefits(benefits);

			return true;
		}

		private async Task<bool> TryCreateOfferPopupOptionViews()
		{
			// Presenters without option support need no option views, so this counts as success
			// and _popupOptionViews stays null.
			if (!(_popupPresenter is IFeatureOfferPopupWithOptionsPresenter popupPresenter))
			{
				Log.Info(LogCategory.Feature, $"Presenter doesn't implement {nameof(IFeatureOfferPopupWithOptionsPresenter)}," +
											$" no need to create option views");
				return true;
			}

			var optionViewsSettings = popupPresenter.GetOptionViewsSettings();

			_popupOptionViews = await _offerPopupOptionViewFactory
				.CreateFeatureOfferPopupOptionViews(_featureOffer, optionViewsSettings, StopToken);

			if (_popupOptionViews == null)
			{
				return false;
			}

			if (!IsControllerAlive)
			{
				// Views created for a controller that stopped meanwhile are disposed here before
				// any handler is attached.
				DisposePopupOptionViews();
				return false;
			}

			foreach (var popupOptionView in _popupOptionViews.Values)
			{
				popupOptionView.BuyClickedWithOptionId += OnBuyClickedWithOptionId;
			}

			// The presenter gets the views only after they are subscribed, so clicks on them reach
			// OnBuyClickedWithOptionId.
			popupPresenter.SetOptionViews(_popupOptionViews);
			
			return true;
		}

		/// <summary>
		/// Combines the offer-wide benefits with the default option's main benefits; used to fill
		/// the offer popup itself.
		/// </summary>
		IEnumerable<PaymentPageTemplateBenefitModel> GetBenefits()
		{
			return SortBenefits(_featureOffer.PaymentBenefits.Concat(_featureOffer.PaymentOption.MainBenefits));
		}

		IEnumerable<PaymentPageTemplateBenefitModel> GetBenefits(int optionId)
		{
			var option = _featureOffer.GetPaymentOptionById(optionId);
			// When the lookup yields Empty, the default option's benefits are used so the result
			// popup still lists something.
			if (option == PaymentPageTemplateOptionModel.Empty)
			{
				option = _featureOffer.PaymentOption;
			}

			return SortBenefits(_featureOffer.PaymentBenefits.Concat(option.MainBenefits));
		}

		/// <summary>
		/// Sorts by SkuId ascending and then reverses, which gives descending order: SkuIds 3, 1, 2
		/// become 3, 2, 1. Because OrderBy is stable, equal SkuIds end up in the reverse of their
		/// input order.
		/// </summary>
		static IEnumerable<PaymentPageTemplateBenefitModel> SortBenefits(IEnumerable<PaymentPageTemplateBenefitModel> benefits)
		{
			return benefits.OrderBy(benefit => benefit.SkuId).Reverse();
		}

		void CustomizeOfferResultPopup(int optionId)
		{
			var benefits = GetBenefits(optionId);
			_purchaseResultPopupsPresenter.CustomizeBenefits(benefits);
		}

		/// <summary>
		/// Benefits are customized before the switch for every status, including those that show no
		/// popup.
		/// </summary>
		async Task<FeatureOfferResult> ShowPaymentResultPopup(PaymentFlowResult paymentResult, int optionId)
		{
			CustomizeOfferResultPopup(optionId);

			switch (paymentResult.Status)
			{
				//popups can be shown only here, because only here we have popup required details
				case PaymentFlowStatus.RestrictedForPayments:
					await _purchaseResultPopups.ShowPaymentsRestrictedPopup(this);
					return FeatureOfferResult.Failed;
				case PaymentFlowStatus.Failed:
					await _purchaseResultPopups.ShowPurchaseFailedPopup(this);
					return FeatureOfferResult.Failed;
				case PaymentFlowStatus.CheckFailed:
					await _purchaseResultPopups.ShowPurchaseFailedPopup(this);
					return FeatureOfferResult.Failed;
				case PaymentFlowStatus.Success:
					await _purchaseResultPopups.ShowSuccessPopup(this, _featureOffer, optionId);
					return FeatureOfferResult.BuySuccess;
				case PaymentFlowStatus.UserDeclined:
					await _purchaseResultPopups.ChooseAndShowPurchaseFailedPopup(this, paymentResult.Payment);
					return FeatureOfferResult.BuyFailed;
				// A pending payment shows no popup and is reported as Close, so
				// HandlePaymentFlowResult closes the offer popup without publishing purchase
				// events.
				case PaymentFlowStatus.UserPending:
					return FeatureOfferResult.Close;
				default:
					return FeatureOfferResult.Failed;
			}
		}
	}
}
