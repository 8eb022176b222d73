/*
 * Replays hero mini-games on login that the recovery service reports as recoverable. Initialize
 * subscribes to the "PublishRecoverableTypes" event and to view context changes. Matching games
 * are queued, and their info, game and intro static assets are loaded per hero. TryStartRecovery
 * proceeds only when the queue is non-empty, every tracked hero's asset load has finished, a view
 * context change has been seen and it can show, and no recovery is running. It is retried on each
 * event, context change and finished asset load. Once started, it locks the view context and sends
 * "ShowElevatorMiniGame" commands in Recovery mode for queued games, one at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using Monosyne.Ext;
using SF.Common.View.Communication;
using SF.Common.UI.ViewContext;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.ElevatorMiniGame.Common.Loader;
using BRITEVEX.ElevatorMiniGame.Common.Settings;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.HeroGameCore.Api.Config;
using BRITEVEX.Recovery.Api.EventBusParams;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Common.Recovery
{
    internal class ElevatorMiniGameRecovery : IElevatorMiniGameRecovery
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ElevatorMiniGameRecovery");

        /// <summary>
        /// Sent as the activation source of every recovery play.
        /// </summary>
        private const string ActivationSource = "RecoveryOnLogin";
        
        private readonly IEventBusService _eventBusService;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IViewContextRegister _register;
        private readonly IElevatorMiniGameSettings _settings;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IElevatorMiniGameStaticAssetsLoader _staticAssetsLoader;

        /// <summary>
        /// Filled by OnRecoveryAvailable and drained in first-in order by TryStartRecovery.
        /// </summary>
        private readonly ConcurrentQueue<HeroGameConfig> _gamesToRecover;
        private readonly CancellationTokenSource _disposeToken;

        private IDisposable _recoverySubscription;

        /// <summary>
        /// Set by the first ViewContextChanged and never cleared.
        /// </summary>
        private bool _viewContextReady;
        /// <summary>
        /// Keeps a second TryStartRecovery from draining the queue while one is already running;
        /// only TryStartRecovery sets and clears it.
        /// </summary>
        private bool _recoveryInProgress;
        
        /// <summary>
        /// Maps hero id to whether its static asset load has finished: false while loading, true
        /// once it has ended, even after a failure.
        /// </summary>
        private readonly Dictionary<int, bool> _loadedAssets = new Dictionary<int, bool>();

        /// <summary>
        /// An empty dictionary counts as loaded, and one hero still loading blocks recovery for all
        /// queued games.
        /// </summary>
        private bool StaticAssetsLoaded => _loadedAssets.All(pair => pair.Value);

        public ElevatorMiniGameRecovery(
            IEventBusService eventBusService,
            IObservableViewContext observableViewContext, 
            IViewContextRegister register,
            IElevatorMiniGameSettings settings,
            GenericCommandProxy commandProxy, 
            IElevatorMiniGameStaticAssetsLoader staticAssetsLoader
            )
        {
            _observableViewContext = observableViewContext;
            _register = register;
            _settings = settings;
            _commandProxy = commandProxy;
            _staticAssetsLoader = staticAssetsLoader;
            _eventBusService = eventBusService;
            
            _gamesToRecover = new ConcurrentQueue<HeroGameConfig>();
            _disposeToken = new CancellationTokenSource();
        }

        public void Dispose()
        {
            _disposeToken.Cancel();
            _disposeToken.Dispose();

            // The token is cancelled before the subscriptions are removed.
            DeInitialize();
        }

        public void Initialize()
        {
            Log.Info("Initialize");

            _recoverySubscription = _eventBusService.Subscribe<RecoverableTypesParams>(
                "BRITEVEX.Recovery",
                "PublishRecoverableTypes",
                OnRecoveryAvailable);

            _observableViewContext.ViewContextChanged += OnViewContextReady;
        }

        public void DeInitialize()
        {
            Log.Info("Deinitialize");
            
            _recoverySubscription?.DisposeIfNotNull();
            _recoverySubscription = null;

            _observableViewContext.ViewContextChanged -= OnViewContextReady;
        }

        private void OnViewContextReady()
        {
            Log.Info("ViewContextReady");
            _viewContextReady = true;

            TryStartRecovery();
        }

        /// <summary>
        /// Queues every supported game whose type contains "Slotohotel" and is itself listed as a
        /// recoverable type. Games already queued and hero 10 are skipped, so a repeated event adds
        /// no duplicates.
        /// </summary>
        private void OnRecoveryAvailable(
            RecoverableTypesParams types)
        {
            Log.Info("RecoveryReceived");

            var potentialRecoverableMiniGames = _settings
                .SupportedHeroMiniGames
                .Where(gameConfig => gameConfig.GameType.Contains("Slotohotel"))
                .Where(gameConfig => types.RecoverableTypes.Any(type => type == gameConfig.GameType))
                .Where(gameConfig => !_gamesToRecover.Contains(gameConfig))
                .Where(gameConfig => gameConfig.HeroId != 10)
                .ToArray();

            foreach (var config in potentialRecoverableMiniGames)
            {
                _gamesToRecover.Enqueue(config);
                
                // A hero with no entry, or one still marked false, gets a load started, so a hero
                // that is still loading can get a second concurrent load.
                if (!_loadedAssets.ContainsKey(config.HeroId) || !_loadedAssets[config.HeroId])
                {
                    // Not awaited; the load calls TryStartRecovery itself when it ends.
                    LoadStaticAssets(config.HeroId);
                }
            }
            
            Log.Info($"Game to recovery: {_gamesToRecover.Count}");

            // Called without awaiting; exceptions are logged inside the started task.
            TryStartRecovery();
        }

        private async Task TryStartRecovery()
        {
            // Any unmet condition logs the state and returns without retrying; a later trigger has
            // to call again.
            if (_gamesToRecover.IsEmpty 
                || !StaticAssetsLoaded
                || !_viewContextReady
                || !_observableViewContext.CanViewContextShow
                || _recoveryInProgress)
            {
                Log.Info($"gamesToRecover={_gamesToRecover.Count}, " +
                         $"viewContextReady={_viewContextReady}, " +
                         $"CanViewContextShow={_observableViewContext.CanViewContextShow}, " +
                         $"recoveryInProgress={_recoveryInProgress}");
                return;
            }

            _recoveryInProgress = true;

            try
            {
                // The lock is held for the whole queue, and its Id is passed to each play, so
                // every recovered game is shown in this locked context.
                using (var lockedContext = await _observableViewContext.ViewContext.Lock())
                {
                    // Games enqueued while the loop runs are also played in this same pass.
                    while (_gamesToRecover.Count > 0)
                    {
                        Log.Info("RecoverGame");

                        if (!_gamesToRecover.TryDequeue(out HeroGameConfig config))
                        {
                            await Task.Yield();
                            continue;
                        }

                        // Each play is awaited, so the next game starts only after the previous
                        // command's task completes.
                        await PlayElevatorMiniGame(config, lockedContext.Id);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Recovery error", e);
            }
            finally
            {
                // Reset even if a play throws, so later attempts can still run.
                _recoveryInProgress = false;
            }
        }
        
        private Task PlayElevatorMiniGame(HeroGameConfig heroGameConfig, string viewContextId)
        {
            // The view context id comes first, then the hero, the game type, the activation source
            // and the Recovery mode.
            var parameters = new ElevatorMiniGamePlayParameters(
                viewContextId,
                heroGameConfig.HeroId,
                heroGameConfig.GameType,
                ActivationSource, 
                ElevatorMiniGamePlayMode.Recovery);
            
            return _commandProxy.Execute(
                "BRITEVEX.ElevatorMiniGame", 
                "ShowElevatorMiniGame", 
                parameters);
        }

        private async Task LoadStaticAssets(int heroId)
        {
            // Marking the hero false makes StaticAssetsLoaded false until all three loads end.
            _loadedAssets[heroId] = false;

            try
            {
                // The three loads run in parallel. Their bool results are ignored, so a bundle
                // that failed to load still counts as done.
                await Task.WhenAll(
                    _staticAssetsLoader.LoadInfoAssets(heroId),
                    _staticAssetsLoader.LoadGameStaticAssets(heroId), 
                    _staticAssetsLoader.LoadIntroStaticAssets(heroId));
            }
            catch (Exception e)
            {
                Log.Error("Static assets loading error", e);
            }

            // Set after failures too, so a failed download does not block recovery indefinitely.
            _loadedAssets[heroId] = true;
            
            // Not awaited, like the other TryStartRecovery triggers; it starts recovery if this
            // was the last pending hero.
            TryStartRecovery();
        }
    }
}
