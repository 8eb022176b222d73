// Stand-in for the in-app purchases framework's purchase kinds (InAppPurchases.PurchaseType).
namespace InAppPurchases
{
    public enum PurchaseType
    {
        Inapp,
        GooglePlay,
    }
}
