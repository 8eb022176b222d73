/*
 * Checks incoming saga DTOs and returns a bool for each. The overload is chosen at compile time
 * from the static type of the argument.
 */
using BRITEVEX.Saga.Dto;
using BRITEVEX.Saga.Dto.World;

namespace BRITEVEX.Saga.Validator
{
    public interface ISagaDataValidator
    {
        bool Validate(SagaLobbyInfoDto dto);

        bool Validate(SagaWorldInfoDto dto);

        bool Validate(SagaIslandDto dto);
        bool Validate(SagaProceedDto dto);

        bool Validate(SagaWorldConfigDto dto);

        /// <summary>
        /// This is the only overload with two arguments: it checks an island config against its
        /// island DTO.
        /// </summary>
        bool Validate(SagaIslandConfigDto islandConfigDto, SagaIslandDto islandDto);

        bool Validate(SagaMandatoryRewardResultDto dto);
    }
}
