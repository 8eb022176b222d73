/*
 * Transfer shape for a mascot challenge: its id and its milestone item configs.
 */
using SF.Common.Dto;

namespace BRITEVEX.ClansMascot.Common.Dto
{
	public class ClansMascotChallengeDto: IDto
	{
		public string                  challengeId;
		public ClansMascotItemConfigsDto[] itemConfigs;
	}
}
