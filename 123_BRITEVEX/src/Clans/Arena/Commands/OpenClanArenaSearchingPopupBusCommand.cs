/*
 * Event bus entry point that opens the clan arena searching popup for the controller carried in
 * the bus message. For each message it resolves the concrete OpenClanArenaSearchingPopupCommand
 * from the command factory and runs it.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class OpenClanArenaSearchingPopupBusCommand : EventBusCommand<ControllerBase>
    {
        private readonly ICommandFactory _commandFactory;

        public OpenClanArenaSearchingPopupBusCommand(ResponseWithTopic responseWithTopic, 
            IEventBusService busService, ICommandFactory commandFactory) : base(responseWithTopic, busService)
        {
            _commandFactory = commandFactory;
        }

        protected override Task ProcessCommand(ControllerBase controller)
        {
            // This resolves the concrete class, not its IOpenClanArenaSearchingPopupCommand
            // interface.
            return _commandFactory.Get<OpenClanArenaSearchingPopupCommand>().Execute(controller);
        }
    }
}
