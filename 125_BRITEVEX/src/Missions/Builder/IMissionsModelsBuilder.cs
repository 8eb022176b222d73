using Melretix.Missions.Dtos.Milestones;
using BRITEVEX.Missions.API.Models;
using BRITEVEX.Missions.Dto;

namespace BRITEVEX.Missions.Builder
{
	/// <summary>
	/// Maps mission DTOs to models.
	/// </summary>
	interface IMissionsModelsBuilder
	{
		/// <summary>
		/// Builds the milestone model from infrastructure data transfer object.
		/// </summary>
		/// <param name="infraModel">The infrastructure model.</param>
		/// <returns></returns>
		MilestoneProgressModel BuildMilestone(MilestoneProgressDto infraModel);

		/// <summary>
		/// Builds the progress update.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns></returns>
		RuleProgressModel BuildProgressUpdate(RuleProgressMessageDto message);
	}
}
