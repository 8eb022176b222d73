/*
 * In-memory cache of reward presentation data, holding bundle models and custom prize images keyed
 * by tournament id, plus one shared map of SKU images. Getters log and return an empty array for a
 * blank or unknown tournament id. Setters reject blank ids. A null payload stores an empty array
 * for that tournament but returns false, so later reads find an entry and do not log it as absent.
 * The SKU map is replaced as a whole and shared by all tournaments.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Bundles.API.Model;
using Monosyne.Ext;
using BRITEVEX.ClansTournaments.Common.Model;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public class TournamentsRewardsExternalStorage : ITournamentsRewardsExternalInfoStorage, ITournamentsRewardsBundlesInfoStorageMutable, 
        ITournamentsRewardsCustomImagesStorageMutable, ITournamentsRewardsSkuImagesStorageMutable
    {
        /// <summary>
        /// Keyed by tournament id. A later set for the same id overwrites the earlier array.
        /// </summary>
        private readonly Dictionary<string, BundleModel[]> _bundles = new Dictionary<string, BundleModel[]>();
        private readonly Dictionary<string, TournamentPrizeAssetsModel[]> _customPrizeImages = new Dictionary<string, TournamentPrizeAssetsModel[]>();
        /// <summary>
        /// Not readonly, because SetSkuImages swaps in the caller's dictionary rather than filling
        /// this one.
        /// </summary>
        private Dictionary<string, string> _skuImages = new Dictionary<string, string>();

        public TournamentsRewardsExternalStorage()
        {
        }

        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("TournamentsRewardsExternalStorage");
        
        public BundleModel[] GetBundleModels(string tournamentId)
        {
            if (string.IsNullOrEmpty(tournamentId))
            {
                Log.Error("Can not get bundle models from storage, tournamentId IsNullOrEmpty");
                return Array.Empty<BundleModel>();
            }

            // A stored empty array, such as one saved for a null payload, is returned here without
            // an error log.
            if (_bundles.TryGetValue(tournamentId, out BundleModel[] result))
            {
                return result;
            }
            
            Log.Error($"Can not get bundle models from storage, bundles for tournamentId:{tournamentId} absent");
            return Array.Empty<BundleModel>();
        }

        public TournamentPrizeAssetsModel[] CustomPrizeImages(string tournamentId)
        {
            if (string.IsNullOrEmpty(tournamentId))
            {
                Log.Error("Can not get CustomPrizeImages from storage, tournamentId IsNullOrEmpty");
                return Array.Empty<TournamentPrizeAssetsModel>();
            }

            if (_customPrizeImages.TryGetValue(tournamentId, out TournamentPrizeAssetsModel[] result))
            {
                return result;
            }

            Log.Error($"Can not get CustomPrizeImages from storage, CustomPrizeImages for tournamentId:{tournamentId} absent");
            return Array.Empty<TournamentPrizeAssetsModel>();
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by the caller also affect
        /// IsSkuImagesAlreadySaved.
        /// </summary>
        public Dictionary<string, string> GetSkuImages()
        {
            return _skuImages;
        }

        public bool SetBundleModels(string tournamentId, BundleModel[] bundleModels)
        {
            if (string.IsNullOrEmpty(tournamentId))
            {
                Log.Error($"Can not SetBundleModels to storage. tournamentId IsNullOrEmpty");
                return false;
            }

            // Storing an empty array marks the tournament as known, so GetBundleModels later
            // returns empty without an absence error, while false tells the caller that the data
            // was missing.
            if (bundleModels == null)
            {
                Log.Error($"Can not SetBundleModels to storage for tournamentId:{tournamentId}. bundleModels == null. Saving empty array");
                _bundles[tournamentId] = Array.Empty<BundleModel>();
                return false;
            }

            _bundles[tournamentId] = bundleModels;
            return true;
        }

        /// <summary>
        /// True only after a non-empty map has been set. Setting an empty dictionary leaves this
        /// false.
        /// </summary>
        public bool IsSkuImagesAlreadySaved => !_skuImages.IsNullOrEmpty();

        public bool SetSkuImages(Dictionary<string, string> skuImages)
        {
            // Null is rejected and the previous map is kept, while an empty dictionary is accepted
            // and replaces it.
            if (skuImages == null)
            {
                Log.Error($"Can not SetSkuImages to storage. skuImages == null");
                return false;
            }

            _skuImages = skuImages;
            return true;
        }

        public bool SetCustomPrizesImages(string tournamentId, TournamentPrizeAssetsModel[] prizeAssetsModels)
        {
            if (string.IsNullOrEmpty(tournamentId))
            {
                Log.Error($"Can not SetCustomPrizesImages to storage. tournamentId IsNullOrEmpty");
                return false;
            }

            // As with bundles, an empty array is stored so that CustomPrizeImages returns empty
            // without an absence error, and false signals the missing data.
            if (prizeAssetsModels == null)
            {
                Log.Error($"Can not SetCustomPrizesImages to storage for tournamentId:{tournamentId}. prizeAssetsModels == null. Saving empty array");
                _customPrizeImages[tournamentId] = Array.Empty<TournamentPrizeAssetsModel>();
                return false;
            }

            _customPrizeImages[tournamentId] = prizeAssetsModels;
            return true;
        }
    }
}
