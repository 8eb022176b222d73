/*
 * Runs the separate loading steps for a chase: a static asset request with a timeout, the arena
 * layout and its sprites, a misc asset set, the chase state and the tutorial flag. Every step
 * except the static one reads the chase id from the shared context, so that id must be set first.
 * Each step reports success as a bool, and the layout and tutorial steps write their data into
 * shared storages instead of returning it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View.ParallaxLayout.Data;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Storage;
using XLog;
using BRITEVEX.Tutorial.Api.Api;

namespace BRITEVEX.XHunt.Loading.Interactor
{
    internal class XHuntLoadingInteractor : IXHuntLoadingInteractor
    {
        private readonly IXHuntDynamicAssetProvider                _xhuntDynamicAssetProvider;
        private readonly IRemoteAssetsHandler                      _assetsHandler;
        private readonly IXHuntStateStorageMutable                 _stateStorage;
        private readonly IDynamicAssetsService                     _assetsService;
        private readonly IXHuntConfigProvider                      _huntConfigProvider;
        private readonly IParallaxLayoutConfigBuilder              _arenaLayoutConfigBuilder;
        private readonly IXHuntContext                             _context;
        private readonly IXHuntLoadChaseStateCommand               _loadChaseCommand;
        private readonly ITutorialServiceProxy                     _tutorialService;
        private readonly IXHuntTutorialStorageMutable              _tutorialStorage;
        private static readonly  Logger                            Log = LogManager.Default.GetLogger("XHuntLoadingInteractor");

        public XHuntLoadingInteractor(IRemoteAssetsHandler assetsHandler, IXHuntStateStorageMutable stateStorage, IDynamicAssetsService dynamicAssetsService,
                                      IXHuntConfigProvider huntConfigProvider, IXHuntDynamicAssetProvider xhuntDynamicAssetProvider, IXHuntLoadChaseStateCommand loadChaseStateCommand,
                                      IParallaxLayoutConfigBuilder arenaLayoutConfigBuilder, ITutorialServiceProxy tutorialService, 
                                      IXHuntTutorialStorageMutable tutorialStorage, IXHuntContext context)
        {
            _assetsHandler            = assetsHandler;
            _stateStorage             = stateStorage;
            _assetsService            = dynamicAssetsService;
            _huntConfigProvider       = huntConfigProvider;
            _arenaLayoutConfigBuilder = arenaLayoutConfigBuilder;
            _xhuntDynamicAssetProvider= xhuntDynamicAssetProvider;
            _arenaLayoutConfigBuilder = arenaLayoutConfigBuilder;
            _context                  = context;
            _loadChaseCommand         = loadChaseStateCommand;
            _tutorialStorage          = tutorialStorage;
            _tutorialService          = tutorialService;
        }

        public Task<bool> LoadStaticAssets(CancellationToken stopToken)
        {
            // Waits for the "xhunt_arena" remote asset request, limited by the configured loading
            // timeout and the stop token.
            return _assetsHandler.RequestAndWait("xhunt_arena", stopToken, _huntConfigProvider.AssetsLoadingTimeout);
        }

        public async Task<bool> LoadDynamicAssets(CancellationToken stopToken)
        {
            string assetId      = _huntConfigProvider.GetAssetId(_context.ChaseId);
            // The layout asset id comes from the chase id, and the layout config is read through
            // the cached asset path.
            var layoutConfigDto = await _assetsService.GetObjectAssetWithCache<ParallaxLayoutConfigDto>(assetId, "layout_config", stopToken);
            var codeSettings    = _arenaLayoutConfigBuilder.Build(layoutConfigDto);
            // The built config is stored before the sprites load, so it stays stored even when
            // InitializeAssets returns false or throws.
            _stateStorage.SetArenaLayoutConfig(codeSettings);

            // First throws InvalidOperationException when the config has no layer named
            // "templates". The asset names of that layer's sub-layers are added to the sprite
            // list.
            var templatesLayer   = layoutConfigDto.Layers.First(c => c.LayerName == "templates");
            var botAssetsLayer   = templatesLayer.Layers.Select(t => t.AssetName).ToArray();
            // The sprite list holds the non-empty item asset names from the built layers plus the
            // template names, with duplicates removed and the first occurrence kept. For example,
            // items "tree", "", "rock" and templates "bot", "tree" give "tree", "rock", "bot".
            var spriteAssets     = codeSettings.Layers.SelectMany(l => l.Items).Where(li => !string.IsNullOrEmpty(li.AssetName)).Select(li => li.AssetName).Concat(botAssetsLayer).Distinct().ToArray();
            return await _xhuntDynamicAssetProvider.InitializeAssets(assetId, spriteAssets, stopToken);
        }

        public async Task<bool> LoadMiscDynamicAssets(CancellationToken stopToken)
        {
            var assetId = _huntConfigProvider.GetMiscAssetId(_context.ChaseId);
            // Misc assets use their own asset id and load through the provider's cached path.
            return await _xhuntDynamicAssetProvider.InitializeAssetsWithCache(assetId, stopToken);
        }

        public async Task<bool> LoadChaseState(CancellationToken stopToken)
        {
            // Success means the command returned a non-null result; the command itself defines
            // what the true argument means.
            return (await _loadChaseCommand.Execute(_context.ChaseId, true, stopToken)) != null;
        }

        public async Task<bool> LoadTutorialData()
        {
            var tutorialType = _huntConfigProvider.GetTutorialType(_context.ChaseId);
            // Returns true once the check completes; the tutorial flag is stored, not returned. A
            // failing HasTutorial call passes up as an exception.
            _tutorialStorage.IsTutorialAvailable = await _tutorialService.HasTutorial(tutorialType);
            return true;
        }
    }
}
