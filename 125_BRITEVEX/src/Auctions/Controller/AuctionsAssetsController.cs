/*
 * Starts asset loading for the auctions feature. It loads the "introduction" bundle when the
 * shared games topic announces "StartGameLaunch", and the "item_received" bundle each time the
 * auctions info model is updated. Both subscriptions are made in OnInitialize, so they stay active
 * across stop and start until OnDispose removes them.
 */
using System;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Subscribe;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Auctions.View.Loader;
using TypeExtensions = Monosyne.Ext.TypeExtensions;

namespace BRITEVEX.Auctions.Controller
{
	public class AuctionsAssetsController : ControllerBase
	{
		private readonly IAuctionsAssetsLoader _assetsLoader;
		private readonly IEventBusSubscriber _eventBusSubscriber;
		private readonly Service.IAuctionsService _auctionsService;
		private IDisposable[] _subscriptions;

		public AuctionsAssetsController(IAuctionsAssetsLoader assetsLoader, IEventBusSubscriber eventBusSubscriber, Service.IAuctionsService auctionsService)
		{
			_assetsLoader = assetsLoader;
			_eventBusSubscriber = eventBusSubscriber;
			_auctionsService = auctionsService;
		}

		protected override void OnInitialize()
		{
			_subscriptions = new[]
			{
				_eventBusSubscriber.SubscribeSimple("BRITEVEX.Shared:Games", "StartGameLaunch", OnGameLaunch), 
			};
			_auctionsService.InfoModelUpdated += OnInfoModelUpdated;
		}

		private void OnGameLaunch()
		{
			// Loads are tied to DisposeToken rather than StopToken, so stopping the controller
			// does not cancel them.
			_assetsLoader.Load("introduction", DisposeToken);
		}

		private void OnInfoModelUpdated()
		{
			_assetsLoader.Load("item_received", DisposeToken);
		}

		protected override void OnStart()
		{
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			_auctionsService.InfoModelUpdated -= OnInfoModelUpdated;
			TypeExtensions.DisposeAll(_subscriptions);			
		}
	}
}
