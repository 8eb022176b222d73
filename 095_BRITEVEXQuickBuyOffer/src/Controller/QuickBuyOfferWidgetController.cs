/*
 * Shows the quick-buy offer as a registered widget. OnStart awaits the offer data, then the panel
 * assets, then the widget presenter. After each step it checks that the controller is still alive
 * and that the step succeeded, and otherwise logs and raises removal. On success it wires the
 * presenter's expiry and buy events and fills the presenter with the view model and the first
 * payment option. It then registers the widget view, initializes the presenter with the offer end
 * time and logs the impression. Stopping and removal both detach presenter events and unregister
 * the widget.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.QuickBuyOffer.Analytics;
using BRITEVEX.QuickBuyOffer.Model;
using BRITEVEX.QuickBuyOffer.View.Presenters;
using BRITEVEX.QuickBuyOffer.View.Widget;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Widgets.API;
using XLog;

namespace BRITEVEX.QuickBuyOffer.Controller
{
	public class QuickBuyOfferWidgetController : QuickBuyOfferViewBaseController
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("QuickBuyOfferWidgetController");

		private readonly QuickBuyOfferWidgetModel _quickBuyOfferWidgetModel = new QuickBuyOfferWidgetModel();
		private QuickBuyOfferWidgetPresenter _widgetPresenter;
		private IWidgetRegistrator _widgetRegistrator;

		public QuickBuyOfferWidgetController(PersonalOfferModel personalOfferModel,
			IQuickBuyOfferPresenterProvider presenterProvider,
			ICommandFactory commandFactory,
			QuickBuyOfferAnalytics quickBuyOfferAnalytics,
			QuickBuyOfferDataProvider quickBuyOfferDataProvider,
			IRemoteAssetsHandler assetsHandler) : base(personalOfferModel, presenterProvider, assetsHandler,
			commandFactory, quickBuyOfferAnalytics, quickBuyOfferDataProvider)
		{
		}

		/// <summary>
		/// Must be called before the controller starts: OnStart registers through it without a null
		/// check, while UnregisterWidget tolerates null.
		/// </summary>
		public QuickBuyOfferWidgetController WithWidgetRegistrator(IWidgetRegistrator widgetRegistrator)
		{
			_widgetRegistrator = widgetRegistrator;
			return this;
		}
		protected override async void OnStart()
		{
			_quickBuyOfferViewModel = await PrepareOfferData();
			// The Empty sentinel marks offer data that could not be built; a controller stopped
			// during the await takes the same exit.
			if (_quickBuyOfferViewModel == QuickBuyOfferViewModel.Empty || !IsControllerAlive)
			{
				Log.Error("QuickBuyOfferModel is empty. Removing offer panel");
				SendRemoveViewEvent();
				return;
			}
			var isAssetsReady = await PrepareAssets();
			if (!IsControllerAlive || !isAssetsReady)
			{
				Log.Error("QuickBuyOfferPanelController is not alive or Quick Buy Offer assets are not ready.");
				SendRemoveViewEvent();
				return;
			}
			_widgetPresenter = await GetWidgetPresenterOnce(StopToken);
			if (!IsControllerAlive || _widgetPresenter == null)
			{
				Log.Error("QuickBuyOfferPanelController is not alive or Quick Buy Offer widget could not be created.");
				SendRemoveViewEvent();
				return;
			}
			// Detaching before attaching leaves exactly one handler of each kind if this presenter
			// instance already had them attached.
			RemoveWidgetSubscriptions();
			_widgetPresenter.QuickBuyOfferTimeExpired += OnTimeExpired;
			_widgetPresenter.BuyButtonClicked += OnBuyButtonClicked;

			_widgetPresenter.WithData(_quickBuyOfferViewModel.ViewModel,
				_quickBuyOfferViewModel.PaymentModel.FirstPaymentOption);
			_widgetRegistrator.RegisterWidget<QuickBuyOfferWidgetModel, QuickBuyOfferWidgetView>(
				_widgetPresenter.View, _quickBuyOfferWidgetModel);
			// The presenter is initialized with the offer end time only after the widget is
			// registered.
			_widgetPresenter.Init(_personalOfferModel.EndTime);
			
			_quickBuyOfferAnalytics.SendImpressionShownEvent(MachineId, 
				_quickBuyOfferViewModel.ViewModel, _personalOfferModel.TriggerTypeId);
		}

		private Task<QuickBuyOfferWidgetPresenter> GetWidgetPresenterOnce(CancellationToken token)
		{
			return _presenterProvider.GetWidgetPresenter(token);
		}

		protected override void OnStop()
		{
			RemoveWidgetSubscriptions();
			UnregisterWidget();
		}
		
		/// <summary>
		/// Cleanup runs before the base event is raised, so listeners see the widget already
		/// unregistered and its events detached.
		/// </summary>
		protected override void SendRemoveViewEvent()
		{
			RemoveWidgetSubscriptions();
			UnregisterWidget();
			base.SendRemoveViewEvent();
		}
		
		private void RemoveWidgetSubscriptions()
		{
			if (_widgetPresenter != null)
			{
				_widgetPresenter.QuickBuyOfferTimeExpired -= OnTimeExpired;
				_widgetPresenter.BuyButtonClicked -= OnBuyButtonClicked;
			}
		}
		
		private void UnregisterWidget()
		{
			if (_widgetRegistrator != null)
				_widgetRegistrator.UnregisterWidget(_quickBuyOfferWidgetModel);
		}
		
	}
}
