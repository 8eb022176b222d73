/*
 * Accepts spin info only when the DTO exists and has a non-empty packagesForBet array. Every
 * package must also be non-null, with a minBet that CheckDoubleNotLess accepts against -1.
 */
using System.Linq;
using SF.Common.Validation;
using BRITEVEX.SagaJackpot.Model.Dto;

namespace BRITEVEX.SagaJackpot.Validator
{
    public class SagaJackpotDataValidator : ISagaJackpotDataValidator
    {
        public bool Validate(SagaJackpotsFullSpinInfoDto dto)
        {
            return dto.CheckNotNull() &&
                   dto.packagesForBet.CheckArrayNotEmpty() &&
                   dto.packagesForBet.All(info => ValidateSpinInfo(info));
        }

        private bool ValidateSpinInfo(SagaJackpotSpinInfoDto spinInfoDto)
        {
            return spinInfoDto.CheckNotNull() &&
                   spinInfoDto.minBet.CheckDoubleNotLess(-1);
        }
    }
}
