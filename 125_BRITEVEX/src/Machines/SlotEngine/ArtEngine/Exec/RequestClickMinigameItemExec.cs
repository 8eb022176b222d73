/*
 * Sends a click on a minigame item to the server while a loading overlay is shown, then stores the
 * answer. OnExec always runs the request and checks no condition. RequestClickBonusItem reads the
 * clicked item and stop token from the message, then calls SpinMiniGameWin wrapped in retry and
 * error strategies and awaits it inside the overlay's using block. A cancelled result returns
 * early. Otherwise the result goes to MinigameClickResponse and is also saved raw, after which the
 * overlay is disposed and the context ended.
 */
namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    // using Core.Extensions; (a namespace the program does not hold; nothing of it is used here)
    using global::Core.Utils;
    using static global::Core.Utils.Exec;
    using JetBrains.Annotations;
    using BRITEVEX.MAAS.Core.Migration;
    using BRITEVEX.Machines.Networking.API;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Networking.Response;
    using BRITEVEX.Machines.Utils;
    using global::ArtEngine.Base.ArtEngine.Exec;
    using global::ArtEngine.Base.ArtEngine.Implementation;
    using global::ArtEngine.Core.ArtEngine.Contract;
    using global::ArtEngine.Core.ArtEngine.Implementation;
    using global::EventBus;
    using global::SF.Common.Model.Game;
    using SF.Common.UI;
    using SF.Common.Utils;
    using SF.Common.View;
    using BRITEVEX.Machines.Networking.Common;
    using BRITEVEX.Machines.Slots.Common;
    using XLog;

    /// <summary>
    /// Exec to request click in minigame (loading overlay included).
    /// </summary>
    public class RequestClickMinigameItemExec : BaseRequestExec
    {      
        private static readonly Logger Log = LogManager.Default.GetLogger("RequestClickMinigameItemExec");

        protected readonly int GameId;

        protected readonly IGameApiProvider GameApiProvider;

        protected readonly IDataBuilder Builder;

        protected readonly IViewContext ViewContext;

        protected readonly IExecutionStrategies ExecutionStrategies;
        protected readonly MachinesExecutionStrategies MachinesExecutionStrategies;
        /// <summary>
        /// Taken from the init context rather than passed in as its own argument.
        /// </summary>
        private readonly IEventBusService _publisher;
        /// <summary>
        /// Creates the overlay shown for the span of the request; the object it returns is disposed
        /// when the using block exits.
        /// </summary>
        private readonly IOverlayFactory _loadingOverlayFactory;

        public RequestClickMinigameItemExec(int gameId, IDataBuilder builder, IGameApiProvider gameApiProvider,
            IViewContext viewContext, IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies, IOverlayFactory loadingOverlayFactory,
            ExecInitContext initContext)
            : base(initContext)
        {
            GameId = gameId;
            GameApiProvider = gameApiProvider;
            Builder = builder;
            ViewContext = viewContext;
            ExecutionStrategies = executionStrategies;
            MachinesExecutionStrategies = machinesExecutionStrategies;
            _publisher = initContext.Publisher;
            _loadingOverlayFactory = loadingOverlayFactory;
        }

        protected override void OnExec(AnimationContext context)
        {
            // Runs the base setup before the request starts; the request method is async void, so
            // OnExec returns right after starting it.
            base.OnExec(context);

            RequestClickBonusItem(context);
        }

        private async void RequestClickBonusItem(AnimationContext context)
        {
            // Parsed from the object's text, so a non-numeric id throws a FormatException.
            var clickItem = Convert.ToInt32(context.Message.GetMessage<object>("clickedItemId").ToString());
            // Unboxing cast; the message must hold a CancellationToken.
            var stopToken = (CancellationToken)context.Message.GetMessage<object>("STOP_TOKEN");

            // The using block disposes the overlay on any exit from the block, including the early
            // return below.
            using (_loadingOverlayFactory.Show(ViewContext))
            {
                // No spin cheat is sent.
                var cheatValue = SpinCheat.NONE;
                // The stop token is attached to the call itself and is also passed to each
                // strategy. RetryIfNoInternetWithPopup and the API error strategy get the
                // cancelled result, and the already-played strategy gets the invalid result.
                MachinesRequestResult<SpinMiniGameWinResponse> result = await AsyncBlock(() =>
                        GameApiProvider.GetApi<IGameApi>().SpinMiniGameWin(GameId, cheatValue, clickItem).WithCancellation(stopToken)
                            .AsMachinesRequestResult())
                    .With(func => ExecutionStrategies.RetryIfNoInternetWithPopup(func, ViewContext,
                        MachinesRequestResult<SpinMiniGameWinResponse>.CancelledResult,
                        token: stopToken))
                    .With(func => MachinesExecutionStrategies.ShowErrorOnBonusAlreadyPlayedResponseException(func, ViewContext,
                        MachinesRequestResult<SpinMiniGameWinResponse>.InvalidResult, stopToken))
                    .With(func => MachinesExecutionStrategies.ShowErrorOnApiResponseException(func, ViewContext,
                        MachinesRequestResult<SpinMiniGameWinResponse>.CancelledResult, stopToken))
                    .Build();

                // This overload gets null in the bonus-result slot and the minigame result last; a
                // true return skips both saves and context.Ended.
                if (LogCancelled(clickItem, null, GameId, result))
                {
                    return;
                }

                // MinigameClickResponse receives the typed result first, then the same object is
                // stored under miniGameRawResp for readers that need the raw response.
                Builder.MinigameClickResponse(result.Result);
                Builder.Save("miniGameRawResp", result.Result);
            }
            
            context.Ended(context, this);
        }
    }
}
