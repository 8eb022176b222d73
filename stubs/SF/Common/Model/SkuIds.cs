// Stand-in for the framework's named SKU ids (SF.Common.Model.SkuIds): the SKUs callers compare rewards with.
namespace SF.Common.Model
{
    public static class SkuIds
    {
        public const SkuId ExpClanPoints = SkuId.ExpClanPoints;
    }
}
