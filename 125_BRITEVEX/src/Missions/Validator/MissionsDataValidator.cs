/*
 * Decides whether missions DTOs and models are complete enough to build from. A milestone passes
 * only if it is not null, has a non-empty tasks array, and every task has its lane, rule, status,
 * goal and goal values set. A progress message needs only a non-null userState.
 */
using System.Linq;
using Monosyne.Ext;
using Melretix.Missions.Dtos.Milestones;
using Melretix.Missions.Models.Milestones;
using SF.Common.Validation;
using BRITEVEX.Missions.Dto;

namespace BRITEVEX.Missions.Validator
{
	internal class MissionsDataValidator : IMissionsDataValidator
	{
		#region IMissionsDataValidator implementation

		public bool Validate(MilestoneProgressDto milestoneProgressDto)
		{
			return ValidationRules.CheckNotNull(milestoneProgressDto) && Validate(milestoneProgressDto.tasks);
		}

		public bool ValidateInfraProgressModel(MilestoneProgress model)
		{
			return model != null && !model.Tasks.IsNullOrEmpty();
		}

		public bool ValidateProgressMessage(RuleProgressMessageDto message)
		{
			return message != null && message.userState != null;
		}

		public bool ValidateProgressUserState(RuleStateInfoDto state)
		{
			return state != null && !state.entries.IsNullOrEmpty();
		}

		#endregion

		#region

		private bool Validate(TaskInfoDto[] tasks)
		{
			// All stops at the first invalid task, so one bad task rejects the whole milestone.
			return ValidationRules.CheckArrayNotEmpty(tasks) &&
				   tasks.All(ValidateTask);
		}

		/// <summary>
		/// The goal is checked before goal.values, and &amp;&amp; short-circuits, so a null goal is
		/// never dereferenced.
		/// </summary>
		private bool ValidateTask(TaskInfoDto t)
		{
			return
				ValidationRules.CheckNotNull(t.laneId) &&
				ValidationRules.CheckNotNull(t.ruleId) &&
				ValidationRules.CheckNotNull(t.status) &&
				ValidationRules.CheckNotNull(t.goal) &&
				ValidationRules.CheckNotNull(t.goal.values);
		}

		#endregion
	}
}
