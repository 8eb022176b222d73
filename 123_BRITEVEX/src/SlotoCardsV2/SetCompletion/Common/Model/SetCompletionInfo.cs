/*
 * Immutable description of one completed card set: album, set and iteration keys, display data,
 * and reward data. Reward data covers coins, bonus id and extra SKU rewards. The constructor sets
 * every value, and get-only properties expose it, so factory, storage, handlers and commands can
 * pass instances around unchanged.
 */
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model
{
    public class SetCompletionInfo
    {
        public SetCompletionInfo(int albumId, int setId, int iteration, string setName, string logoUrl,
            string extraRewardImage, bool isShiny, double coinsReward, string extraRewardsBonusId, SkuModel[] extraRewards, bool branded)
        {
            AlbumId = albumId;
            SetId = setId;
            Iteration = iteration;
            SetName = setName;
            LogoUrl = logoUrl;
            ExtraRewardImage = extraRewardImage;
            IsShiny = isShiny;
            CoinsReward = coinsReward;
            ExtraRewardsBonusId = extraRewardsBonusId;
            // Stored as given, and may be null: the factory sets it to null for albums without
            // bonus restrictions or when the bonus has no units.
            ExtraRewards = extraRewards;
            Branded = branded;
        }

        public int AlbumId { get; }
        public int SetId { get; }
        public int Iteration { get; }

        public string SetName { get; }
        public string LogoUrl { get; }
        public string ExtraRewardImage { get; }
        public bool IsShiny { get; }

        public double CoinsReward { get; }
        /// <summary>
        /// Holds whatever bonus id the bonus service returned; the batch collect skips null or
        /// whitespace ids.
        /// </summary>
        public string ExtraRewardsBonusId { get; }
        public SkuModel[] ExtraRewards { get; }
        public bool Branded { get; }
    }
}
