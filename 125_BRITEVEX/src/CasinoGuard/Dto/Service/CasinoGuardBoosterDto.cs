/*
 * Holds a booster's remaining spin count; the builder uses zero when the booster is absent.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.Service
{
	public class CasinoGuardBoosterDto : IDto
	{
		public int remainingSpins;
	}
}
