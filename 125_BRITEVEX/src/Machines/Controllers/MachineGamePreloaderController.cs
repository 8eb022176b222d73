/*
 * Preloader controller for machine games that adds a dynamic splash path for first-time players.
 * BuildPreloader checks that no machine has been launched yet and that the session is a standalone
 * welcome bonus session with direct play to machines enabled. Only then does it build a splash
 * preloader itself; otherwise it falls back to the factory in the base class. The splash uses a
 * background from the splash provider when one exists, and the plain loading screen otherwise,
 * both labelled with the welcome bonus value. The result task is also exposed as an
 * interface-typed task.
 */
using System.Threading.Tasks;
using Core.Cache;
using SF.Common.Settings;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.CommonViews.Splash;
using BRITEVEX.Contracts.Session;
using BRITEVEX.MAAS.Core.Migration;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Controllers.PreloaderBuilder;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.UI.Controls;
using BRITEVEX.Trs.API.Contracts;
using BRITEVEX.WelcomeBonus.API.Model;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Navigation;
using BRITEVEX.Machines.Controllers.PreloaderStrategy;
using BRITEVEX.Segmentation.API;
using IFeatureProvider = BRITEVEX.Segmentation.API.IFeatureProvider;

namespace BRITEVEX.Machines.Controllers
{
    public class MachineGamePreloaderController : PreloaderController<PreloaderResults.SlotPreloaderResult>, ISlotPreloaderController
    {
        private readonly UIFactory _uiFactory;
        private readonly CacheManager _cacheManager;
        private readonly ApplicationSettingsProvider _provider;
        private readonly IGameSession _gameSession;
        private readonly MachineGamerSettings _machineGamerSettings;
        private readonly IFeatureProvider _featureProvider;
        private readonly ITrsSessionStateProvider _trsSessionStateProvider;
        private readonly IWelcomeBonusSettings _welcomeBonusSettings;

        public MachineGamePreloaderController(
            Monosyne.Game game,
            IGameApiProvider gameApiProvider,
            INavigationStack navigationStack,
            MachineScreenController screenController,
            IPreloaderFactory preloaderFactory,
            UIFactory uiFactory,
            CacheManager cacheManager,
            ApplicationSettingsProvider provider,
            MachineGamerSettings machineGamerSettings,
            IFeatureProvider featureProvider,
            ITrsSessionStateProvider trsSessionStateProvider,
            IWelcomeBonusSettings welcomeBonusSettings,
            IGameSession gameSession)
            : base(game, gameApiProvider, navigationStack,
                screenController, 
                preloaderFactory)
        {
            _uiFactory = uiFactory;
            _cacheManager = cacheManager;
            _provider = provider;
            _gameSession = gameSession;
            _machineGamerSettings = machineGamerSettings;
            _featureProvider = featureProvider;
            _trsSessionStateProvider = trsSessionStateProvider;
            _welcomeBonusSettings = welcomeBonusSettings;
        }

        public ControllerBase GetControllerBase => this;

        /// <summary>
        /// Task&lt;T&gt; is not covariant, so the ResultBase task is awaited and its result
        /// returned as IPreloaderResult, which ResultBase implements.
        /// </summary>
        async Task<IPreloaderResult> Convert(Task<ResultBase> task)
        {
            return await task;
        }

        /// <summary>
        /// Each read of this property calls Convert again and returns a new task that wraps the
        /// same underlying result.
        /// </summary>
        public Task<IPreloaderResult> PreloaderResult1 => Convert(PreloaderResult);

        public override bool HasFastInitialization => true;

        protected override PreloaderBase BuildPreloader()
        {
            // Example: MachinesLaunchCount 0 in a qualifying session takes the splash path, while
            // a count of 1 or any failing condition uses the base factory.
            if (_machineGamerSettings.MachinesLaunchCount == 0 && IsDirectToMachineAfterLoadingForNewUser)
            {
                return BuildProviderByDynamicSplash();
            }
            return base.BuildPreloader();
        }

        /// <summary>
        /// The checks short-circuit from left to right, so the feature and session providers are
        /// only asked in Standalone login mode.
        /// </summary>
        private bool IsDirectToMachineAfterLoadingForNewUser =>
            _gameSession.LoginMode == LoginMode.Standalone &&
            _featureProvider.IsSegmentIdEnabled(GameFeature.PlayDirectlyToMachines) &&
            _trsSessionStateProvider.IsWelcomeBonusSession;
        

        private PreloaderBase BuildProviderByDynamicSplash()
        {
            // The provider is disposed when the using block ends, on both the return inside it and
            // the fall-through.
            using (var dynamicSplash = new DynamicSplashSceneProvider(Game, _cacheManager, _provider))
            {
                var background = dynamicSplash.GetBackground();
                // A null background means no splash image is available, so control drops to the
                // plain loading screen below.
                if (background != null)
                    return _uiFactory
                        .CreateAndInitialize<DynamicSplashScreenPreloader>()
                        .WithBackground(background)
                        .WithText(GetText());
            }
        
            return _uiFactory.CreateAndInitialize<LoadingScreenPreloader>().WithText(GetText());
        }
        
        private string GetText()
        {
            // Formatted with ToCommaSeparatedString; either preloader type receives the same text.
            return _welcomeBonusSettings.GetWelcomeBonusValue().ToCommaSeparatedString();
        }

    }

}
