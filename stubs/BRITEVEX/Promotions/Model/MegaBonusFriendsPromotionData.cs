// Stand-in for the mega bonus friends multiplier promotion's data (BRITEVEX.Promotions.Model): the multiplier it gives.
namespace BRITEVEX.Promotions.Model
{
    public class MegaBonusFriendsPromotionData
    {
        public int multiplier;
    }
}
