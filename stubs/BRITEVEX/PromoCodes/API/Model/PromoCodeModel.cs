// Stand-in for the promo codes service's promo code (BRITEVEX.PromoCodes.API.Model.PromoCodeModel): a promo code the
// player holds, what it gives (its reward kind and multiplier), its texts and when it expires.
using System;

namespace BRITEVEX.PromoCodes.API.Model
{
    public class PromoCodeModel
    {
        public static readonly PromoCodeModel Empty = new PromoCodeModel();

        public string Code { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public RewardType RewardType { get; set; }
        public double Multiplier { get; set; }
        public DateTime? ExpireDate { get; set; }
    }
}
