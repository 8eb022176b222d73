/*
 * Async payment contract: fetch payment info, then pass that same info to a second-currency
 * purchase, which returns a result type.
 */
namespace BRITEVEX.Machines.Games.Game448.Slot.MegaWin
{
    public interface ITimeCashSuperWinPaymentController
    {
        System.Threading.Tasks.Task<BRITEVEX.TimeMachine.Api.TimeMachinePaymentInfo> GetPaymentInfo();
        System.Threading.Tasks.Task<BRITEVEX.Payments.API.Model.SecondCurrencySpendingResultType> BuyWithSecondCurrency(BRITEVEX.TimeMachine.Api.TimeMachinePaymentInfo paymentInfo);
    }
}
