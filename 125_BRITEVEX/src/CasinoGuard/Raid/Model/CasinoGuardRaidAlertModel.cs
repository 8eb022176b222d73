/*
 * Immutable holder for a single UTC end-of-raid timestamp.
 */
using System;

namespace BRITEVEX.CasinoGuard.Raid.Model
{
	public class CasinoGuardRaidAlertModel
	{
		public readonly DateTime EndRaidTimeUtc;
		
		public CasinoGuardRaidAlertModel(DateTime endRaidTimeUtc)
		{
			EndRaidTimeUtc = endRaidTimeUtc;
		}
	}
}
