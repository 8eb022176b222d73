/*
 * Asks the server to start a bonus game in the room the player chose, shows a loading overlay
 * while waiting, and stores the server's answer. OnExec ends at once when the configured condition
 * fails. Otherwise RequestStartBonusGame reads the chosen room and stop token, then calls
 * StartBonusGame wrapped in retry and error strategies and awaits it. Cancelled and invalid
 * outcomes are only traced. The result is then passed to SaveResponse, the overlay is disposed,
 * and the context ended.
 */
namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    using System;
    using System.Threading;
    // using Core.Extensions; (a namespace the program does not hold; nothing of it is used here)
    using global::Core.Utils;
    using static global::Core.Utils.Exec;
    using JetBrains.Annotations;
    using BRITEVEX.MAAS.Core.Migration;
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
    using SF.Common.UI;
    using SF.Common.Utils;
    using SF.Common.View;
    using GameNRE.Model;
    using BRITEVEX.Machines.Slots.Common;
    using XLog;

    public class RequestStartBonusGameExec : RequestBonusExec
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RequestStartBonusGameExec");
        private readonly IOverlayFactory _loadingOverlayFactory;
        /// <summary>
        /// Tested against the message on each run; false skips the request.
        /// </summary>
        private readonly string _condition;

        public RequestStartBonusGameExec(
            string condition,
            int gameId,
            IDataBuilder builder,
            IGameApiProvider gameApiProvider,
            IOverlayFactory loadingOverlayFactory,
            IViewContext viewContext,
            IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies,
            ExecInitContext initContext)
            : base(gameId, builder, gameApiProvider, viewContext, executionStrategies, machinesExecutionStrategies,
                initContext)
        {
            _condition = condition;
            _loadingOverlayFactory = loadingOverlayFactory;
        }

        protected override void OnExec(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            base.OnExec(context);

            RequestStartBonusGame(context);
        }

        private async void RequestStartBonusGame(AnimationContext context)
        {
            // Read as an int under the key spelled BonusChoosenRoom and sent unchanged to the
            // server.
            var bonusChoosenRoom = context.Message.GetMessage<int>("BonusChoosenRoom");

            // Unboxing cast; the message must hold a CancellationToken.
            var stopToken = (CancellationToken)context.Message.GetMessage<object>("STOP_TOKEN");

            // Traced before the overlay appears, so the log shows the attempt even if the request
            // never returns.
            Log.Trace(LogCategory.Machine | LogCategory.Feature | LogCategory.Api, $"Start bonus game #{GameId}");

            // The overlay stays up for the whole await and is disposed before context.Ended runs.
            using (_loadingOverlayFactory.Show(ViewContext))
            {
                // Unlike the click exec, the bonus-response strategy here gets the cancelled
                // result rather than the invalid one; the already-played strategy still gets the
                // invalid result.
                MachinesRequestResult<CommonResponse> result = await AsyncBlock(() =>
                        GameApiProvider.GetApi<IGameApi>().StartBonusGame(GameId, bonusChoosenRoom).AsMachinesRequestResult())
                    .With(func => ExecutionStrategies.RetryIfNoInternetWithPopup(func, ViewContext,
                        MachinesRequestResult<CommonResponse>.CancelledResult,
                        token: stopToken))
                    .With(func => MachinesExecutionStrategies.ShowErrorOnBonusResponseException(func, ViewContext,
                        MachinesRequestResult<CommonResponse>.CancelledResult, stopToken))
                    .With(func => MachinesExecutionStrategies.ShowErrorOnBonusAlreadyPlayedResponseException(func, ViewContext,
                        MachinesRequestResult<CommonResponse>.InvalidResult, stopToken))
                    .With(func => MachinesExecutionStrategies.ShowErrorOnApiResponseException(func, ViewContext,
                        MachinesRequestResult<CommonResponse>.CancelledResult, stopToken))
                    .Build();

                if (result.IsCancelled)
                {
                    LogTrace($"Starting bonusgame #{GameId} was cancelled");
                }

                if (result.IsInvalid)
                {
                    LogTrace($"Bonus game #{GameId} started successfully");
                }

                // Reached on every path through the block, because neither check above returns.
                SaveResponse(result.Result);
            }

            context.Ended(context, this);
        }
    }
}
