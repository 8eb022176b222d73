/*
 * Routes two "Auctions" bus requests, "ShowInventory" and "ShowInfoScreen", to popups run through
 * the controller runner, but only after the auctions info model has loaded. OnStart attaches a
 * listener to the service's InfoModelUpdated event and makes the subscriptions. The listener
 * completes a shared task source, so requests that arrive while the model is still the initial
 * placeholder wait on it. Both handlers go through ExecuteAfterInfoReady, and OnDispose detaches
 * the listener and disposes the subscriptions.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Auctions.Api;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Controller.Popup;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.View;
using BRITEVEX.Auctions.View.InventoryConfig;
using BRITEVEX.Auctions.View.Popup;
using Unit = Monosyne.Unit;

namespace BRITEVEX.Auctions.Controller
{
	public class AuctionsArenaUserActionsController : ControllerBase
	{
		private readonly IEventBusService _eventBusService;
		private readonly IControllerRunner _controllerRunner;
		private readonly IAuctionsService _auctionsService;
		/// <summary>
		/// The first InfoModelUpdated call completes this source, and TrySetResult turns later
		/// updates into no-ops, so it works as a one-shot "info has arrived" signal.
		/// </summary>
		private TaskCompletionSource<Unit> _auctionInfoTcs = new TaskCompletionSource<Unit>();
        private IDisposable[] _subscriptions;

		public AuctionsArenaUserActionsController(IEventBusService eventBusService, IControllerRunner controllerRunner, IAuctionsService auctionsService)
		{
			_eventBusService = eventBusService;
			_controllerRunner = controllerRunner;
			_auctionsService = auctionsService;
		}

		protected override void OnInitialize()
		{
			
		}

		protected override void OnStart()
		{
			_auctionsService.InfoModelUpdated += OnAuctionInfoUpdated;
			
			SubscribeOnEvents();
		}

		private void OnAuctionInfoUpdated()
		{
			_auctionInfoTcs.TrySetResult(Unit.Nothing);
		}

		private void SubscribeOnEvents()
        {
	        _subscriptions = new[]
	        {
		        _eventBusService.SubscribeRequest<UnitSerializable, UnitSerializable>("Auctions",
			        "ShowInventory", OpenInventory),
		        _eventBusService.SubscribeRequest<UnitSerializable, UnitSerializable>("Auctions",
			        "ShowInfoScreen", OpenInfoScreen),
	        };
        }

        /// <summary>
        /// The request payload and cancellation source are ignored, and the popup's lifetime
        /// follows StopToken.
        /// </summary>
        private Task<UnitSerializable> OpenInventory(UnitSerializable u, CancellationTokenSource token)
        {
	        return ExecuteAfterInfoReady(ShowInventoryPopup);
        }

        private Task<AuctionsPopupResult> ShowInventoryPopup()
        {
	        // Opens a regular inventory popup with an empty string, an empty items model and the
	        // current info model.
	        var parameters =
		        new AuctionsInventoryParameters(AuctionsInventoryPopupType.Regular, String.Empty, AuctionsItemsModel.Empty, _auctionsService.InfoModel);
	        return _controllerRunner.Run<AuctionsInventoryController, AuctionsInventoryParameters, AuctionsPopupResult>(this, parameters, null, null, ViewContext, StopToken);
        }

        private Task<UnitSerializable> OpenInfoScreen(UnitSerializable arg1, CancellationTokenSource arg2)
        {
	        return ExecuteAfterInfoReady(ShowInfoPopup);
        }

        private Task<AuctionsPopupResult> ShowInfoPopup()
        {
	        return _controllerRunner.Run<AuctionsInfoPopupController, AuctionsPopupResult>(this, null, null, ViewContext, StopToken);
        }

        /// <summary>
        /// While the model is still Initial, this waits for the update signal and then calls itself
        /// to check again. Once the model has loaded, the popup runs only if the model is valid,
        /// and otherwise nothing is shown. In both cases the request answers with
        /// UnitSerializable.Nothing, after the popup closes if one was shown.
        /// </summary>
        private async Task<UnitSerializable> ExecuteAfterInfoReady(Func<Task<AuctionsPopupResult>> popupTask)
		{
			if(_auctionsService.InfoModel == AuctionsInfoModel.Initial)
				return await _auctionInfoTcs.Task.Then(() => ExecuteAfterInfoReady(popupTask), StopToken);
			
			if(_auctionsService.InfoModel.IsValid)
				await popupTask.Invoke();
			
			return UnitSerializable.Nothing;
		}

        protected override void OnStop()
        {
	        
        }

        protected override void OnDispose()
        {
	        _auctionsService.InfoModelUpdated -= OnAuctionInfoUpdated;
	        Monosyne.Ext.TypeExtensions.DisposeAll(_subscriptions);
        }
    }
}
