/*
 * Answers the jackpot module's request for eligibility bets over the event bus. When
 * GetAvailableBets arrives with pool ranges and proposed eligibility bets, the handler takes a
 * snapshot of the bet manager's total bets and snaps each proposed bet onto a real total bet. It
 * then publishes the result as GetEligibilityBets. Subscriptions are made in OnInitialize and
 * disposed in OnStop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using Linq.Extras;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Components
{
	public class EligibilityScreenPreloaderComponent : SlotComponentBase
	{
		private readonly IEventBusService _eventBusService;
		private readonly IBetManager _betManager;
		private readonly List<IDisposable> _eventBusSubscriptions = new List<IDisposable>();

		private List<double> _jackpotPoolsRanges;
		private List<double> _eligibilityBets;
		/// <summary>
		/// Empty until the first request arrives, so no adjustment happens before then.
		/// </summary>
		private IReadOnlyList<double> _totalBets = new List<double>();

		public EligibilityScreenPreloaderComponent(IEventBusService eventBusService,
		                                           IBetManager betManager)
		{
			_eventBusService = eventBusService;
			_betManager = betManager;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			//Список всех номеналов монет, которые возможно присутствуют в этой игре
			_eventBusSubscriptions.Add(_eventBusService.Subscribe<Tuple<List<double>, double[]>>(
					"BRITEVEX.Jackpots",
					"GetAvailableBets",
					GetAvailableTotalBets
				));
		}

		private void GetAvailableTotalBets(Tuple<List<double>, double[]> eligibilityScreenData)
		{
			_jackpotPoolsRanges = eligibilityScreenData.Item1;
			_totalBets = _betManager.TotalBets;
			_eventBusService.Publish("BRITEVEX.Jackpots",
			                         "GetEligibilityBets",
			                         CheckEligibilityValues(eligibilityScreenData.Item2));
		}

		private double[] CheckEligibilityValues(double[] eligibilityBets)
		{
			// This is the same array as the input, so replacements are written into the caller's
			// array.
			var retEligibilityBets = eligibilityBets;
			if (_totalBets.Any())
			{
				var maxBet = _totalBets.Max();
				foreach (var eligibilityBet in eligibilityBets)
				{
					var index = eligibilityBets.IndexOf(eligibilityBet);
					// Only bets missing from the total bets and below the largest one are
					// replaced. Bets that are already valid, or at or above the maximum, are kept.
					if (!_totalBets.Contains(eligibilityBet) && eligibilityBet < maxBet)
					{
						retEligibilityBets[index] = GetNearestValidBet(eligibilityBet);
					}
				}
			}
			return retEligibilityBets;
		}

		/// <summary>
		/// Prefers the smallest total bet above bet that does not pass the nearest pool at or above
		/// bet, then the largest lower bet under that pool. For example, with totals 1, 2, 5, 10
		/// and pools 3, 8: bet 4 gives 5, bet 6 gives 5, and bet 9, which has no pool above it,
		/// gives 10.
		/// </summary>
		private double GetNearestValidBet(double bet)
		{
			var nearestHigherPool = _jackpotPoolsRanges.Where(x => x >= bet).ToList();
			if (nearestHigherPool.Any())
			{
				var nearestBiggerBets = _totalBets
					.Where(x => x > bet && x <= nearestHigherPool.Min())
					.ToList();
				if (nearestBiggerBets.Any())
				{
					return nearestBiggerBets.Min();
				}
				var nearestLowerBet = _totalBets
					.Where(x => x < bet && x <= nearestHigherPool.Min())
					.ToList();
				return nearestLowerBet.Any() ? nearestLowerBet.Max() : bet;
			}
			var nearestBiggerBet = _totalBets.Where(x => x > bet).ToList();
			if (nearestBiggerBet.Any())
			{
				return nearestBiggerBet.Min();
			}
			var nearestLowerBets = _totalBets
				.Where(x => x < bet && x >= _jackpotPoolsRanges.Max())
				.ToList();
			return nearestLowerBets.Any() ? nearestLowerBets.Max() : bet;
		}

		protected override void OnStop()
		{
			// Disposing ends each event-bus subscription, and clearing leaves the list empty.
			_eventBusSubscriptions.DisposeAll();
			_eventBusSubscriptions.Clear();
		}
	}
}
