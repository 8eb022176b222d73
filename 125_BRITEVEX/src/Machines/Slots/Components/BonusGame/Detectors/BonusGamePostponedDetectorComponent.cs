/*
 * Raises BonusGameDetected whenever BonusGameData arrives as a PostponedStartBonusGame message on
 * the BRITEVEX.BonusGame bus channel. The subscription is taken in OnInitialize and released in
 * OnDispose, so forwarding happens only between the two.
 */
using System;
using EventBus;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Detectors
{
	public class BonusGamePostponedDetectorComponent : SlotComponentBase, IBonusGameDetector
	{
		private readonly IEventBusSubscriber _eventBusSubscriber;
		private IDisposable _subscriptionToken;

		public event Action<BonusGameData> BonusGameDetected = a => { };

		public BonusGamePostponedDetectorComponent(IEventBusSubscriber eventBusSubscriber)
		{
			_eventBusSubscriber = eventBusSubscriber;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_subscriptionToken = _eventBusSubscriber.Subscribe<BonusGameData>("BRITEVEX.BonusGame",
				"PostponedStartBonusGame", OnPostponedStartBonusGame);
		}

		protected override void OnDispose()
		{
			// Releases the subscription taken in OnInitialize before base disposal runs.
			_subscriptionToken.DisposeIfNotNull();
			base.OnDispose();
		}

		private void OnPostponedStartBonusGame(BonusGameData bonusGameTypeData)
		{
			BonusGameDetected.Invoke(bonusGameTypeData);
		}
	}
}
