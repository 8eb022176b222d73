/*
 * Passes a puzzle game context from the bus straight to the start command and returns its task. No
 * null check or feature check is made here, unlike the activate-and-start and try-restore
 * commands.
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap.Command
{
    using API;
    using EventBus;
    using EventBus.Extensions.Commands;
    using Game.Root;
    using System.Threading.Tasks;

    public class StartPuzzleCardGameEventBusCommand : EventBusCommand<IPuzzleGameContext>
    {
        /// <summary>
        /// The field is named for showing, but it holds the start command.
        /// </summary>
        private readonly IStartPuzzleCardGameCommand _showPuzzleCardGameCommand;

        public StartPuzzleCardGameEventBusCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IStartPuzzleCardGameCommand showPuzzleCardGameCommand)
            : base(responseWithTopic, busService)
        {
            _showPuzzleCardGameCommand = showPuzzleCardGameCommand;
        }

        protected override Task ProcessCommand(IPuzzleGameContext viewContext)
        {
            return _showPuzzleCardGameCommand.Execute(viewContext);
        }
    }
}
