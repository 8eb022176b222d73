/*
 * Internal asynchronous milestone calls, each addressed by feature, mission and milestone ids. One
 * activates a milestone and the other reads its progress.
 */
using System.Threading.Tasks;
using Melretix.Missions.Dtos.Milestones;

namespace BRITEVEX.Missions.API
{
	interface IMissionsApi
	{
		Task <MilestoneWrapperDto> ActivateMilestone(string featureId, string missionId, string milestoneId);

		Task<MilestoneProgressDto> GetMilestoneProgress(string featureId, string missionId, string milestoneId);
	}
}
