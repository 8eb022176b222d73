/*
 * Turns missions DTOs into models. Each input is checked through the validator first, and an Empty
 * model is returned when the check fails. BuildProgressUpdate parses a progress message's JSON
 * userState into rule entries and sums their current values. BuildMilestone maps each task of a
 * milestone to a task model.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using Newtonsoft.Json;
using BRITEVEX.Contracts.Logging;
using BRITEVEX.Missions.API.Models;
using BRITEVEX.Missions.Dto;
using BRITEVEX.Missions.Validator;
using Melretix.Missions.Dtos.Milestones;
using Melretix.Missions.Models.Milestones;

namespace BRITEVEX.Missions.Builder
{
	internal class MissionsModelsBuilder : IMissionsModelsBuilder
	{
		#region Fields

		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("MissionsModelsBuilder");

		private readonly IMissionsDataValidator _validator;

		#endregion

		#region MissionsModelsBuilder implementation

		public MissionsModelsBuilder(IMissionsDataValidator validator)
		{
			_validator = validator;
		}

		#endregion

		#region Builders

		public RuleProgressModel BuildProgressUpdate(RuleProgressMessageDto dto)
		{
			try
			{
				if (!_validator.ValidateProgressMessage(dto))
				{
					return RuleProgressModel.Empty;
				}

				// userState is a JSON string rather than an object, so it is parsed here;
				// malformed JSON throws JsonException, which is caught below.
				RuleStateInfoDto entry =
					JsonConvert.DeserializeObject<RuleStateInfoDto>(dto.userState);

                // Deserialization can yield null, for example from the JSON literal null, and that
                // is treated like a parse failure.
                if (entry == null)
                {
                    Log.Error("Failed to parse userState to RuleStateInfoDto.");
                    return RuleProgressModel.Empty;
                }

                double currentProgress = entry.CurrentProgress();

				return new RuleProgressModel
			    (
			        dto.laneId,
			        dto.ruleId,
			        dto.returnLatency,
			        currentProgress,
			        dto.totalEvents
			    );
			}
			catch (JsonException ex)
			{
				Log.Error("Failed to deserialize userState from Dto", ex);
				return RuleProgressModel.Empty;
			}
		}

		public MilestoneProgressModel BuildMilestone(MilestoneProgressDto dto)
		{
			if (!_validator.Validate(dto))
			{
				return MilestoneProgressModel.Empty;
			}

			// Select is lazy, so BuildTask runs only when the sequence is enumerated, not at this
			// point.
			IEnumerable<MissionTaskProgressModel> tasksModels = dto.tasks.Select(BuildTask);

			return new MilestoneProgressModel(tasksModels);
		}


	    #endregion

	    #region Impl

	    private MissionTaskProgressModel BuildTask(TaskInfoDto dto)
	    {
	        // Reads only values[0] of the goal and passes a literal 0 as the last argument.
	        return new MissionTaskProgressModel(dto.laneId, dto.ruleId, dto.goal.values[0].value, 0);
	    }

        #endregion


	}
}
