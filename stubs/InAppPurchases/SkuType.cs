// Stand-in for the in-app purchases framework's product kinds (InAppPurchases.SkuType): a one-time product or a
// subscription; the zero value is a product of no known kind.
namespace InAppPurchases
{
    public enum SkuType
    {
        None = 0,
        Inapp,
        Subs,
    }
}
