/*
 * Finds the reward image for the win popup. It prefers a custom image value read from dynamic
 * assets and falls back to a default image produced by a command for the given bundle. LoadImages
 * stores whichever source gives a non-empty value in one of two string fields and reports whether
 * either one did. The two getters then expose those fields, so LoadImages must be awaited before
 * they are read.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.WinPopupShared.Command;
using BRITEVEX.DynamicAssets.API;
using XLog;

#nullable enable

namespace BRITEVEX.ClansTournaments.WinPopupShared.Interactor
{
    public class ClansWinPopupLoadImagesInteractor : IClansWinPopupLoadImagesInteractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansWinPopupLoadImagesInteractor");

        private readonly IGetDefaultWinRewardImageCommand _defaultWinRewardImageCommand;
        private readonly IDynamicAssetsService _assetsService;
        
        /// <summary>
        /// Both fields start empty and are only overwritten when a source returns something, so a
        /// getter gives an empty string, or a value kept from an earlier call, for a source that
        /// was not loaded this time.
        /// </summary>
        private string _customImage = string.Empty;
        private string _defaultImage = string.Empty;

        public ClansWinPopupLoadImagesInteractor(
            IGetDefaultWinRewardImageCommand defaultWinRewardImageCommand,
            IDynamicAssetsService assetsService)
        {
            _defaultWinRewardImageCommand = defaultWinRewardImageCommand;
            _assetsService = assetsService;
        }

        public async Task<bool> LoadImages(string assetId, string bundleId, CancellationToken stopToken)
        {
            var customImage = await _assetsService.GetTextAssetWithCache(assetId, "PrizeBottomCustomImageUrl", stopToken);

            // A found custom image returns right away without running the default command, so
            // GetDefaultImage keeps its previous value in that case.
            if (!string.IsNullOrEmpty(customImage))
            {
                _customImage = customImage;

                return true;
            }
            
            var defaultImage = await _defaultWinRewardImageCommand.Execute(bundleId, stopToken);

            if (!string.IsNullOrEmpty(defaultImage))
            {
                _defaultImage = defaultImage;

                return true;
            }
        
            // Reached only when both sources returned null or empty.
            Log.Error("Images for win popup can not be loaded.");

            return false;
        }

        public string GetCustomImage => _customImage;
        
        public string GetDefaultImage => _defaultImage;
    }
}
