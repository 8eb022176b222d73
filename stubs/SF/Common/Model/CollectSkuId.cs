// Stand-in for the framework's SKU numbers of collected rewards (SF.Common.Model.CollectSkuId): the goods a collect
// response names that have no member of their own in SkuId (gems are SKU 37, as 045's wheel wedges read them).
namespace SF.Common.Model
{
    public static class CollectSkuId
    {
        public const SkuId GEMS = (SkuId)37;

        public const SkuId PP_LOYALTY_BOOSTER_1_PERCENT = SkuId.PP_LOYALTY_BOOSTER_1_PERCENT;
    }
}
