/*
 * Runs the scatter minigame spin as a cancellable request wrapped in a no-internet retry strategy
 * and two error-popup strategies, each with its own fallback result.
 */
namespace BRITEVEX.Machines.Networking.API
{
    using System.Threading.Tasks;
    using Core;
    using Core.Utils;
    using Model;
    using SF.Common.Model.Game;
    using SF.Common.UI;
    using Utils;
    using System.Threading;

    public class ScatterRequestCommand : RequestCommandBase
    {
        public ScatterRequestCommand(IGameApi gameApi, SF.Common.Utils.IExecutionStrategies executionStrategies, MachinesExecutionStrategies machinesExecutionStrategies)
            : base(gameApi, executionStrategies, machinesExecutionStrategies)
        {
        }

        /// <summary>
        /// Note the argument order: selectedIndex becomes the choose argument after gameId and
        /// cheat. The token cancels the request itself and is also given to each strategy. The
        /// no-internet and generic API error strategies get CancelledResult as their fallback, the
        /// bonus-already-played strategy gets InvalidResult.
        /// </summary>
        public Task<Common.MachinesRequestResult<SpinMiniGameWinResponse>> Execute(int selectedIndex, int gameId, CancellationToken token, IViewContext viewContext, SpinCheat cheat = SpinCheat.None)
        {
            return Core.Utils.Exec.AsyncBlock(() => GameApi.SpinMiniGameWin(gameId, cheat, selectedIndex)
                .WithCancellation(token)
                .AsMachinesRequestResult())
                .With(func => ExecutionStrategies.RetryIfNoInternetWithPopup(func, viewContext, Common.MachinesRequestResult<SpinMiniGameWinResponse>.CancelledResult, token))
                .With(func => MachinesExecutionStrategies.ShowErrorOnBonusAlreadyPlayedResponseException(func, viewContext, Common.MachinesRequestResult<SpinMiniGameWinResponse>.InvalidResult, token))
                .With(func => MachinesExecutionStrategies.ShowErrorOnApiResponseException(func, viewContext, Common.MachinesRequestResult<SpinMiniGameWinResponse>.CancelledResult, token))
                .Build();
        }
    }
}
