/*
 * Answers a bus command whose payload is a game type string. It awaits the restore-ids command for
 * that type and stores the result in the inherited Result property.
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap.Command
{
    using System.Threading;
    using EventBus;
    using EventBus.Extensions.Commands;
    using Game.Recovery.Command;
    using System.Threading.Tasks;

    public class GetPuzzleCardGameIdsToRestoreEventBusCommand : EventBusCommand<string>
    {
        private readonly IGetPuzzleCardGameIdsToRestoreCommand _getPuzzleCardGameIdsToRestoreCommand;

        public GetPuzzleCardGameIdsToRestoreEventBusCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IGetPuzzleCardGameIdsToRestoreCommand getPuzzleCardGameIdsToRestoreCommand)
            : base(responseWithTopic, busService)
        {
            _getPuzzleCardGameIdsToRestoreCommand = getPuzzleCardGameIdsToRestoreCommand;
        }

        protected override async Task ProcessCommand(string gameType)
        {
            // CancellationToken.None means the caller cannot cancel this lookup.
            var puzzleGameIds = await _getPuzzleCardGameIdsToRestoreCommand.Execute(gameType, CancellationToken.None);

            // This line runs only after the await succeeds; if Execute throws, Result is left
            // unassigned.
            Result = puzzleGameIds;
        }
    }
}
