/*
 * Reward payload for an album: a whole-album reward, per-set rewards, bundle rewards and external
 * bundle ids.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto
{
    public class AlbumRewardDto
    {
        public int id;

        /// <summary>
        /// Вознаграждения за коллекции сетов.
        /// </summary>
        public SetRewardDto[] sets;

        /// <summary>
        /// Вознаграждение за весь альбом.
        /// </summary>
        public double reward;

        public int albumSetBenefitPercent;

        public SlotoCardsBundleRewardDto[] bundleRewards;

        public string externalBundleId;
    }
    
    public class SetRewardDto
    {
        public int id;

        public double reward;

        public SlotoCardsBundleRewardDto[] bundleRewards;
        
        public string externalBundleId;
    }

    public class SlotoCardsBundleRewardDto
    {
        /// <summary>
        /// An SKU id and value, the same pair BundleReward holds in the model layer.
        /// </summary>
        public int skuId;
        public double value;
    }
}
