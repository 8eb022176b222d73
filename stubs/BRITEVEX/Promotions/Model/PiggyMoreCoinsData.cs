// Stand-in for the framework's data of the piggy's more-coins promotion (BRITEVEX.Promotions.Model.PiggyMoreCoinsData):
// how many percent more coins the piggy gives.
namespace BRITEVEX.Promotions.Model
{
    public class PiggyMoreCoinsData
    {
        public double coinsPercentage;
    }
}
