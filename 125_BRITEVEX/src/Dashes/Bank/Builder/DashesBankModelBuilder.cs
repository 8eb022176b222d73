/*
 * Turns a DashesBankDto into a DashesBankModel, or returns the shared DashesBankModel.Empty
 * instance when the DTO is null, has coinsPerPoint of zero or less, or has negative coins.
 */
using BRITEVEX.Dashes.Bank.Model;
using BRITEVEX.Dashes.Bank.Model.Dto;
using XLog;

namespace BRITEVEX.Dashes.Bank.Builder
{
    public class DashesBankModelBuilder : IDashesBankModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesBankModelBuilder));

        public DashesBankModel Build(DashesBankDto dto)
        {
            if (!Validate(dto))
            {
                Log.Warn("Dto is not valid.");
                return DashesBankModel.Empty;
            }

            return new DashesBankModel(dto.active, dto.purchased, dto.rewardId, dto.coins, dto.coinsCap, 
                dto.coinsPerPoint);
        }

        /// <summary>
        /// Neither coinsCap nor rewardId is checked. For example, coins 5 with coinsPerPoint 0
        /// fails and gives Empty.
        /// </summary>
        private bool Validate(DashesBankDto dto)
        {
            return dto != null 
                   && dto.coinsPerPoint > 0
                   && dto.coins >= 0;
        }
    }
}
