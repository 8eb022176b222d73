/*
 * Finds an image for a reward bundle. It refreshes the tournament sku images and fetches the
 * bundle concurrently, then returns the image of the first sku in the bundle that has one. A
 * cancellation, a failed image refresh, a null or empty bundle result, or no sku with an image
 * each yield an empty string with a log entry.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansTournaments.Common.Command.Rewards;
using BRITEVEX.ClansTournaments.Common.Storage;
using XLog;

namespace BRITEVEX.ClansTournaments.WinPopupShared.Command
{
    public class GetDefaultWinRewardImageCommand : IGetDefaultWinRewardImageCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GetDefaultWinRewardImageCommand");
        private readonly IUpdateTournamentSkuImagesCommand _skuImagesCommand;
        private readonly IBundlesService _bundlesService;
        private readonly ITournamentsRewardsExternalInfoStorage _rewardsExternalInfoStorage;

        public GetDefaultWinRewardImageCommand(IUpdateTournamentSkuImagesCommand skuImagesCommand,
            IBundlesService bundlesService, ITournamentsRewardsExternalInfoStorage rewardsExternalInfoStorage)
        {
            _skuImagesCommand = skuImagesCommand;
            _bundlesService = bundlesService;
            _rewardsExternalInfoStorage = rewardsExternalInfoStorage;
        }

        public async Task<string> Execute(string bundleId, CancellationToken stopToken)
        {
            // Both calls start before the await, so they run concurrently, and Task.WhenAll waits
            // for whichever finishes last.
            var imagesTask = _skuImagesCommand.Execute(stopToken);
            var bundleTask = _bundlesService.GetBundlesList(new[] {bundleId});
            await Task.WhenAll(imagesTask, bundleTask);

            // Checked only after both tasks end, so a cancellation does not cut the wait short
            // here. It only discards the results.
            if (stopToken.IsCancellationRequested)
            {
                Log.Info("StopToken cancellation requested.");
                return string.Empty;
            }
            
            // Result does not block here, because WhenAll has already completed both tasks.
            if (!imagesTask.Result)
            {
                Log.Error("Images did not loaded return string.Empty.");
                return string.Empty;
            }

            if (bundleTask.Result == null)
            {
                Log.Error("bundleTask.Result is null return string.Empty.");
                return string.Empty;
            }

            // Only the first bundle in the result is used, since a single bundle id was requested.
            var userBundle = bundleTask.Result.FirstOrDefault();
            if (userBundle == null)
            {
                Log.Error("userBundle is null return string.Empty");
                return string.Empty;
            }

            var skuImages = _rewardsExternalInfoStorage.GetSkuImages();
            // The order of FilteredSkuUnits decides the pick. If only the second and third skus
            // have images, the second one's image is returned.
            foreach (var bundleSku in userBundle.FilteredSkuUnits)
            {
                if (skuImages.TryGetValue(bundleSku.SkuId, out var imageId))
                {
                    return imageId;
                }
            }

            Log.Error("Can't get image, because no images for skus");
            return string.Empty;
        }
    }
}
