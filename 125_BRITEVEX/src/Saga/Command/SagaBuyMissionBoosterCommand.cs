/*
 * Buys a mission booster with second currency through the payment flow. It uses the page
 * attribute, cost and currency of the given payment page option, then asks the missions boosters
 * service for the boosters again. The purchase result is passed on unchanged after that call.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Saga.Service;

namespace BRITEVEX.Saga.Command {

  public class SagaBuyMissionBoosterCommand {
    private readonly IPaymentFlow _paymentFlow;
    private readonly ISagaMissionsBoostersService _missionsBoostersService;

    public SagaBuyMissionBoosterCommand(IPaymentFlow paymentFlow, ISagaMissionsBoostersService missionsBoostersService) {
      _paymentFlow = paymentFlow;
      _missionsBoostersService = missionsBoostersService;
    }

    public Task<SecondCurrencySpendingResultType> Execute(IControllerBase controller, PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel option, TransactionSourceType source,
      CancellationToken token) =>
      Purchase(controller, option, source, token)
        .Then(RefreshData, token);

    private Task<SecondCurrencySpendingResultType> Purchase(IControllerBase controller, PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel option, TransactionSourceType source,
      CancellationToken token) =>
      _paymentFlow.BuyWithSecondCurrency(controller, option.PageAttributeId, option.Cost, source, option.CurrencyId, true, true, true, token);

    /// <summary>
    /// Runs as the continuation of Purchase. The GetBoosters result is ignored, so callers get the
    /// purchase result only after that call has finished.
    /// </summary>
    private async Task<SecondCurrencySpendingResultType> RefreshData(SecondCurrencySpendingResultType result) {
      await _missionsBoostersService.GetBoosters();

      return result;
    }
  }

}
