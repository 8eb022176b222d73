using System.Linq;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.SlotoStore.Core.Model.PaymentPage
{
    /// <summary>
    /// One payment page of the store: its options, each of which becomes one tile. The page is used once the tiles took
    /// all its options.
    /// </summary>
    public class SlotoStorePaymentPageModel
    {
        public readonly int PageId;
        public readonly PaymentPageType PageType;
        public readonly SlotoStoreOptionModel[] Options;

        public SlotoStorePaymentPageModel(int pageId, PaymentPageType pageType, SlotoStoreOptionModel[] options)
        {
            PageId = pageId;
            PageType = pageType;
            Options = options;
        }

        public bool IsUsed => Options.All(option => option.IsUsed);
    }
}
