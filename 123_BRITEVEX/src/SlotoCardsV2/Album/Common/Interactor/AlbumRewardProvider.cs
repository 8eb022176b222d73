/*
 * Answers reward queries for albums and their sets from the albums storage. Album and set rewards
 * give an external bundle id, and the bundle's SKU units come from the album's external reward in
 * storage. Coin amounts prefer the amount of sku "0" in that bundle when it is present, and
 * otherwise fall back to the stored reward value. Clan points read sku "101". Missing album or set
 * rewards give 0, false, null or an empty array, depending on the method.
 */
using System.Linq;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public partial class AlbumRewardProvider : IAlbumRewardProvider
    {
        private readonly IAlbumsStorage _albumsStorage;

        public AlbumRewardProvider(IAlbumsStorage albumsStorage)
        {
            _albumsStorage = albumsStorage;
        }

        public AlbumReward GetAlbumReward(int albumId)
        {
            return _albumsStorage.GetAlbumReward(albumId);
        }

        public BundleSkuUnitModel[] GetAlbumSkuRewards(int albumId)
        {
            var albumReward = _albumsStorage.GetAlbumReward(albumId);
            // An album with no reward gives an empty array. GetBundleRewards can still return null
            // when the external reward or the bundle is missing, so callers must handle both
            // cases.
            if (albumReward == null)
            {
                return new BundleSkuUnitModel[0];
            }

            return GetBundleRewards(albumId, albumReward.ExternalBundleId);
        }

        public double GetAlbumCoinsReward(int albumId)
        {
            var albumReward = _albumsStorage.GetAlbumReward(albumId);
            if (albumReward == null)
            {
                return 0;
            }

            // The amount from the bundle's sku "0" takes priority over albumReward.Amount. For
            // example, if the bundle holds amount 500 under sku "0" and Amount is 300, the result
            // is 500.
            if (HasBundleSkuReward<SkuDataAmountModel>(albumId, albumReward.ExternalBundleId, "0"))
            {
                return GetRewardAmount(albumId, albumReward.ExternalBundleId, "0");
            }

            return albumReward.Amount;
        }

        public SetReward GetSetReward(int albumId, int setId)
        {
            // Null-conditional access means both a missing album reward and a null SetRewards give
            // null. Otherwise the first set reward whose SetId matches is returned, or null if
            // none match.
            var setRewards = _albumsStorage.GetAlbumReward(albumId)?.SetRewards;
            if (setRewards == null)
            {
                return null;
            }
            return setRewards.FirstOrDefault(x => x.SetId == setId);
        }

        public BundleSkuUnitModel[] GetSetSkuRewards(int albumId, int setId)
        {
            var setReward = GetSetReward(albumId, setId);
            if (setReward == null)
            {
                return new BundleSkuUnitModel[0];
            }

            return GetBundleRewards(albumId, setReward.ExternalBundleId);
        }

        public double GetSetCoinsReward(int albumId, int setId)
        {
            var setReward = GetSetReward(albumId, setId);
            if (setReward == null)
            {
                return 0;
            }

            if (HasBundleSkuReward<SkuDataAmountModel>(albumId, setReward.ExternalBundleId, "0"))
            {
                return GetRewardAmount(albumId, setReward.ExternalBundleId, "0");
            }

            return setReward.Reward;
        }

        public bool HasClanPointsReward(int albumId, int setId)
        {
            var setReward = GetSetReward(albumId, setId);
            if (setReward == null)
            {
                return false;
            }

            // Only checks that sku "101" is present. The amount is read separately by
            // GetClanPointsReward.
            return HasBundleSkuReward<SkuDataAmountModel>(albumId, setReward.ExternalBundleId, "101");
        }

        public double GetClanPointsReward(int albumId, int setId)
        {
            var setReward = GetSetReward(albumId, setId);
            if (setReward == null)
            {
                return 0;
            }

            // This skips the null-bundle-id check in HasBundleSkuReward, so callers normally test
            // HasClanPointsReward first.
            return GetRewardAmount(albumId, setReward.ExternalBundleId, "101");
        }

        private double GetRewardAmount(int albumId, string bundleId, string skuId)
        {
            var skuData = GetBundleSkuReward<SkuDataAmountModel>(albumId, bundleId, skuId);
            // A missing SKU entry gives 0 instead of null.
            return skuData?.Amount ?? 0;
        }

        private BundleSkuUnitModel[] GetBundleRewards(int albumId, string bundleId)
        {
            var albumExternalReward = _albumsStorage.GetAlbumExternalReward(albumId);
            // Returns null, not an empty array, when the album has no external reward or that
            // reward has no bundles.
            if (albumExternalReward == null || !albumExternalReward.Bundles.Any())
            {
                return null;
            }

            var bundle = albumExternalReward.Bundles.FirstOrDefault(x => x.Id == bundleId);
            return bundle?.FilteredSkuUnits;
        }

        private bool HasBundleSkuReward<TRewardData>(int albumId, string bundleId, string skuId) where TRewardData : SkuDataModelBase
        {
            // A null bundle id means there is no external bundle, so the result is false without
            // any lookup.
            if (bundleId == null)
            {
                return false;
            }

            return GetBundleSkuReward<TRewardData>(albumId, bundleId, skuId) != null;
        }
    }
}
