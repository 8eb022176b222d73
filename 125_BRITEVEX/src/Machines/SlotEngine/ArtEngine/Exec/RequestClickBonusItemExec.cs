/*
 * Sends the player's pick in a bonus round to the server and stores the result. OnExec first
 * checks the configured condition; if it fails, the exec ends at once. Otherwise
 * RequestClickBonusItem reads the bonus id, clicked item and stop token from the message, then
 * sends BonusChoose through a chain of error strategies and awaits it. A cancelled result ends the
 * method early. Otherwise a closed bonus with a coin win is added to the local balance, the
 * response goes to SaveResponse, and only then is the context ended. Because the request method is
 * async void, OnExec returns before the server answers.
 */
namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using global::Core;
    // using Core.Extensions; (a namespace the program does not hold; nothing of it is used here)
    using global::Core.Utils;
    using static global::Core.Utils.Exec;
    using JetBrains.Annotations;
    using BRITEVEX.Contracts.Balance;
    using BRITEVEX.MAAS.Core.Migration;
    using BRITEVEX.Machines.MiniGames.Infra;
    using BRITEVEX.Machines.Networking.API;
    using BRITEVEX.Machines.Networking.Common;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Networking.Response;
    using BRITEVEX.Machines.Utils;
    using global::ArtEngine.Base.ArtEngine.Implementation;
    using global::ArtEngine.Core.ArtEngine.Contract;
    using global::ArtEngine.Core.ArtEngine.Implementation;
    using global::ArtEngine.Extensions;
    using SF.Common.Logging;
    using SF.Common.Model.Game;
    using SF.Common.UI;
    using SF.Common.Utils;
    using GameNRE.Model;
    using Model;
    using BRITEVEX.Machines.Slots.Common;
    using XLog;

    public class RequestClickBonusItemExec : RequestBonusExec
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RequestClickBonusItemExec");
        /// <summary>
        /// Condition expression tested against the message on each run; a false result skips the
        /// request entirely.
        /// </summary>
        private readonly string _condition;
        /// <summary>
        /// Used only to credit the win of a bonus that closes with coins.
        /// </summary>
        private readonly IBalanceProvider _balanceProvider;

        public RequestClickBonusItemExec(
            string condition,
            int gameId,
            IDataBuilder builder,
            IGameApiProvider gameApiProvider,
            IViewContext viewContext,
            IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies,
            IBalanceProvider balanceProvider,
            ExecInitContext initContext)
            : base(gameId, builder, gameApiProvider, viewContext, executionStrategies, machinesExecutionStrategies,
                initContext)
        {
            _condition = condition;
            _balanceProvider = balanceProvider;
        }

        /// <summary>
        /// Holds the last awaited result; it is overwritten on every click, so it reflects only the
        /// most recent request.
        /// </summary>
        private MachinesRequestResult<CommonResponse> _requestTask;
        Task<MachinesRequestResult<CommonResponse>>  _request;
        private List<Task> _listRequestTask;

        protected override void OnExec(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                // Ending here keeps the animation sequence moving even though nothing was sent.
                context.Ended(context, this);
                return;
            }

            base.OnExec(context);

            RequestClickBonusItem(context);
        }

        private async void RequestClickBonusItem(AnimationContext context)
        {
            var bonusUniqueId = context.Message.GetMessage<int>("bonusUniqueId");
            // The id may arrive as any object and its text form is parsed, so 7 or "7" both give
            // 7, while non-numeric text makes Convert.ToInt32 throw a FormatException.
            var clickItem = Convert.ToInt32(context.Message.GetMessage<object>("clickedItemId").ToString());
            // This is an unboxing cast, so the message must hold a CancellationToken or the cast
            // throws.
            var stopToken = (CancellationToken)context.Message.GetMessage<object>("STOP_TOKEN");
            // No cheat is sent from this exec: the type is NONE and the value is empty.
            var cheatType = BonusCheat.NONE;
            var cheatValue = String.Empty;
            // Each With wraps the function built so far in one strategy, and Build yields the
            // composed call. A NoResponseException is handed to LogNoInternetException, with
            // TaskUtils.CompletedTask as the fallback. Connection-lost and generic API strategies
            // get the cancelled result, and bonus-response and already-played strategies get the
            // invalid result. Each of these strategies also receives the view context and the stop
            // token.
            _request = AsyncBlock(() =>
                    GameApiProvider.GetApi<IGameApi>().BonusChoose(GameId, clickItem, bonusUniqueId, cheatType, cheatValue)
                        .AsMachinesRequestResult())
                .With(func => ExecutionStrategies.ExecuteOnException<NoResponseException, MachinesRequestResult<CommonResponse>>(func,
                    () => TaskUtils.CompletedTask,
                    LogNoInternetException,
                    null))
                .With(func => MachinesExecutionStrategies.ShowErrorOnConnectionLostInBonus(func, ViewContext,
                    MachinesRequestResult<CommonResponse>.CancelledResult, stopToken))
                .With(func => MachinesExecutionStrategies.ShowErrorOnBonusResponseException(func, ViewContext,
                    MachinesRequestResult<CommonResponse>.InvalidResult, stopToken))
                .With(func => MachinesExecutionStrategies.ShowErrorOnBonusAlreadyPlayedResponseException(func, ViewContext,
                    MachinesRequestResult<CommonResponse>.InvalidResult, stopToken))
                .With(func => MachinesExecutionStrategies.ShowErrorOnApiResponseException(func, ViewContext,
                    MachinesRequestResult<CommonResponse>.CancelledResult, stopToken))
                .Build();
            _requestTask = await _request;
            // When LogCancelled reports true, neither the balance nor the builder is touched, and
            // context.Ended is not called from this method.
            if (LogCancelled(clickItem, _requestTask, GameId))
            {
                return;
            }

            // The balance is credited only when all three hold: the bonus is closed, totalWin is
            // not insignificant, and IsWinCoins accepts the response.
            if (_requestTask.Result.GetState() == BonusState.Closed && !_requestTask.Result.totalWin.IsInsignificant() && IsWinCoins(_requestTask.Result))
            {
                // Adds the win to the current real balance and passes the win as the change; for
                // example, a balance of 1000 and a totalWin of 250 set it to 1250, with 250 as the
                // change.
                _balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.RealBalance + _requestTask.Result.totalWin, _requestTask.Result.totalWin);
            }
            // Saved after the balance change, so the response reaches the builder only once the
            // balance already includes the win.
            SaveResponse(_requestTask.Result);

            context.Ended(context, this);
        }

        /// <summary>
        /// Logs the missing response under the machine, feature and API categories and always
        /// returns false to ExecuteOnException.
        /// </summary>
        bool LogNoInternetException(NoResponseException noResponseException)
        {
            Log.Error(LogCategory.Machine | LogCategory.Feature | LogCategory.Api, "NoResponseException in bonus", noResponseException);

            return false;
        }

        /// <summary>
        /// Any response that is not old counts as a coin win, and an old one counts only when
        /// bonusWinType is 0; so IsOld true with bonusWinType 2 gives false and no balance credit.
        /// </summary>
        bool IsWinCoins(CommonResponse result) => !result.IsOld || result.bonusWinType == 0;
    }
}
