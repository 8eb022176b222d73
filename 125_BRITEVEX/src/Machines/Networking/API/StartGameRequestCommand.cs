/*
 * Starts a machine game through IGameApi, wrapped in a no-internet retry popup and an API error
 * popup, both falling back to CancelledResult.
 */
namespace BRITEVEX.Machines.Networking.API
{
    using System.Threading.Tasks;
    using Common;
    using Model;
    using SF.Common.UI;
    using SF.Common.Utils;
    using System.Threading;
    using Utils;

    public class StartGameRequestCommand : IStartGameRequestCommand
    {
        private readonly IGameApi _gameApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly MachinesExecutionStrategies _machinesExecutionStrategies;

        public StartGameRequestCommand(
            IGameApi gameApi,
            IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies)
        {
            _gameApi = gameApi;
            _executionStrategies = executionStrategies;
            _machinesExecutionStrategies = machinesExecutionStrategies;
        }

        /// <summary>
        /// Unlike the scatter command, the request itself is not wrapped with the token; the token
        /// only reaches the two strategies, and no bonus-already-played handling is layered here.
        /// The class holds the same three dependencies as RequestCommandBase but does not derive
        /// from it.
        /// </summary>
        public Task<MachinesRequestResult<StartGameResponseEx>> Execute(int gameId, CancellationToken token, IViewContext viewContext)
        {
            return Core.Utils.Exec.AsyncBlock(() => _gameApi.StartGame(gameId)
                .AsMachinesRequestResult())
                .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, viewContext, MachinesRequestResult<StartGameResponseEx>.CancelledResult, token))
                .With(func => _machinesExecutionStrategies.ShowErrorOnApiResponseException(func, viewContext, MachinesRequestResult<StartGameResponseEx>.CancelledResult, token))
                .Build();
        }
    }
}
