/*
 * Handles the close request from the event bus by running the close command at once. The payload
 * is ignored, and the returned task is already complete when the board has been disposed.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCardsBingo.Bingo.Command;

namespace BRITEVEX.SlotoCardsBingo.Bootstrap.Command
{
    /// <summary>
    /// "BRITEVEX.SlotoCardsBingo"/"CloseSlotoCardsBingo": closes the board if it is open.
    /// </summary>
    public class CloseSlotoCardsBingoEventBusCommand : EventBusCommand<object>
    {
        private readonly ICloseBingoBoardCommand _closeBingoBoardCommand;

        public CloseSlotoCardsBingoEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            ICloseBingoBoardCommand closeBingoBoardCommand)
            : base(responseWithTopic, busService)
        {
            _closeBingoBoardCommand = closeBingoBoardCommand;
        }

        protected override Task ProcessCommand(object _)
        {
            // With no board open the close command does nothing, so a repeated close request has
            // no effect and raises no error.
            _closeBingoBoardCommand.Execute();
            return Task.CompletedTask;
        }
    }
}
