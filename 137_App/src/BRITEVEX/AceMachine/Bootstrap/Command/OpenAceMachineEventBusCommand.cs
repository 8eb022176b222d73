// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine.
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.AceMachine.API.Context;
using BRITEVEX.AceMachine.Root.Command;

namespace BRITEVEX.AceMachine.Bootstrap.Command
{
    /// <summary>Opens the album's machine in the caller's view context; its task follows the machine until it closes.</summary>
    internal class OpenAceMachineEventBusCommand : EventBusCommand<IAceMachineContext>
    {
        private readonly IOpenAceMachineCommand _openAceMachineCommand;

        public OpenAceMachineEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IOpenAceMachineCommand openAceMachineCommand)
            : base(responseWithTopic, busService)
        {
            _openAceMachineCommand = openAceMachineCommand;
        }

        protected override Task ProcessCommand(IAceMachineContext context)
        {
            return _openAceMachineCommand.Execute(context);
        }
    }
}
