// The program's own event data: the piggy indicator's more-coins badge ("Promotions.UI"/"UpdatePiggyBadgeMoreCoins",
// which 125/PiggyBank's PiggyBankIndicatorController shows): how many percent more coins the piggy gives.
namespace BRITEVEX.PiggyBank.API.Events
{
    public class PiggyBankBadgeData
    {
        public double MoreCoinsPercentage { get; set; }
    }
}
