// Stand-in for the framework's payment system contract (BRITEVEX.Payments.API.Contracts.Service.IPaymentSystem): the
// payment service's pages (the piggy's, or one of a kind) and the transactions a real-money purchase opens there.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using SF.Common.UI;

namespace BRITEVEX.Payments.API.Contracts.Service
{
    public interface IPaymentSystem
    {
        /// <summary>A page of the kind (with the parameters the page is asked with); null when the server has none.</summary>
        Task<PaymentPage<T>> GetPaymentPage<T>(PaymentPageType pageType, KeyValuePair<string, string>[] parameters = null,
            CancellationToken cancellationToken = default);

        /// <summary>A V3 page of the kind, with its options (041's mascot item shop); null when the server has none.</summary>
        Task<QueryPaymentPageV3Response> GetPaymentPageV3(PaymentPageType pageType, KeyValuePair<string, string>[] parameters,
            CancellationToken cancellationToken);

        /// <summary>The piggy bank's page; null when the server has none.</summary>
        Task<PaymentPage<object>> GetPaymentPageForPiggy(CancellationToken cancellationToken = default, IViewContext viewContext = null);

        /// <summary>Opens the transaction of a real-money purchase of a page's option at the payment service.</summary>
        Task<CreateTransactionResult> CreateTransaction(PaymentType paymentType, string mobileProductName, double cost, int paymentPageId,
            int optionId, long pageAttributeId, TransactionSourceType sourceType, KeyValuePair<string, string>[] parameters = null,
            string promoCode = null, string inAppId = "", string offerId = "");

        Task<CreateTransactionResult> CreateTransactionForPiggy(string mobileProductName, double cost, int pageId, int optionId,
            int pageAttributeId, CancellationToken cancellationToken, TransactionSourceType sourceType);
    }
}
