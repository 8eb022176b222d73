/*
 * Immutable asset settings for one chest tile: the chest image URL, the benefit image URL, and a
 * flag for whether a benefit image is shown at all.
 */
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.Presenter
{
    public class RewardChestItemAssetsModel
    {
        /// <summary>
        /// With Empty, the presenter logs a chest-image error and skips the benefit image, because
        /// the flag is false.
        /// </summary>
        public static readonly RewardChestItemAssetsModel Empty = new RewardChestItemAssetsModel(
            string.Empty,
            false,
            string.Empty
            );
        
        public string ChestImageUrl { get; }

        public string BenefitImageUrl { get; }

        public bool HasBenefitImage { get; }
        
        public RewardChestItemAssetsModel(string chestImageUrl, bool hasBenefitImage, string benefitImageUrl)
        {
            ChestImageUrl = chestImageUrl;
            HasBenefitImage = hasBenefitImage;
            // A null benefit URL becomes empty. The chest URL is stored as given.
            BenefitImageUrl = benefitImageUrl ?? string.Empty;
        }
    }
}
