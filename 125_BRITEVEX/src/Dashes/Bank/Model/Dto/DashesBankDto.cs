/*
 * Carries raw bank values; DashesBankModelBuilder checks coins and coinsPerPoint and copies every
 * field except timestamp into a DashesBankModel.
 */
using SF.Common.Dto;

namespace BRITEVEX.Dashes.Bank.Model.Dto
{
    public class DashesBankDto : IDto
    {
        public double coins;
        public double coinsPerPoint;
        public double coinsCap;
        public string rewardId;
        public bool active;
        public bool purchased;
        public double timestamp;
    }
}
