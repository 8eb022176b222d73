// Stand-in for the promo codes service's promo code item (BRITEVEX.PromoCodes.API.Dto.PromoCodeItem): a promo code as
// the server sends it.
namespace BRITEVEX.PromoCodes.API.Dto
{
    public class PromoCodeItem
    {
        public string code;
        public string title;
        public string subtitle;
        public string rewardType;
        public double multiplier;
        public long? expireTs;
    }
}
