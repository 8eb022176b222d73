/*
 * Shows the Blast game tutorial popup and completes with Unit once it closes or preparation fails.
 * OnStart keeps a loading overlay up while PrepareTutorial does its work. That work fetches the
 * tutorial resources, loads board info if the service cache is Empty, fetches the first cover
 * image, creates the popup and applies text and media customization. The overlay is released
 * before the popup is shown. After every await the code checks IsControllerAlive and gives up if
 * the controller was stopped meanwhile.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Controllers.Infra;
using XLog;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BlastGame.Command;
using BRITEVEX.BlastGame.Model;
using BRITEVEX.BlastGame.Model.Dto;
using BRITEVEX.BlastGame.Tutorial.UI;
using BRITEVEX.BlastGame.Service;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Monosyne.Scene.V3;

namespace BRITEVEX.BlastGame.Tutorial.Controller
{
    public class BlastGameTutorialController : UIControllerWithResultBase<Unit>
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(BlastGameTutorialController));
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IBlastGameService _blastGameService;
        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// Created in PrepareTutorial and disposed in OnDispose; it stays null if preparation stops
        /// earlier.
        /// </summary>
        private BlastGameTutorialPopup _tutorialPopup;
        
        /// <summary>
        /// Stream of the first cover listed in coversConfig, handed to the popup.
        /// </summary>
        private Stream _firstCoverImageAsset;
        /// <summary>
        /// Pick game id from SetAssetId; it is used only when the cached feature model is Empty.
        /// </summary>
        private int _gameId;

        /// <summary>
        /// Read from the service on each access, so it reflects a GetBoardInfo call made after
        /// construction.
        /// </summary>
        private BlastGameFeatureModel BlastGameFeatureModel => _blastGameService.GetCachedBoardInfo;

        public BlastGameTutorialController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            IDynamicAssetsService dynamicAssetsService,
            IBlastGameService blastGameService,
            ICommandFactory commandFactory)
            : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _dynamicAssetsService = dynamicAssetsService;
            _blastGameService = blastGameService;
            _commandFactory = commandFactory;
        }
        
        public override bool HasFastInitialization => true;

        /// <summary>
        /// Stores the id that PrepareTutorial passes to GetBoardInfo as the pick game id.
        /// </summary>
        public void SetAssetId(int gameId)
        {
            _gameId = gameId;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Paths that get past the alive checks end in Complete, which supplies the controller's
        /// Unit result.
        /// </summary>
        protected override async void OnStart()
        {
            // Disposing the overlay at the end of this block removes it before the popup is shown.
            using (OverlayFactory.Show(ViewContext))
            {
                bool isPreloaded = await PrepareTutorial();
                // A stopped controller returns here without calling Complete.
                if (!IsControllerAlive)
                    return;

                if (!isPreloaded)
                {
                    Complete(Unit.Nothing);
                    return;
                }
            }
            // Complete runs only after the ShowPopup task finishes.
            await this.ShowPopup(_tutorialPopup);
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null-conditional because the popup exists only if PrepareTutorial got that far.
            _tutorialPopup?.Dispose();
        }

        /// <summary>
        /// Returns true only if every step succeeded and the controller is still alive; false makes
        /// OnStart complete without showing a popup.
        /// </summary>
        private async Task<bool> PrepareTutorial()
        {
            // The remote resource group blast_game_tutorial must be loaded before any other step
            // runs.
            bool isLoaded = await _assetsHandler.RequestAndWait("blast_game_tutorial", StopToken);
            if (!IsControllerAlive)
                return false;

            if (!isLoaded)
            {
                Log.Error(LogCategory.Feature, $"BlastGameTutorial: Resources not loaded");
                return false;
            }
            
            // When the injected service has no cached model, board info is loaded here.
            // GetBoardInfo returns nothing, so its result is seen only through the cached model
            // read below.
            if (BlastGameFeatureModel == BlastGameFeatureModel.Empty)
            {
                await _blastGameService.GetBoardInfo(_gameId, StopToken);
                if (!IsControllerAlive)
                    return false;
            }

            bool areExternalResourcesLoaded = await LoadExternalResources();
            if (!IsControllerAlive)
                return false;

            if (!areExternalResourcesLoaded)
            {
                Log.Error(LogCategory.Feature, $"BlastGameTutorial: External resources not loaded");
                Complete(Unit.Nothing);
                return false;
            }

            _tutorialPopup = await UIFactory.CreateAndInitializeAsync<BlastGameTutorialPopup>();
            if (!IsControllerAlive)
                return false;
            // The popup gets the first cover stream and whether a jackpot was attached to the
            // board.
            _tutorialPopup.WithData(_firstCoverImageAsset, BlastGameFeatureModel.HasJackpot);

            // Applies the text and image assets listed by BlastGameDynamicAssetsComposer from the
            // board's asset id; a failed customization fails the whole preparation.
            bool customicationResult = await _commandFactory.Get<BlastGamePopupCustomizationCommand>()
                .TryCustomizeAsTextAndMedia(
                    BlastGameFeatureModel.BoardInfoModel.AssetId,
                    BlastGameDynamicAssetsComposer.TutorialTextAssetsList,
                    BlastGameDynamicAssetsComposer.TutorialImageAssetsList,
                    _tutorialPopup,
                    StopToken);

            return IsControllerAlive && customicationResult;
        }
        
        private async Task<bool> LoadExternalResources()
        {
            bool isImageLoaded = await LoadFirstItemCover();
            return IsControllerAlive && isImageLoaded;
        }

        /// <summary>
        /// Fetches coversConfig again, with cache, from the board's asset id and loads only the
        /// first cover's image.
        /// </summary>
        private async Task<bool> LoadFirstItemCover()
        {
            var coversConfig = await _dynamicAssetsService
                .GetObjectAssetWithCache<BlastGameCoverParametersListDto>(
                    assetId: BlastGameFeatureModel.BoardInfoModel.AssetId, 
                    objectName: "coversConfig", 
                    StopToken);
            if(!IsControllerAlive)
                return false;
            
            // A null config, a null list and an empty list all fail, since First below needs at
            // least one entry.
            if (coversConfig?.covers == null || coversConfig.covers.Count == 0)
            {
                Log.Error(LogCategory.Feature, $"BlastGameTutorial: Covers config initialization failed");
                return false;
            }
            
            string firstCoverName = coversConfig.covers.First().coverName;
            
            // The result is stored as is and this method reports success only if the stream
            // arrived.
            _firstCoverImageAsset = await _dynamicAssetsService
                .GetMediaAssetWithCache(BlastGameFeatureModel.BoardInfoModel.AssetId, firstCoverName, StopToken);
            return _firstCoverImageAsset != null;
        }
    }
}
