using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.SecondCurrency.API
{
    /// <summary>
    /// Buys an offer with second currency from a controller or a view context, with the short-balance and error
    /// handling of the spending command.
    /// </summary>
    public interface ISecondCurrencyPaymentSystem
    {
        Task<SecondCurrencySpendingResultType> Buy(IControllerBase controller, long attributeId, double cost, int sourceType, CurrencyId currencyId, bool openPaymentPageIfNotEnoughGems = true, bool showDefaultErrorPopup = true, bool resumePurchaseAfterRoog = false, CancellationToken token = new CancellationToken());

        Task<SecondCurrencySpendingResultType> BuyInViewContext(IViewContext viewContext, long attributeId, double cost, int sourceType, CurrencyId currencyId, bool openPaymentPageIfNotEnoughGems = true, bool showDefaultErrorPopup = true, bool resumePurchaseAfterRoog = false, CancellationToken token = new CancellationToken());
    }
}
