/*
 * Turns a full spin info DTO into the matching spin info model.
 */
using BRITEVEX.SagaJackpot.Model.Dto;
using BRITEVEX.SagaJackpot.Model;

namespace BRITEVEX.SagaJackpot.Builder
{
    public interface ISagaJackpotModelBuilder
    {
        SagaJackpotsFullSpinInfoModel Build(
            SagaJackpotsFullSpinInfoDto dto);
    }
}
