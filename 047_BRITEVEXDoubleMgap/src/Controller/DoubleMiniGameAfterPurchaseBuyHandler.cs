/*
 * Runs a SlotoBucks purchase made after a double mini game and shows what came of it. BuySpin runs
 * the benefits flow's purchase behind a purchase-in-progress overlay. It then maps the returned
 * status to a popup, an analytics event or the PurchaseFailed event, and hands that status back to
 * the caller. ShowSuccessfulPurchasePopup merges the original transaction and the new purchase
 * into one success popup: amounts and points are added together, while the cost shown is the
 * larger of the two. Both methods read the stored view context and parent controller, so
 * SetViewContext and SetParentController are called first.
 */
using System;
using System.Threading.Tasks;
using InAppPurchases;
using Monosyne;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DoubleMgap.Model.ViewModel;
using BRITEVEX.Payments.API.Contracts.Benefits;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Shared.ExtraPicksIndication.Service;
using BRITEVEX.Shared.SlotoClub.Command;
using BRITEVEX.Shared.SlotoClub.Model.Interfaces;
using BRITEVEX.StampCards.Api;

namespace BRITEVEX.DoubleMgap.Controller
{
	public class DoubleMiniGameAfterPurchaseBuyHandler
	{
		private readonly SlotomaniaAnalytics _analytics;
		private readonly IOverlayFactoryWithText _overlayFactory;
		private readonly IPaymentPopups _paymentPopups;
		private readonly Game _game;

		private readonly GameSession _gameSession;
		private readonly ICommandFactory _commandFactory;
		private readonly IExtraPicksIndicationService _extraPicksIndicationService;
		private readonly IStampCardsIndicationService _stampCardsIndicationsService;
		private IViewContext _viewContext;
		private ControllerBase _parentController;

		/// <summary>
		/// Starts with an empty delegate, so raising it with no subscribers does not throw.
		/// </summary>
		public event Action PurchaseFailed = delegate { };

		public DoubleMiniGameAfterPurchaseBuyHandler(SlotomaniaAnalytics analytics, IOverlayFactoryWithText overlayFactory,
			IPaymentPopups paymentPopups, Game game, GameSession gameSession, ICommandFactory commandFactory,
			IExtraPicksIndicationService extraPicksIndicationService, IStampCardsIndicationService stampCardsIndicationsService)
		{
			_analytics = analytics;
			_overlayFactory = overlayFactory;
			_paymentPopups = paymentPopups;
			_game = game;

			_gameSession = gameSession;
			_commandFactory = commandFactory;
			_extraPicksIndicationService = extraPicksIndicationService;
			_stampCardsIndicationsService = stampCardsIndicationsService;
		}

		public void SetViewContext(IViewContext viewContext)
		{
			_viewContext = viewContext;
		}

		public void SetParentController(ControllerBase controller)
		{
			_parentController = controller;
		}

		public async Task ShowSuccessfulPurchasePopup(DoubleWinViewModel doubleWinModel, BuyCoinsResult buyCoinsResult,
			bool updateBalance)
		{
			// Both costs, the original transaction's and this purchase's, are sent, and this is
			// awaited before the club point lookups below.
			await _commandFactory.Get<UpdateSlotoClubExchangeRateDataCommand>().Execute(new[]
				{doubleWinModel.OrigTransactionCost, buyCoinsResult.Cost});
			// The larger cost is shown, not the sum: an original cost of 4.99 and a purchase of
			// 9.99 show 9.99.
			var cost = Math.Max(doubleWinModel.OrigTransactionCost, buyCoinsResult.Cost);
			// Points are looked up per payment and then added, rather than looked up once for the
			// combined cost.
			var clubPoints = _gameSession.SlotoClubModelRepository.GetManiaPointByPaymentValue(doubleWinModel.OrigTransactionCost) +
							_gameSession.SlotoClubModelRepository.GetManiaPointByPaymentValue(buyCoinsResult.Cost);
			var extraPicks = buyCoinsResult.ExtraPicks;
			var paymentExtraPickModel = await _extraPicksIndicationService.GetPaymentRewards((int)PaymentType.SlotoBucks, new []{(int)AssetType.StickyExtraPick});
			// Adds the sticky extra pick reward for SlotoBucks payments when the rewards contain
			// that key, else 0: 2 purchased picks plus a reward of 1 give 3.
			extraPicks += paymentExtraPickModel.ExtraPicksRewards.ContainsKey((int)AssetType.StickyExtraPick)
				? paymentExtraPickModel.ExtraPicksRewards[(int) AssetType.StickyExtraPick] : 0;
			var currentLevel = 0L;
			// The coin amount is the double win plus the purchase, so a final win of 1000 and 5000
			// purchased coins show 6000.
			await _paymentPopups.ShowSuccessPopup(_parentController,
				doubleWinModel.FinalWinAmount + buyCoinsResult.PurchasedAmount,
				cost,
				doubleWinModel.SrPoints + buyCoinsResult.SrPoints,
				clubPoints,
				currentLevel,
				_viewContext,
				updateBalance,
				_stampCardsIndicationsService.IsIndicationEnabled,
				extraPicks, 
				0L,
				buyCoinsResult.SlotoBucks,
				false );
		}
		
		public async Task<PaymentFlowStatus> BuySpin(IExtraBenefitsFlow paymentBenefitsFlow, IControllerBase controller)
		{
			PaymentFlowResult result;
			// The overlay is disposed when the using block ends, so it closes before any result
			// popup appears.
			using (_overlayFactory.WithPurchaseInProcessText(3000).Show(_viewContext))
			{
				result = await paymentBenefitsFlow.BuyWithSlotoBucks(controller,
					TransactionSourceType.DoubleMgap, PaymentType.SlotoBucks, null);
			}
			// A status with no case here shows nothing, but every status is still returned to the
			// caller.
			switch (result.Status)
			{
				case PaymentFlowStatus.PaymentRestricted:
					await _paymentPopups.ShowPaymentsRestrictedPopup(_parentController);
					break;
				case PaymentFlowStatus.PurchaseCancelled:
					// Cancellation and the VPN error both show the same generic failed popup with
					// an empty message.
					await _paymentPopups.ShowPurchaseFailedPopup(_parentController, "");
					break;
				case PaymentFlowStatus.ErrorDueToVpn:
					await _paymentPopups.ShowPurchaseFailedPopup(_parentController, "");
					break;
				case PaymentFlowStatus.Success:
					await OnPurchaseCompleted(result.Payment.Extra.TransactionId);
					break;
				case PaymentFlowStatus.Failure:
					await OnPurchaseFailed(result.Payment);
					break;
			}

			return result.Status;
		}

		private async Task OnPurchaseCompleted(string transactionId)
		{
			// Moves onto the game thread environment before the analytics event is logged.
			await SwitchContext.To(_game.GameThreadEnvironment, false);
			_analytics.LogEvent(ES.MgapUserActionEvent(transactionId, "1"));
		}

		private async Task OnPurchaseFailed(IPayment<PaymentExtra> payment)
		{
			// True only when a store purchase exists, it completed, and verification is not in
			// progress.
			bool notVerified = payment.Purchase != null && payment.Purchase.Status == PurchaseStatus.Completed
				&& payment.VerifyStatus != VerifyStatus.InProgress;
			await _paymentPopups.ChooseAndShowPurchaseFailedPopup(_parentController, payment, null);
			// PurchaseFailed is raised only after the popup has been awaited, and only in that
			// case.
			if (notVerified)
			{
				PurchaseFailed();
			}
		}
	}
}
