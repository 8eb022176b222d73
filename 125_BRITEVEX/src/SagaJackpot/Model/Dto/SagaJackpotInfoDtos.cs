/*
 * Data shapes for jackpot spin info: an array of packages, each holding minBet and subSkuId.
 */
using SF.Common.Dto;

namespace BRITEVEX.SagaJackpot.Model.Dto
{
    public class SagaJackpotsFullSpinInfoDto : IDto
    {
        public SagaJackpotSpinInfoDto[] packagesForBet;
    }

    public class SagaJackpotSpinInfoDto : IDto
    {
        public double minBet;
        public string subSkuId;
    }
}
