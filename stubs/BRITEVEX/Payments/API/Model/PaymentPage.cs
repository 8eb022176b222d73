// Stand-in for the framework's payment page (BRITEVEX.Payments.API.Model.PaymentPage<T>): a page of the payment service
// (its id, background and options), as the payment system reads it from the payment page template service; T is the kind
// of goods its options' SKU data holds.
using System.Collections.Generic;

namespace BRITEVEX.Payments.API.Model
{
    public class PaymentPage<T>
    {
        public int pageId;

        public string backgroundUrl;

        /// <summary>The asset pack of the page's art (its dynamic background, tutorial and loot box link).</summary>
        public string dynamicAssetId;

        public List<Option<T>> options = new List<Option<T>>();

        public string GetBackgroundUrl() => backgroundUrl ?? string.Empty;
    }
}
