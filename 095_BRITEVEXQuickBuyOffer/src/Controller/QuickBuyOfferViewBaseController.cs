/*
 * Base class for quick-buy offer view controllers. It holds the personal offer model, analytics,
 * command factory and presenter provider for subclasses. It also gives them helpers to load the
 * panel assets, build the offer view model through the data provider and run the buy flow. Removal
 * is signalled through the RemoveQuickBuyOfferView event, which SendRemoveViewEvent raises and
 * which subclasses override to clean up first. The lifecycle overrides here do nothing.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PersonalOffers.API.Commands;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.QuickBuyOffer.Analytics;
using BRITEVEX.QuickBuyOffer.Model;
using BRITEVEX.QuickBuyOffer.View.Presenters;
using BRITEVEX.RemoteResourcesExtensions.Assets;


namespace BRITEVEX.QuickBuyOffer.Controller
{
	public class QuickBuyOfferViewBaseController : ControllerBase
	{
		/// <summary>
		/// Starts with an empty delegate, so it can be raised without a null check.
		/// </summary>
		public event Action RemoveQuickBuyOfferView = delegate { };
		
		/// <summary>
		/// Set by the owner and sent with analytics events; it stays 0 if it is never assigned.
		/// </summary>
		public int MachineId;
		
		protected readonly IQuickBuyOfferPresenterProvider _presenterProvider;
		protected readonly ICommandFactory _commandFactory;
		protected readonly QuickBuyOfferAnalytics _quickBuyOfferAnalytics;
		protected PersonalOfferModel _personalOfferModel;
		/// <summary>
		/// Subclasses must assign this before a buy click, because OnBuyButtonClicked dereferences
		/// it.
		/// </summary>
		protected QuickBuyOfferViewModel _quickBuyOfferViewModel;

		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly QuickBuyOfferDataProvider _quickBuyOfferDataProvider;

		public QuickBuyOfferViewBaseController(PersonalOfferModel personalOfferModel,
			IQuickBuyOfferPresenterProvider presenterProvider,
			IRemoteAssetsHandler assetsHandler,
			ICommandFactory commandFactory,
			QuickBuyOfferAnalytics quickBuyOfferAnalytics,
			QuickBuyOfferDataProvider quickBuyOfferDataProvider)
		{
			_personalOfferModel = personalOfferModel;
			_presenterProvider = presenterProvider;
			_assetsHandler = assetsHandler;
			_commandFactory = commandFactory;
			_quickBuyOfferAnalytics = quickBuyOfferAnalytics;
			_quickBuyOfferDataProvider = quickBuyOfferDataProvider;
		}

		public override bool HasFastInitialization => true;

		protected override void OnInitialize()
		{
		}

		protected override void OnDispose()
		{
		}

		protected override async void OnStart()
		{
		}

		protected override void OnStop()
		{
		}

		protected virtual void SendRemoveViewEvent()
		{
			RemoveQuickBuyOfferView();
		}

		protected Task<bool> PrepareAssets()
		{
			// Passing StopToken ties the asset request to the controller's lifetime; subclasses
			// treat a false result as failure.
			return _assetsHandler.RequestAndWait(QuickBuyOfferAssetTag.PanelAssetsTag, StopToken);
		}

		protected Task<QuickBuyOfferViewModel> PrepareOfferData()
		{
			return _quickBuyOfferDataProvider.GetData(_personalOfferModel);
		}

		/// <summary>
		/// Logs the purchase-started event before running the buy command, and removes the view
		/// only when the status is Purchased; any other status leaves the offer shown.
		/// </summary>
		protected async void OnBuyButtonClicked(TransactionSourceType transactionSourceType)
		{
			_quickBuyOfferAnalytics.SendImpressionPurchaseEvent(MachineId, transactionSourceType,
				_quickBuyOfferViewModel.ViewModel, _personalOfferModel.TriggerTypeId);

			var status = await _commandFactory.Get<IBuyPersonalOfferCommand>().Execute(this,
				_quickBuyOfferViewModel.ViewModel, transactionSourceType);
			if (status == PaymentFlowStatus.Purchased)
				SendRemoveViewEvent();
		}

		/// <summary>
		/// Handler for presenter expiry events; expiry removes the view through the same path as a
		/// purchase.
		/// </summary>
		protected void OnTimeExpired() => SendRemoveViewEvent();
	}
}
