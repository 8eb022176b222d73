// Stand-in for the framework's well-known ids (SF.Common.Model.IdConstants): the coins' SKU.
namespace SF.Common.Model
{
    public static class IdConstants
    {
        public const SkuId SkuIdCoins = SkuId.Coins;
    }
}
