/*
 * The parsed form of a rule's userState JSON, which is its goal entries.
 */
using SF.Common.Dto;

namespace BRITEVEX.Missions.Dto
{
	public class RuleStateInfoDto : IDto
	{
		public RuleGoalInfoDto[] entries;
	}
}
