/*
 * Turns saga DTOs into models, with one method for each kind of DTO. The island builder also takes
 * the island config DTO. The world config builder combines its DTO with a world info model that is
 * already built and with the island and screen sizes.
 */
using BRITEVEX.Saga.Dto;
using BRITEVEX.Saga.Dto.World;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Model.World;

namespace BRITEVEX.Saga.Builder
{
	public interface ISagaModelsBuilder
	{
		SagaLobbyInfoModel BuildLobbyInfoModel(SagaLobbyInfoDto dto);
		SagaWorldInfoModel BuildWorldInfoModel(SagaWorldInfoDto dto);
		SagaIslandModel BuildIslandModel(SagaIslandDto islandDto, SagaIslandConfigDto islandConfigDto);
		SagaProceedModel BuildProceedModel(SagaProceedDto dto);
		SagaWorldConfigModel BuildSagaWorldConfigModel(SagaWorldConfigDto dto, SagaWorldInfoModel sagaWorldInfoModel, Monosyne.Size islandSize, Monosyne.SizeF screenSize);
		SagaRewardsModel BuildSagaRewardsModel(SagaMandatoryRewardResultDto dto);
	}
}
