/*
 * Answers a bus query with the current TotalBet of the BetManager resolved from the scope on each
 * call; the object parameter is ignored.
 */
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Machines.EventBus
{
    public class GetTotalBetCommand : EventBusCommand<object>
    {
        public readonly ILifetimeScope _scope;

        public GetTotalBetCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, ILifetimeScope scope) : base(responseWithTopic, busService)
        {
            _scope = scope;
        }

        protected override Task ProcessCommand(object param)
        {
            var betManager = _scope.Resolve<BetManager>();
            // Result is set before the completed task is returned.
            Result =  betManager.TotalBet;

            return TaskUtils.CompletedTask;
        }
    }
}
