/*
 * Shape of the rule engine goal JSON; a null booster yields zero boosted spins in the builder.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.MessagePayload
{
	public class CasinoGuardProgressGoalDto : IDto
	{
		public CasinoGuardProgressGoalBoosterDto booster;
	}
}
