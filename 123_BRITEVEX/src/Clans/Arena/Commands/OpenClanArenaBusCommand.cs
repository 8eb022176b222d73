/*
 * Event bus entry point that opens the clan arena for a controller carried in the bus message. On
 * each message it resolves IOpenClanArenaCommand from the command factory and runs it with that
 * controller.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Interfaces.Command;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class OpenClanArenaBusCommand : EventBusCommand<ControllerBase>
    {
        private readonly ICommandFactory _commandFactory;

        public OpenClanArenaBusCommand(ResponseWithTopic responseWithTopic,
            IEventBusService busService, ICommandFactory commandFactory) : base(responseWithTopic, busService)
        {
            _commandFactory = commandFactory;
        }

        protected override Task ProcessCommand(ControllerBase controller)
        {
            // The command is fetched from the factory on each call instead of being stored at
            // construction.
            return _commandFactory.Get<IOpenClanArenaCommand>().Execute(controller);
        }
    }
}
