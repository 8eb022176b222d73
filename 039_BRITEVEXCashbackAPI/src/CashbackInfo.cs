/*
 * Nests six string constants in a static Types class, so callers write CashbackInfo.Types.Club to
 * get its literal value.
 */
namespace BRITEVEX.Cashback.API
{
    public static class CashbackInfo
    {
        public static class Types
        {
            public const string Club = "CLUB";
            public const string ClubVip = "CLUB_VIP";
            public const string Vip = "VIP";
            public const string PromoDeluxe = "PROMO_DELUXE";
            public const string PromoBasic = "PROMO_BASIC";
            public const string PromoPlus = "PROMO_PLUS";
        }
    }
}
