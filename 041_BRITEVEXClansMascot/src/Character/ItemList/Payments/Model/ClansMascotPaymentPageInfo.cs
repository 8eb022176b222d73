/*
 * Holds one purchasable mascot item: the item id taken from sku data, its price, the page
 * attribute id handed to the payment flow when buying, and the currency it is paid in.
 */
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.ClansMascot.Character.ItemList.Payments.Model
{
    public class ClansMascotPaymentPageInfo
    {
        public string ItemId;
        public double Cost;
        public long PageAttributeId;
        public CurrencyId CurrencyId;

        public ClansMascotPaymentPageInfo(
            string itemId,
            double cost,
            long pageAttributeId,
            CurrencyId currencyId)
        {
            ItemId = itemId;
            Cost = cost;
            PageAttributeId = pageAttributeId;
            CurrencyId = currencyId;
        }

        /// <summary>
        /// A single shared placeholder with an empty id, zero cost and attribute, and the default
        /// currency. Its fields are public and writable, so a change is seen by every user.
        /// </summary>
        public static ClansMascotPaymentPageInfo Empty =
            new ClansMascotPaymentPageInfo(string.Empty, 0, 0, default(CurrencyId));
    }
}
