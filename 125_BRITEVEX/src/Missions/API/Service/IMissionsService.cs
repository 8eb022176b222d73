/*
 * Declares an asynchronous, cancellable lookup of one milestone's progress, identified by feature,
 * mission and milestone ids.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Missions.API.Service
{
	public interface IMissionsService
	{
		Task<Models.MilestoneProgressModel> GetMilestoneProgressAsync
			(string featureId, string missionId, string milestoneId, CancellationToken cancellationToken);
	}
}
