using System.Linq;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public partial class AlbumRewardProvider
    {
        /// <summary>
        /// The data of the bundle's sku unit with the sku id, when it is of the asked type; null when the album has no
        /// such bundle or the bundle no such unit.
        /// </summary>
        private TRewardData GetBundleSkuReward<TRewardData>(int albumId, string bundleId, string skuId) where TRewardData : SkuDataModelBase
        {
            var rewards = GetBundleRewards(albumId, bundleId);
            return rewards?.Where(unit => unit.SkuId == skuId).Select(unit => unit.Data).OfType<TRewardData>().FirstOrDefault();
        }
    }
}
