/*
 * Handles a bus command that moves the total bet relative to a given bet: a true HigherOrEqual
 * flag asks the calculator for a bet at or above it, otherwise at or below it, and the task
 * finishes synchronously.
 */
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Jackpot.API.Parameters;

namespace BRITEVEX.Machines.EventBus
{
    public class ChangeTotalBetCommand : EventBusCommand<ChangeTotalBetParams>
    {
        public readonly ILifetimeScope _scope;

        public ChangeTotalBetCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, ILifetimeScope scope) : base(responseWithTopic, busService)
        {
            _scope = scope;
        }

        protected override Task ProcessCommand(ChangeTotalBetParams param)
        {
            // The calculator is resolved from the scope on every call rather than held from
            // construction.
            var betCalculator = _scope.Resolve<IBetCalculator>();

            if (param.HigherOrEqual)
            {
                betCalculator.ChangeTotalBetHigherOrEqualThen(param.Bet);
            }
            else
            {
                // Only the lowering path receives DecreaseLine; the raising path ignores it.
                betCalculator.ChangeTotalBetLowerOrEqualThen(param.Bet, param.DecreaseLine);
            }

            return TaskUtils.CompletedTask;
        }
    }
}
