/*
 * Shows and hides the Auctions lobby icon. On start it begins one flow that fetches the auction
 * info and loads assets, keeping the resulting bool task. It fires an activation right away and
 * again on every TriggerLobbyIconFlow event. Each activation chains onto that same stored task, so
 * assets load once while the icon can be re-activated many times. An info model that becomes
 * invalid, or stopping the controller, publishes DeactivateLobbyIcon.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Auctions.API;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Controller.OpenNextMachine;
using BRITEVEX.Auctions.EventStream;
using BRITEVEX.Auctions.Helpers;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.View.Loader;
using BRITEVEX.Auctions.View.Sync;
using BRITEVEX.TimeChallenges.API.Service;
using Unit = Monosyne.Unit;
using SF.Common;

namespace BRITEVEX.Auctions.Controller.Flow
{
	public class AuctionsLobbyIconFlowController : AuctionsFlowControllerBase
	{
		private readonly IEventBusService _eventBusService;

		private Task<bool> _lobbyIconFlow;
		private IDisposable _startSubscription;
		
		public AuctionsLobbyIconFlowController(IAuctionsService auctionsService,
			ITimeChallengesService timeChallengesService,
			IAuctionsEventsListener eventsListener,
			IControllerRunner controllerRunner,
			IAuctionsSyncContextProvider syncContextProvider,
			IAuctionsAssetsLoader assetsLoader,
			IEventBusService eventBusService) 
			: base(auctionsService, timeChallengesService, eventsListener, controllerRunner, syncContextProvider, assetsLoader)
		{
			_eventBusService = eventBusService;
		}

		protected override string FlowName => "lobby_icon";

		protected override void OnStart()
		{
			AuctionsService.InfoModelUpdated += OnInfoModelUpdated;
			
			// The task is created before the first trigger and before the event subscription,
			// because TriggerLobbyIconFlow dereferences _lobbyIconFlow.
			_lobbyIconFlow = StartLobbyIconFlow();
			TriggerLobbyIconFlow();
			
			_startSubscription = _eventBusService
				.SubscribeSimple("Auctions", AuctionsEvents.TriggerLobbyIconFlow, TriggerLobbyIconFlow);
		}

		private void OnInfoModelUpdated()
		{
			if (!AuctionsService.InfoModel.IsValid)
			{
				RemoveIcon();
			}
		}

		private void RemoveIcon()
		{
			_eventBusService.PublishSimple("Auctions", AuctionsEvents.DeactivateLobbyIcon);
		}

		private Task<bool> StartLobbyIconFlow()
		{
			return Observable.FromAsync(GetItemInfo)
				.ThenIf(WasAuctionInfoReceived, LoadAssets, false, StopToken);
		}

		private void TriggerLobbyIconFlow()
		{
			// Each call attaches a new continuation to the stored task; after it completes,
			// repeated triggers reuse its result without reloading.
			_lobbyIconFlow.ThenIfTrue(SendActivateLobbyIconEvent, Unit.Nothing, StopToken);
		}

		private Task<Unit> SendActivateLobbyIconEvent()
		{
			// Reads InfoModel when the event is sent, not when the flow started, so a later update
			// changes the expiration and asset id that are sent.
			var parameters = new AuctionsLobbyIconParameters(AuctionsService.InfoModel.Expiration, AuctionsService.InfoModel.AssetId, "lobby_icon");
			_eventBusService.Publish("Auctions", AuctionsEvents.ActivateLobbyIcon, parameters);
			return Task.FromResult(Unit.Nothing);
		}

		protected override void OnStop()
		{
			AuctionsService.InfoModelUpdated -= OnInfoModelUpdated;
			_startSubscription.DisposeIfNotNull();
			// The icon is removed on stop even if it was never activated.
			RemoveIcon();
		}
	}
}
