// Stand-in for the framework's promotions (BRITEVEX.Promotions.Model.GamePromotion): the promotions a game runs.
namespace BRITEVEX.Promotions.Model
{
    public enum GamePromotion
    {
        StoreBonus
    }
}
