/*
 * Wire shape of one balance entry, with an amount type string and an integer amount.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto
{
    public class BalanceDto
    {
        public string amountType;
        public int amount;
    }
}
