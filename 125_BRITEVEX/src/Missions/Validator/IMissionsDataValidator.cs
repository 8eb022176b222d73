using Melretix.Missions.Dtos.Milestones;
using Melretix.Missions.Models.Milestones;
using BRITEVEX.Missions.Dto;

namespace BRITEVEX.Missions.Validator
{
	/// <summary>
	/// Checks mission DTOs and models before they are used; each method returns true when its input
	/// passes.
	/// </summary>
	interface IMissionsDataValidator
	{
		/// <summary>
		/// Validates the specified model.
		/// </summary>
		/// <param name="milestoneProgressDto">The model.</param>
		/// <returns></returns>
		bool Validate(MilestoneProgressDto milestoneProgressDto);

		/// <summary>
		/// Validates the infrastructure progress model.
		/// </summary>
		/// <param name="milestoneProgressInfraModel">The milestone progress infrastructure model.</param>
		/// <returns></returns>
		bool ValidateInfraProgressModel(MilestoneProgress milestoneProgressInfraModel);

		/// <summary>
		/// Validates the progress message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns></returns>
		bool ValidateProgressMessage(RuleProgressMessageDto message);

		/// <summary>
		/// Validates the progress user state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <returns></returns>
		bool ValidateProgressUserState(RuleStateInfoDto state);
	}
}
