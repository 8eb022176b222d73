/*
 * Common flow for bonus preloaders whose mini-game runs on the new engine. Init fetches the game
 * from the factory and gives it a scene factory, and Load only reports progress. BuildResult
 * awaits the start response from the subclass, feeds it to the game through a Processor, passes on
 * the bonus parameters, awaits the subclass preload task and packages everything as a
 * NewBonusPreloaderResult. Subclasses decide whether the start response comes from a real request
 * and which preload method runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Events;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.MachineButtonControllerService;
using SpinResponseEx = BRITEVEX.Machines.Networking.Model.SpinResponseEx;

namespace BRITEVEX.Machines.Controllers.PreloaderStrategy
{
    public abstract class AbstractNewEngineBonusPreloaderStrategy : AbstractBonusPreloaderStrategy
    {
        private readonly IMiniGameFactory _factory;
        private BonusPreloaderContext _bonusPreloaderContext;

        protected MiniGameBaseNewEngine Game;

        protected AbstractNewEngineBonusPreloaderStrategy(IMiniGameFactory factory,
            IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies,
            MachinesResourceFactory resourceFactory,
            MachinesSceneFactory sceneFactory,
            IGameApi gameApi)
            : base(
                executionStrategies,
                machinesExecutionStrategies,
                resourceFactory,
                sceneFactory,
                gameApi)
        {
            _factory = factory;
        }

        public override void Init(IViewContext viewContext, CancellationToken stopToken)
        {
            // GameId and MinigameScope are read here, so WithGameId and WithScope must already
            // have been called before Init.
            Game = _factory.GetMinigame<MiniGameBaseNewEngine>(GameId, MinigameScope);
            Game.InitWithSceneFactory(new MiniGameSceneFactory(SceneFactory));
        }

        /// <summary>
        /// Replaces the component-by-component loading of the base class: nothing is loaded here
        /// and progress jumps straight to 85.
        /// </summary>
        public override void Load(IProgress<float> progress, CancellationToken stopToken)
        {
            progress.Report(85);
        }

        public override async Task<MachinesRequestResult<BonusPreloaderResultBase>> BuildResult(
            CancellationToken stopToken)
        {
            // The response is awaited before the stop token is checked, so a stop request still
            // waits for the pending response. After that, cancellation is reported ahead of an
            // invalid response.
            var startResponseResult = await GetStartBonusResponse();
		    
            if (stopToken.IsCancellationRequested)
            {
                return MachinesRequestResult<BonusPreloaderResultBase>.CancelledResult;
            }
            if (startResponseResult.IsCancelled)
            {
                return MachinesRequestResult<BonusPreloaderResultBase>.CancelledResult;
            }
            if (startResponseResult.IsInvalid)
            {
                return MachinesRequestResult<BonusPreloaderResultBase>.InvalidResult;
            }

            var startBonusResponse = startResponseResult.Result;
            var processor = new Processor(startBonusResponse);
            // The game gets its processor before it gets the additional parameters and before the
            // preload task is started.
            Game.InitWithProcessor(processor);

            var additionalParams = new AdditionalBonusGameParams
            {
                BonusId = BonusId,
                SpinResponse = SpinResponse,
                BonusPreloaderContext = BonusPreloaderContext
            };

            Game.InitWithAdditionalParams(additionalParams);
            // The result is built only after the preload task finishes, and a fault in that task
            // propagates out of BuildResult.
            await GetPreloadTask(startBonusResponse);

            var result = new NewBonusPreloaderResult
            {
                BonusId = BonusId,
                MiniGameInstance = Game,
                StartResponse = startBonusResponse,
                AdditionalParams = additionalParams
            };

            return new MachinesRequestResult<BonusPreloaderResultBase>(result);
        }

        /// <summary>
        /// Supplies the start response awaited in BuildResult, which may come from a real request
        /// or be a ready-made empty response.
        /// </summary>
        protected abstract Task<MachinesRequestResult<CommonResponse>> GetStartBonusResponse();
        protected abstract Task GetPreloadTask(CommonResponse response);
    }
}
