/*
 * Returns whether a full spin info DTO passes validation.
 */
using BRITEVEX.SagaJackpot.Model.Dto;

namespace BRITEVEX.SagaJackpot.Validator
{
    public interface ISagaJackpotDataValidator
    {
        bool Validate(SagaJackpotsFullSpinInfoDto dto);
    }
}
