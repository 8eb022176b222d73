/*
 * Payload of rule progress messages; userState holds JSON that MissionsModelsBuilder parses into
 * RuleStateInfoDto.
 */
using SF.Common.Dto;

namespace BRITEVEX.Missions.Dto
{
	public class RuleProgressMessageDto : IDto
	{
		public string userState;
		public string ruleId;
		public string laneId;
		public long returnLatency;
		public int totalEvents;
	}
}
