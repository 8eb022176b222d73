/*
 * Model-level saga service with the same operations as ISagaApi, returning models instead of DTOs.
 * Only island info and gate opening take cancellation tokens. The TaskAchieved event carries the
 * model of the achieved task.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Saga.Model;
using System.Threading;

namespace BRITEVEX.Saga.Service
{
	public interface ISagaService
	{
		event Action<SagaTaskAchievedModel> TaskAchieved;
		Task<SagaLobbyInfoModel> GetSagaInfo();
		Task<SagaWorldInfoModel> GetSagaWorldInfo(string worldId);
		Task<SagaIslandModel> GetSagaIslandInfo(string worldId, string islandId, CancellationToken token);
		Task<SagaProceedModel> ProceedStep(string islandId, string stepId);
		Task<SagaIslandModel> OpenGate(string worldId, string islandId, string gateStepId, CancellationToken token);
		Task<SagaRewardsModel> CollectMandatoryReward(string worldId, string islandId, string stepId);
	}
}
