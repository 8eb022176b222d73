/*
 * Holds a booster's id and spin count, nested in the rule engine goal JSON.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.MessagePayload
{
	public class CasinoGuardProgressGoalBoosterDto : IDto
	{
		public string id;
		public int spinCount;
	}
}
