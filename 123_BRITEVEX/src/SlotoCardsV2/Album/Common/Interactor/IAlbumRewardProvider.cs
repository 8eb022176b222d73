/*
 * Reads rewards synchronously for an album and for a set within it, in three forms: the reward
 * model, an array of bundle SKU units and a coin amount as a double.
 */
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

// ReSharper disable once CheckNamespace
namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public interface IAlbumRewardProvider
    {
        AlbumReward GetAlbumReward(int albumId);
        BundleSkuUnitModel[] GetAlbumSkuRewards(int albumId);
        double GetAlbumCoinsReward(int albumId);

        /// <summary>
        /// Set-level lookups need both albumId and setId; clan points exist only at set level, with
        /// a bool check beside the amount getter.
        /// </summary>
        SetReward GetSetReward(int albumId, int setId);
        BundleSkuUnitModel[] GetSetSkuRewards(int albumId, int setId);
        double GetSetCoinsReward(int albumId, int setId);
        bool HasClanPointsReward(int albumId, int setId);
        double GetClanPointsReward(int albumId, int setId);
    }
}
