/*
 * Answers a GetCurrencyBalance event-bus request. Execute casts the integer currency id in the
 * args DTO to CurrencyId, reads that balance from the balance service and returns it in a
 * CurrencyBalanceDto as an already-completed task.
 */
using System.Threading;
using System.Threading.Tasks;

using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.Contracts;

namespace BRITEVEX.SecondCurrency.Command
{
    public class GetCurrencyBalanceCommand : IEventBusRequestCommand<GetCurrencyBalanceArgsDto, CurrencyBalanceDto>
    {
        private readonly ISecondCurrencyBalanceService _secondCurrencyBalanceService;

        public GetCurrencyBalanceCommand(ISecondCurrencyBalanceService secondCurrencyBalanceService)
        {
            _secondCurrencyBalanceService = secondCurrencyBalanceService;
        }

        public Task<CurrencyBalanceDto> Execute(GetCurrencyBalanceArgsDto arg, CancellationTokenSource cancellationTokenSource)
        {
            // With no balance service injected, the reply carries 0 rather than the model's -1
            // no-data marker.
            var value = 0.0;

            if (_secondCurrencyBalanceService != null)
            {
                // The int is cast without range checking, so an id with no matching CurrencyId
                // member is still passed to the service.
                var currencyId = (CurrencyId)arg.CurrencyId;
                value = _secondCurrencyBalanceService.GetCurrencyBalance(currencyId);
            }

            return Task.FromResult(new CurrencyBalanceDto { Balance = value});
        }
    }
}
