/*
 * Base classes for bonus game preloader strategies. AbstractBonusPreloaderStrategy holds the bonus
 * parameters, set through the fluent WithParam and WithContext calls. It can also start the server
 * request that opens the bonus game, wrapped in retry and error-popup handlers.
 * AbstractBonusXmlPreloaderStrategy reads the minigame's config.xml during Init, decides from its
 * rounds which scenes to preload, and in BuildResult pairs its subclass's start response with the
 * loaded resources and configuration. Init must run before BuildResult, which uses the
 * configuration and resource manager created there.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Src.Utils;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Utils;
using BRITEVEX.MAAS.Core.Migration;
using ResourceInfo = SF.Common.Resource.ResourceInfo;
using MinigameEngine.Core.Configuration;
using MinigameEngine.Infrastructure.Configuration;
using MinigameEngine.Infrastructure.Enums;
using BRITEVEX.GameNRE.Model;
using System.Linq;
using static System.String;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.Bind;
using System.IO;
using BRITEVEX.Machines.Utils.Log;
using BRITEVEX.Machines.Networking.API.QuestEvent;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.Machines.Controllers.PreloaderStrategy
{
    public abstract class AbstractBonusPreloaderStrategy : AbstractPreloaderStrategy<BonusPreloaderResultBase>
    {
        private readonly MachinesExecutionStrategies _machinesExecutionStrategies;
        private readonly IGameApi _gameApi;
        /// <summary>
        /// Set by StartRequestTask and null until that runs.
        /// </summary>
        protected Task<MachinesRequestResult<CommonResponse>> StartBonusRequestTask;
        protected int BonusId;
        protected bool IsRestored;
        protected SpinResponseEx SpinResponse;
        public BonusPreloaderContext BonusPreloaderContext;

        protected AbstractBonusPreloaderStrategy(IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies, 
            MachinesResourceFactory resourceFactory, 
            MachinesSceneFactory sceneFactory, 
            IGameApi gameApi) : base(executionStrategies, resourceFactory, sceneFactory, "AbstractBonusPreloaderStrategy")
        {
            _machinesExecutionStrategies = machinesExecutionStrategies;
            _gameApi = gameApi;
        }

        /// <summary>
        /// Must be called before StartRequestTask, which reads SpinResponse.BonusChoosenRoom.
        /// </summary>
        public AbstractBonusPreloaderStrategy WithParam(int bonusId, bool isRestored, SpinResponseEx spinResponse)
        {
            BonusId = bonusId;
            IsRestored = isRestored;
            SpinResponse = spinResponse;
            return this;
        }

        public AbstractBonusPreloaderStrategy WithContext(BonusPreloaderContext bonusPreloaderContext)
        {
            BonusPreloaderContext = bonusPreloaderContext;
            return this;
        }

        protected void StartRequestTask(IViewContext viewContext, CancellationToken stopToken)
        {
            // Each With layer adds handling with its own fallback result: the already-played
            // handler falls back to InvalidResult, and the retry and other error handlers fall
            // back to CancelledResult.
            StartBonusRequestTask = Exec
                .AsyncBlock(async () => await _gameApi.StartBonusGame(GameId, SpinResponse.BonusChoosenRoom).AsMachinesRequestResult())
                .With(func =>
                    ExecutionStrategies.RetryIfNoInternetWithPopup(func,
                        viewContext,
                        MachinesRequestResult<CommonResponse>.CancelledResult,
                        stopToken))
                .With(func =>
                    _machinesExecutionStrategies.ShowErrorOnBonusResponseException(func,
                        viewContext,
                        MachinesRequestResult<CommonResponse>.CancelledResult,
                        stopToken))
                .With(func =>
                    _machinesExecutionStrategies.ShowErrorOnBonusAlreadyPlayedResponseException(func,
                        viewContext,
                        MachinesRequestResult<CommonResponse>.InvalidResult,
                        stopToken))
                .With(func =>
                    _machinesExecutionStrategies.ShowErrorOnApiResponseException(func,
                        viewContext,
                        MachinesRequestResult<CommonResponse>.CancelledResult,
                        stopToken))
                .Build();
        }
    }

    public abstract class AbstractBonusXmlPreloaderStrategy : AbstractBonusPreloaderStrategy
    {
        private readonly IGameApiProvider _gameApiProvider;
        /// <summary>
        /// Resolved against the config folder, or against a custom root passed to
        /// ReadConfiguration.
        /// </summary>
        private const string ConfigPath = "config.xml";

        protected MiniGameConfigurationHolder ConfigurationHolder;
        protected MinigameResourceManager MinigameResourceManager;

        protected AbstractBonusXmlPreloaderStrategy(IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies, 
            MachinesResourceFactory resourceFactory, 
            MachinesSceneFactory sceneFactory, 
            IGameApi gameApi) : base(executionStrategies, machinesExecutionStrategies, resourceFactory, sceneFactory, gameApi)
        {
        }

        /// <summary>
        /// ContinueInit is virtual, so subclasses change the initialization steps there.
        /// </summary>
        public override void Init(IViewContext viewContext, CancellationToken stopToken)
        {
            ContinueInit(viewContext, stopToken);
        }

        protected virtual void ContinueInit(IViewContext viewContext, CancellationToken stopToken)
        {
            // The configuration must be read first, because GetComponents calls GetPathsToLoad,
            // which reads ConfigurationHolder when the bonus is not restored.
            ConfigurationHolder = ReadConfiguration();
            Components = GetComponents(IsRestored);
        }

        public override async Task<MachinesRequestResult<BonusPreloaderResultBase>> BuildResult(CancellationToken stopToken)
        {
            var response = await GetStartBonusResponse();
            // Cancelled is checked before invalid, and only a completed response reaches the
            // result built below.
            if (response.IsCancelled) return MachinesRequestResult<BonusPreloaderResultBase>.CancelledResult;
            if (response.IsInvalid) return MachinesRequestResult<BonusPreloaderResultBase>.InvalidResult;

            var innerResponse = response.Result;
            return new MachinesRequestResult<BonusPreloaderResultBase>(new BonusPreloaderResult
            {
                XmlMinigameResourceManager = MinigameResourceManager,
                ConfigurationHolder = ConfigurationHolder,
                StartResponse = innerResponse,
                AdditionalParams = new AdditionalBonusGameParams
                {
                    SpinResponse = SpinResponse
                }
            });
        }

        protected MiniGameConfigurationHolder ReadConfiguration(string customRoot = null)
        {
            // Example: with no customRoot and a config folder named bonus, the stream opened is
            // bonus/config.xml; it is closed once the holder has been created.
            using (var stream = ResourceFactory.OpenStream(Format("{0}/{1}", customRoot ?? ResourceFactory.GetConfigFolder(), ConfigPath)))
            {
                var reader = new XmlMiniGameConfigurationReader(stream);
                return new MiniGameConfigurationHolder(reader.Read(), reader);
            }
        }

        protected IResourceLoader[] GetComponents(bool isRestored, string customRoot = null)
        {
            var pathsToLoad = GetPathsToLoad(isRestored);
            // Side effect: stores the manager so that BuildResult can hand it to the result.
            MinigameResourceManager = new MinigameResourceManager(SceneFactory, pathsToLoad, customRoot);
            return new IResourceLoader[]
            {
                MinigameResourceManager
            };
        }

        protected virtual string[] GetPathsToLoad(bool isRestored)
        {
            string[] pathsToLoad;
            if (isRestored)
            {
                // A restored bonus preloads no scenes at all.
                pathsToLoad = new string[0];
            }
            else
            {
                // Take(2) caps the array at two entries, so the else branch below is reached only
                // when there are no rounds.
                var roundConfigurations = ConfigurationHolder.Configuration.Rounds.Take(2).ToArray();
                if (roundConfigurations.Length == 1)
                {
                    pathsToLoad = new[] { roundConfigurations[0].Scene };
                }
                else if (roundConfigurations.Length == 2)
                {
                    // Example: if the first round is of type Bonus, both scenes load; any other
                    // first type loads only the first scene; a third round is never considered.
                    pathsToLoad = roundConfigurations[0].Type == RoundType.Bonus
                        ? new[] { roundConfigurations[0].Scene, roundConfigurations[1].Scene }
                        : new[] { roundConfigurations[0].Scene };
                }
                else
                {
                    throw new InvalidDataException();
                }
            }
            return pathsToLoad;
        }

        /// <summary>
        /// Supplied by subclasses; its cancelled and invalid states decide the early returns in
        /// BuildResult.
        /// </summary>
        protected abstract Task<MachinesRequestResult<CommonResponse>> GetStartBonusResponse();
    }
}
