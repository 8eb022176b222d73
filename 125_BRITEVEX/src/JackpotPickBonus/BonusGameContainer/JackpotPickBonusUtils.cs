/*
 * Helpers that choose one win type from several, preferring CHAIN and otherwise taking the last,
 * e.g. MINI_JACKPOT then COINS gives COINS.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer
{
	public static class JackpotPickBonusUtils
	{
		public static string ResolveItemWinTypeByPriority(IEnumerable<string> winTypes)
		{
			string chosenType = string.Empty;
			foreach (string winType in winTypes)
			{
				chosenType = winType;
				if (winType == "CHAIN")
				{
					break;
				}
			}
			return chosenType;
		}

		public static double GetWinValue(IEnumerable<double> winRecords)
		{
			// Returns the first value above -1 and throws when none exists.
			return winRecords.First((double x) => x > -1.0);
		}
	}
}
