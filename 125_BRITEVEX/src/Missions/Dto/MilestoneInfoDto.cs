/*
 * Carries a milestone's task array as received; it has no logic of its own.
 */
using Melretix.Missions.Dtos;
using Melretix.Missions.Dtos.Milestones;
using Melretix.Missions.Statuses;
using SF.Common.Dto;
using BRITEVEX.Contracts.MissionProgress;

namespace BRITEVEX.Missions.Dto
{
	public sealed class MilestoneInfoDto : IDto
	{
		public TaskInfoDto[] tasks;
	}
}
