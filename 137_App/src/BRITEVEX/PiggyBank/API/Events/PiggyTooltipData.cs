// The program's own event data: the piggy quick-buy offer's tooltip ("BRITEVEX.PiggyBank.API"/"ShowPiggyQuickBuy", from
// 125/PiggyBank's PiggyBankQuickBuyController): the coins in the piggy and what breaking it costs.
namespace BRITEVEX.PiggyBank.API.Events
{
    public class PiggyTooltipData
    {
        public PiggyTooltipData(double totalCoins, double cost)
        {
            TotalCoins = totalCoins;
            Cost = cost;
        }

        public double TotalCoins { get; }

        public double Cost { get; }
    }
}
