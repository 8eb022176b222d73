/*
 * Loads one milestone's progress through the missions API and turns the DTO into a model. The call
 * is wrapped by an execution strategy that returns null on a recoverable exception. A null DTO
 * then fails validation in the builder, so in that case the caller receives
 * MilestoneProgressModel.Empty instead of an exception.
 */
using System.Threading.Tasks;
using Core.Utils;
using Melretix.Missions.Dtos.Milestones;
using Melretix.Missions.Models.Milestones;
using SF.Common.Utils;
using BRITEVEX.Missions.API;
using BRITEVEX.Missions.API.Models;
using BRITEVEX.Missions.API.Service;
using BRITEVEX.Missions.Builder;

namespace BRITEVEX.Missions.Service
{
	internal class MissionsService : IMissionsService
	{
		private readonly IExecutionStrategies _executionStrategies;
		private readonly IMissionsApi _api;
		private readonly IMissionsModelsBuilder _progressModelsBuilder;

		public MissionsService(IExecutionStrategies executionStrategies, IMissionsApi api,
		                       IMissionsModelsBuilder progressModelsBuilder)
		{
			_executionStrategies = executionStrategies;
			_api = api;
			_progressModelsBuilder = progressModelsBuilder;
		}

		#region IService impl

		#endregion

		#region IMissionsProgressService impl

		public async Task<MilestoneProgressModel> GetMilestoneProgressAsync(string featureId, string missionId, string milestoneId,
		                                                                    System.Threading.CancellationToken cancellationToken)
		{
			MilestoneProgressDto dto =
				await
				Exec.AsyncBlock(() => _api.GetMilestoneProgress(featureId, missionId, milestoneId))
				    .With(func => _executionStrategies.ReturnOnRecoverableException(func, (MilestoneProgressDto) null)).Build();

			// A valid DTO yields one task model per task; anything else, including null, yields
			// Empty.
			return _progressModelsBuilder.BuildMilestone(dto);
		}

		#endregion
	}
}
