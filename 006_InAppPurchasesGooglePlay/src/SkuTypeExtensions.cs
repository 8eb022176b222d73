using InAppPurchases.GooglePlay.Model;

namespace InAppPurchases.GooglePlay
{
    public static class SkuTypeExtensions
    {
        /// <summary>
        /// Converts the AOSP type to the Xamarin.InAppPurchases type.
        /// </summary>
        /// <returns>The item type.</returns>
        /// <param name="type">Type.</param>
        public static ItemType ToItemType(this SkuType type)
        {
            switch (type)
            {
                case SkuType.Inapp:
                    return ItemType.inapp;
                case SkuType.Subs:
                    return ItemType.subs;
                // Any SkuType value other than Inapp and Subs maps to a one-time item rather than
                // failing.
                default:
                    return ItemType.inapp;
            }
        }
    }

    public static class ItemTypeExtensions
    {
        /// <summary>
        /// Converts the Xamarin.InAppPurchases type to the AOSP type.
        /// </summary>
        /// <returns>The Sku type.</returns>
        /// <param name="type">Type.</param>
        public static SkuType ToSkuType(this ItemType type)
        {
            switch (type)
            {
                case ItemType.inapp:
                    return SkuType.Inapp;
                case ItemType.subs:
                    return SkuType.Subs;
                // Unlisted ItemType values fall back to the SkuType's zero value rather than
                // throwing, so the result may not round-trip through ToItemType.
                default:
                    return default(SkuType);
            }
        }
    }
}
