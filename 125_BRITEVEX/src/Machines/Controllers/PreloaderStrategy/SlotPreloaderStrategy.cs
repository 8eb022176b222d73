/*
 * Loads a slot machine. The constructor takes the machine's components from the slot data, gives
 * each one a model holding the shared factories, and keeps them for the base Load. Init starts a
 * clock, creates the bet algorithm and begins the start-game request, which first waits for every
 * early-initializing component. BuildResult requests contest info alongside, awaits the start
 * request, updates the balance and the bet manager, loads the machine config and packages
 * everything with the elapsed loading time. On cancellation it releases the components' resources
 * instead.
 */
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Shared;
using BRITEVEX.Machines.Slots.Components.EarlyInitialization;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Load;
using BRITEVEX.Tournamania.API.Contest.Dto;
using BRITEVEX.Tournamania.API.Contracts;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Contracts.Balance;
using LogLevel = XLog.LogLevel;
using System.Diagnostics;
using BRITEVEX.Machines.UI.Controls;
using ReelsEngine.BaseGame.Config;

namespace BRITEVEX.Machines.Controllers.PreloaderStrategy
{
    public class SlotPreloaderStrategy : AbstractPreloaderStrategy<SlotPreloaderResult>
    {
        private readonly long _contestId;
        private readonly int _resourceId;
        private readonly IBalanceProvider _balanceProvider;
        private readonly ITournamaniaService _tournamaniaService;
        private readonly BetManager _betManager;
        private readonly IStartGameRequestCommand _startGameRequestCommand;
        private readonly MachineConfigLoader _machineConfigLoader;

        /// <summary>
        /// Started in Init and awaited in BuildResult, so Init must run first.
        /// </summary>
        private Task<MachinesRequestResult<StartGameResponseEx>> _startRequesTask;
        /// <summary>
        /// Started in Init; its elapsed time at the end of BuildResult becomes the reported loading
        /// time.
        /// </summary>
        private Stopwatch _stopwatch;

        public delegate SlotPreloaderStrategy Factory(int gameId, long contestId, int resourceId);

        public SlotPreloaderStrategy(
            int gameId,
            long contestId,
            int resourceId,
            IBalanceProvider balanceProvider,
            IPririTix pririTix,
            MachinesResourceFactory resourceFactory,
            MachinesSceneFactory sceneFactory,
            MachinesUIFactory uiFactory,
            ITournamaniaService tournamaniaService,
            IExecutionStrategies executionStrategies,
            BetManager betManager,
            IStartGameRequestCommand startGameRequestCommand,
            MachineConfigLoader machineConfigLoader,
            ILifetimeScope scope)
            : base(executionStrategies, resourceFactory, sceneFactory, "SlotPreloaderStrategy")
        {
            WithGameId(gameId);
            _contestId = contestId;
            _resourceId = resourceId;
            _balanceProvider = balanceProvider;
            _tournamaniaService = tournamaniaService;
            _betManager = betManager;
            _startGameRequestCommand = startGameRequestCommand;
            _machineConfigLoader = machineConfigLoader;

            var components = pririTix.GetSlotData(gameId).SlotComponents(scope);

            // Each component receives its own SlotModel, but all the models share the same three
            // factories.
            foreach (var slotComponent in components)
            {
                var slotModel = new SlotModel();

                slotModel.ResourceFactory = resourceFactory;
                slotModel.SceneFactory = sceneFactory;
                slotModel.MachinesUIFactory = uiFactory;

                slotComponent.SetModel(slotModel);
            }

            // Stored for the base Load, which loads these components in order, and also for early
            // initialization and disposal.
            Components = components;
        }
        
        public override void Init(IViewContext viewContext, CancellationToken stopToken)
        {
            _stopwatch = Stopwatch.StartNew();
            Log.Debug(LogCategory.Machine | LogCategory.Api, $"Start game {GameId} in contest {_contestId}");

            // The bet algorithm is created here and is initialized with the start response in
            // BuildResult.
            _betManager.CreateAlgorithm();

            // The task is kept rather than awaited, so the request can proceed while Load runs.
            _startRequesTask = GetStartRequestTask(viewContext, stopToken);
        }

        private async Task<MachinesRequestResult<StartGameResponseEx>> GetStartRequestTask(
            IViewContext viewContext, CancellationToken stopToken)
        {
            // If early initialization was cancelled, the start request is never sent and a
            // cancelled result is returned instead.
            if (!await HandleEarlyInitialization(GameId, stopToken)) {
                return MachinesRequestResult<StartGameResponseEx>.CancelledResult;
            }

            return await _startGameRequestCommand.Execute(GameId, stopToken, viewContext);
        }       

        private async Task<bool> HandleEarlyInitialization(int machineId, CancellationToken token) {
            // In full offline mode, no component is early-initialized.
            if (StandMode.FullOffline) {
                return true;
            }

            try {                
                // All components that implement IEarlyInitialization are started together and
                // awaited as a group; with none, the wait completes at once.
                await Task.WhenAll(Components
                    .Where(c => c is IEarlyInitialization)
                    .Cast<IEarlyInitialization>()
                    .Select(e => e.Initialize(machineId, token)));

                return true;
            }
            catch (System.OperationCanceledException ex) {
                
                // Only cancellation is turned into false; any other exception from a component
                // propagates to whoever awaits the start task.
                Log.Error($"Some task is canceled during EarlyInitialization for machine {machineId}", ex);

                return false;
            }
        }

        public override async Task<MachinesRequestResult<SlotPreloaderResult>> BuildResult(CancellationToken stopToken)
        {
            GameEnvironment enviroment = new GameEnvironment();
            // Contest info is requested before the start response is awaited, so both run at the
            // same time. The task itself goes into the result unawaited.
            var contestInfoTask = _tournamaniaService.GetContestsInfo(_contestId, GameId, 3, 3, true);

            // ConfigureAwait(false) lets the rest of this method continue without the captured
            // synchronization context.
            var result = await _startRequesTask.ConfigureAwait(false);

            if (result.IsCancelled)
            {
                // On cancellation, the components release their resources before the method
                // returns.
                DisposeResources();

                return MachinesRequestResult<SlotPreloaderResult>.CancelledResult;
            }


            // The real balance is updated only when a user status came back, and this happens
            // before the stop token is checked.
            if (result.Result.UserStatus != UserStatus.Empty)
            {
                _balanceProvider.Balance.SetRealBalance(result.Result.UserStatus.Balance);
            }

            if (stopToken.IsCancellationRequested)
            {
                DisposeResources();

                return MachinesRequestResult<SlotPreloaderResult>.CancelledResult;
            }

            _betManager.Initialize(result.Result, GameId);

            // The config is keyed by the resource id, not by the game id.
            enviroment.GameConfigs = _machineConfigLoader.LoadConfig(_resourceId, ResourceFactory);

            // LoadingTime is measured from Init, so it covers the start request, component loading
            // and this method.
            var preloaderResult = new SlotPreloaderResult
            {
                Response = result.Result,
                GameEnvironment = enviroment,
                GameConfig = enviroment.GameConfig,
                GameId = GameId,
                ContestId = _contestId,
                ResourceId = _resourceId,
                ContestInfoTask = contestInfoTask,
                LoadingTime = _stopwatch.Elapsed,
            };

            return new MachinesRequestResult<SlotPreloaderResult>(preloaderResult);
        }

        /// <summary>
        /// Called on each cancelled return so that every component releases its resources.
        /// </summary>
        private void DisposeResources()
        {
            foreach (var slotComponent in Components)
            {
                slotComponent.ResourcesDispose();
            }
        }
    }
}
