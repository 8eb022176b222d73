/*
 * Handles a successful coins purchase by logging it to analytics and publishing it on the event
 * bus, then, under a locked view context, showing the matching success popup and running the
 * notification and promo-code follow-ups. An active drink-on-us bonus for the payment option
 * chooses the drink-on-us popup path over the plain success popup, and the stamp-card check
 * supplies a flag to both. The controller's stop token is checked again before each later step,
 * because any awaited popup can outlast the controller.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Notifications;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.PromoCodes.API.Model;
using BRITEVEX.Shared.DrinksOnUs;
using BRITEVEX.Shared.PromoCode;
using BRITEVEX.Shared.Payments.Service;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Analytics;
using BRITEVEX.StampCards.Api;
using EventBus;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.SlotoStore.Purchase.Result.Commands.Handlers
{
	public class SlotoStoreHandleCoinsPurchaseCommand
	{
		private readonly ICommandFactory _commandFactory;
		private readonly IPaymentPopups _paymentPopups;
		private readonly IAllowNotificationsTrigger _allowNotificationsTrigger;
		private readonly SlotomaniaAnalytics _slotomaniaAnalytics;
		private readonly IAfterPurchaseBonusIndicatorsService _bonusIndicatorsService;
		private readonly IStampCardsIndicationService _stampCardsIndicationService;
		private readonly IEventBusPublisher _eventBusPublisher;
		private readonly IFeatureProvider _featureProvider;

		public SlotoStoreHandleCoinsPurchaseCommand(
			ICommandFactory commandFactory,
			IPaymentPopups paymentPopups,
			IAllowNotificationsTrigger allowNotificationsTrigger,
			SlotomaniaAnalytics slotomaniaAnalytics,
			IAfterPurchaseBonusIndicatorsService bonusIndicatorsService,
			IStampCardsIndicationService stampCardsIndicationService,
			IEventBusPublisher eventBusPublisher,
			IFeatureProvider featureProvider
			)
		{
			_commandFactory = commandFactory;
			_paymentPopups = paymentPopups;
			_allowNotificationsTrigger = allowNotificationsTrigger;
			_slotomaniaAnalytics = slotomaniaAnalytics;
			_bonusIndicatorsService = bonusIndicatorsService;
			_stampCardsIndicationService = stampCardsIndicationService;
			_eventBusPublisher = eventBusPublisher;
			_featureProvider = featureProvider;
		}

		public async Task<bool> Execute(IControllerBase controller, BuyCoinsResult buyCoinsResult)
		{
			// Analytics and the event bus fire before the lock is taken and before any stop check,
			// so they run on every call.
			_slotomaniaAnalytics.LogEvent(ES.MgapPurchasedCoinsEvent(buyCoinsResult.TransactionId));
			_eventBusPublisher.Publish("Payments", "SuccessfulCoinsPurchase", buyCoinsResult);
			using (var lockedContext = await controller.ViewContext.Lock())
			{
				// Both checks finish before any popup, so the stamp-card flag is ready for
				// whichever popup is shown.
				bool hasDrinkOnUsBonus = await _bonusIndicatorsService.HasActiveBonusByOption(AfterPurchaseBonusType.DrinkOnUs, buyCoinsResult.PaymentOptionId);
				bool purchaseWithStampCardIndication = await StampCardIndicationCheck();

				if (hasDrinkOnUsBonus)
				{
					await ShowSuccessPopupWithDrinkOnUs(controller, lockedContext, buyCoinsResult, purchaseWithStampCardIndication);
				}
				else
				{
					// If mgapAvailable is true and no drink-on-us bonus is active, this handler
					// shows no success popup at all.
					if(!buyCoinsResult.AdditionalInfo.mgapAvailable)
						await ShowSuccessPopup(controller, buyCoinsResult, lockedContext, purchaseWithStampCardIndication);
				}

				if (IsControllerAlive(controller))
				{
					await _allowNotificationsTrigger.CheckTrigger(controller, AllowNotificationsSource.PurchaseSuccess, lockedContext);
				}

				if (IsControllerAlive(controller))
				{
					// Runs last, still inside the lock, and only if the controller is still alive
					// after the notifications trigger.
					_commandFactory.Get<PromoCodeRefreshAfterPurchaseCommand>().Execute(RewardType.None);
				}
			}
			return true;
		}

		private async Task<bool> StampCardIndicationCheck()
		{
			// The expiration time is refreshed only when the StampCardsIndication feature is
			// enabled for the segment, but IsIndicationEnabled is read either way.
			if (_featureProvider.IsSegmentIdEnabled(GameFeature.StampCardsIndication))
			{
				await _stampCardsIndicationService.UpdateExpirationTime();
			}
			return _stampCardsIndicationService.IsIndicationEnabled;
		}

		private async Task ShowSuccessPopupWithDrinkOnUs(IControllerBase controller, IViewContext lockedContext, BuyCoinsResult buyCoinsResult, bool purchaseWithStampCard)
		{
			// Each step is gated on its own, so if the controller stops during this popup, the
			// DrinksOnUs command is skipped.
			if (IsControllerAlive(controller))
			{
				await _paymentPopups.ShowSuccessPopupWithDrinkOnUs(
					controller,
					buyCoinsResult.PurchasedAmount,
					buyCoinsResult.Cost,
					buyCoinsResult.SrPoints,
					buyCoinsResult.ClubPoints,
					buyCoinsResult.SlotoBucks,
					lockedContext, 
					purchaseWithStampCard);
			}
			
			if (IsControllerAlive(controller))
			{
				await _commandFactory.Get<OpenDrinksOnUsCommand>().Execute(controller, lockedContext, false);
			}
		}

		private async Task ShowSuccessPopup(IControllerBase controller, BuyCoinsResult buyCoinsResult, IViewContext lockedContext,bool purchaseWithStampCard)
		{
			// hasCardType is true for any nonzero CardTypeId.
			bool hasCardType = buyCoinsResult.CardTypeId != 0;
			if (IsControllerAlive(controller))
			{
				await _paymentPopups.ShowSuccessPopup(
					controller,
					buyCoinsResult.PurchasedAmount,
					buyCoinsResult.Cost,
					buyCoinsResult.SrPoints,
					buyCoinsResult.ClubPoints,
					buyCoinsResult.HintsOffer,
					lockedContext, hasCardType, purchaseWithStampCard, buyCoinsResult.ExtraPicks,
					buyCoinsResult.DoorsExtraTickets, buyCoinsResult.SlotoBucks, true);
			}
		}

		/// <summary>
		/// Stays true until the controller's stop token is cancelled; reading it after each await
		/// catches a stop that happened while that await was pending.
		/// </summary>
		private bool IsControllerAlive(IControllerBase controller)
		{
			return !controller.StopToken.IsCancellationRequested;
		}
	}
}
