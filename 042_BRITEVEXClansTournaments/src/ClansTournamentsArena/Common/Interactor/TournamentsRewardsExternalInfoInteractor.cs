/*
 * Answers read-side lookups over the rewards external info storage. It finds a bundle model by
 * tournament and bundle id, a custom prize image URL by tournament and rank, and image URLs for a
 * list of SKUs. Missing entries become BundleModel.Empty, string.Empty, or are left out of the SKU
 * result, so none of these methods return null.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.ClansTournaments.Common.Storage;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor
{
    public class TournamentsRewardsExternalInfoInteractor : ITournamentsRewardsExternalInfoInteractor
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("TournamentsRewardsExternalInfoInteractor");
        
        private readonly ITournamentsRewardsExternalInfoStorage _rewardsExternalInfoStorage;

        public TournamentsRewardsExternalInfoInteractor(
            ITournamentsRewardsExternalInfoStorage rewardsExternalInfoStorage
        )
        {
            _rewardsExternalInfoStorage = rewardsExternalInfoStorage;
        }

        public BundleModel GetBundleModel(string tournamentId, string bundleId)
        {
            // When several bundles share an id, the first one wins. A missing bundle is logged and
            // replaced with BundleModel.Empty.
            var model = _rewardsExternalInfoStorage.GetBundleModels(tournamentId).FirstOrDefault(bundle => bundle.Id == bundleId);
            if (model == null)
            {
                Log.Error("Can not get bundle model for id:" + bundleId + " tournament id:" + tournamentId + ". Returns empty model");
                return BundleModel.Empty;
            }

            return model;
        }

        public string CustomPrizeUpperImageUrl(string tournamentId, int rank)
        {
            // The first image set with a matching rank is used. A missing rank or a null URL both
            // give string.Empty.
            var prizeImages = _rewardsExternalInfoStorage.CustomPrizeImages(tournamentId).FirstOrDefault(images => images.Rank == rank);
            if (prizeImages == null)
                return string.Empty;
            
            return prizeImages.UpperCustomImageUrl ?? string.Empty;
        }

        public string CustomPrizeBottomImageUrl(string tournamentId, int rank)
        {
            var prizeImages = _rewardsExternalInfoStorage.CustomPrizeImages(tournamentId).FirstOrDefault(images => images.Rank == rank);
            if (prizeImages == null)
                return string.Empty;
            
            return prizeImages.BottomCustomImageUrl ?? string.Empty;
        }

        /// <summary>
        /// Only SKUs that have an image are returned, in request order. For example, ["a", "b",
        /// "c"] with images for a and c gives [imgA, imgC], so result positions need not match
        /// input positions.
        /// </summary>
        public string[] GetSkuImages(string[] requiredSkuList)
        {
            var skuImagesDictionary = _rewardsExternalInfoStorage.GetSkuImages();

            // The capacity is an upper bound. Unknown SKUs leave the list shorter.
            var resultImages = new List<string>(requiredSkuList.Length);
            foreach (var sku in requiredSkuList)
            {
                if (skuImagesDictionary.TryGetValue(sku, out var image))
                {
                    resultImages.Add(image);
                }
            }

            return resultImages.ToArray();
        }
    }
}
