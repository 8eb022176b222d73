/*
 * Base bet modifier that divides the total bet by the latest multiplier received on the "TotalBet"
 * / "TotalBetMultiplierUpdated" event bus topic. The subscription lasts until Dispose.
 */
using System;
using EventBus;

namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Modifier
{
	public class TotalBetModeModifier : ITotalBetModifier
	{
		/// <summary>
		/// Starting at 1.0 makes the base bet equal the total bet until the first update arrives.
		/// </summary>
		private double _multiplier = 1.0;

		private readonly IDisposable _subscription;

		public TotalBetModeModifier(IEventBusSubscriber eventBusSubscriber)
		{
			_subscription = eventBusSubscriber.Subscribe<double>(
				"TotalBet",
				"TotalBetMultiplierUpdated",
				OnMultiplierUpdated);
		}

		private void OnMultiplierUpdated(double multiplier)
		{
			_multiplier = multiplier;
		}

		public double GetBaseTotalBet(double totalBet)
		{
			// Example: total bet 300 with multiplier 3 gives a base bet of 100.
			return totalBet / _multiplier;
		}

		public void Dispose()
		{
			_subscription.Dispose();
		}
	}
}
