/*
 * Exposes the loot box service on the event bus. On initialize it registers two request handlers
 * on the LootBox topic: one answers GetLootBoxesInfo with a feature's boxes, and the other answers
 * OpenLootBox with a box's contents. On dispose it releases both registrations.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using BRITEVEX.LootBox.Contracts;
using BRITEVEX.LootBox.Service;

namespace BRITEVEX.LootBox.Bootstrap
{
	public class LootBoxRootController : ControllerBase
	{
		private readonly IEventBusService _eventBusService;
		private readonly ILootBoxService _lootBoxService;
		/// <summary>
		/// Keeps every subscription handle so OnDispose can undo them; the cancellation token given
		/// to the handlers is not passed on to the service.
		/// </summary>
		private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

		public LootBoxRootController(IEventBusService eventBusService, ILootBoxService lootBoxService)
		{
			_eventBusService = eventBusService;
			_lootBoxService = lootBoxService;
		}

		protected override void OnInitialize()
		{
			_subscriptions
				.Add(_eventBusService.SubscribeRequest<LootBoxesInfoRequestArgsDto, LootBoxesInfoDto>
					(EventBusContractsTopics.SMLootBoxTopic, EventBusContractsEvents.GetLootBoxesInfoNotification,
						(requestArgs, token) => _lootBoxService.GetLootBoxesGuid(requestArgs.FeatureId)));

			_subscriptions
				.Add(_eventBusService.SubscribeRequest<LootBoxInfoDto, LootBoxContentDto>
					(EventBusContractsTopics.SMLootBoxTopic, EventBusContractsEvents.OpenLootBoxNotification,
						(requestArgs, token) => _lootBoxService.OpenLootBox(requestArgs)));
		}

		protected override void OnDispose()
		{
			// Disposes before clearing, so a second OnDispose finds an empty list and disposes
			// nothing twice.
			_subscriptions.DisposeAll();
			_subscriptions.Clear();
		}

		protected override void OnStart()
		{
		}

		protected override void OnStop()
		{
		}

	}
}
