/*
 * Bet mode data: the current mode id and multiplier, a base total bet, and double multipliers
 * keyed by int.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.TotalBetMode
{
	public interface ITotalBetMode
	{
		int TotalBetModeId { get; }

		double TotalBetMultiplier { get; }

		double GetBaseTotalBet { get; }

		Dictionary<int, double> TotalBetMultipliers { get; }
	}
}
