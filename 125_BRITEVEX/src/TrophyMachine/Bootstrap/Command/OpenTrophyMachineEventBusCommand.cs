/*
 * Forwards an event-bus request that carries a machine view context to the open-trophy-machine
 * command and returns that command's task unchanged.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.FeatureMachineCommon.Api;
using BRITEVEX.TrophyMachine.Root.Command;

namespace BRITEVEX.TrophyMachine.Bootstrap.Command
{
    internal class OpenTrophyMachineEventBusCommand : EventBusCommand<IMachineViewContext>
    {
        private readonly IOpenTrophyMachineCommand _openTrophyMachineCommand;
        public OpenTrophyMachineEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IOpenTrophyMachineCommand openTrophyMachineCommand)
            : base(responseWithTopic, busService)
        {
            _openTrophyMachineCommand = openTrophyMachineCommand;
        }

        protected override Task ProcessCommand(IMachineViewContext context)
        {
           // Any exception the command raises surfaces through the returned task rather than being
           // caught here.
           return _openTrophyMachineCommand.Execute(context);
        }
    }
}
