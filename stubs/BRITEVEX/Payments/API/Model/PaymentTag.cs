// Stand-in for the framework's payment tags (BRITEVEX.Payments.API.Model.PaymentTag): the goods payment page packs are
// tagged by: the low packs (coins) and the house currency's packs (gems).
using SF.Common.Model;

namespace BRITEVEX.Payments.API.Model
{
    public static class PaymentTag
    {
        public const SkuId Low = SkuId.Coins;

        public const SkuId House = SkuId.Gems;
    }
}
