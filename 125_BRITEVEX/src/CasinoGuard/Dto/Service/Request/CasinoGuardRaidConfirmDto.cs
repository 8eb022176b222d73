/*
 * Identifies a raid to confirm by its challenge id and raid index.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.Service.Request
{
	public class CasinoGuardRaidConfirmDto : IDto
	{
		public string challengeId;
		public int raidIndex;
	}
}
