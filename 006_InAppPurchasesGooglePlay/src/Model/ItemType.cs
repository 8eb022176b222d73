/*
 * Item kinds; inapp is set to zero, so default(ItemType) is inapp.
 */
namespace InAppPurchases.GooglePlay.Model
{
    public enum ItemType
    {
        inapp = 0,
        subs,
    }
}
