/*
 * Moves the map's prize icon when the progress map reports a new state. It subscribes to
 * ProgressState on the ProgressMap bus, takes the PATH cell, maps it to a prize position and posts
 * a prize_N event to the map_icons node's state machine.
 */
using System;
using System.Collections.Generic;
using EventBus;
using BRITEVEX.Machines.Slots.Components;
using Monosyne.Scene.V3;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Games.Game493.Map
{
	public class GrizzlyKingMapNextRewardComponent : SlotComponentBase
	{
		private readonly IEventBusSubscriber _eventBusSubscriber;

		private IDisposable _subscription;
		private ControlNode _mapIconsNode;

		public GrizzlyKingMapNextRewardComponent(IEventBusSubscriber eventBusSubscriber)
		{
			_eventBusSubscriber = eventBusSubscriber;
		}

		protected override void OnInitialize()
		{
			_mapIconsNode = GameEnvironment.RootScene.BfSearch<ControlNode>("map_icons");

			_subscription = _eventBusSubscriber.Subscribe<Dictionary<string, int>>("BRITEVEX.ProgressMap",
				"ProgressState",
				OnStateUpdated);
		}

		private void OnStateUpdated(Dictionary<string, int> states)
		{
			// Updates without a PATH entry are ignored.
			if (states.ContainsKey("PATH"))
			{
				var cell = states["PATH"];
				// The modulo wraps cells past the end of the table; with a table of length 10,
				// cell 13 reads index 3.
				var iconPosition = GrizzlyKingConstants.MapPrizePositions[cell % GrizzlyKingConstants.MapPrizePositions.Length];
				var eventName = string.Format("prize_{0}", (object)iconPosition);

				_mapIconsNode.PostStateMachineEvent(eventName);
			}
		}

		protected override void OnDispose()
		{
			_subscription.Dispose();
		}
	}
}
