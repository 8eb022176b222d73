/*
 * Saga server API addressed by world, island and step ids. It covers lobby, world and island info,
 * proceeding a step, opening a gate, and collecting a mandatory reward. ProceedStep is the only
 * step call that takes no world id.
 */
using System.Threading.Tasks;
using BRITEVEX.Saga.Dto;

namespace BRITEVEX.Saga.API
{
	public interface ISagaApi
	{
		Task<SagaLobbyInfoDto> GetSagaLobbyInfo();

		Task<SagaWorldInfoDto> GetSagaWorldInfo(string worldId);

		Task<SagaIslandDto> GetSagaIslandInfo(string worldId, string islandId);

		Task<SagaProceedDto> ProceedStep(string islandId, string stepId);

		Task<SagaIslandDto> OpenGate(string worldId, string islandId, string gateStepId);

		Task<SagaMandatoryRewardResultDto> CollectMandatoryReward(string worldId, string islandId, string stepId);
	}
}
