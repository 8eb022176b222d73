// Stand-in for the framework's payment system (BRITEVEX.Payments.API.Contracts.Service.IPaymentSystem): a payment page
// of a kind, with its options, as the payment server gives it.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.Payments.API.Contracts.Service
{
    public interface IPaymentSystem
    {
        Task<QueryPaymentPageV3Response> GetPaymentPageV3(PaymentPageType pageType, KeyValuePair<string, string>[] parameters,
            CancellationToken cancellationToken);
    }
}
