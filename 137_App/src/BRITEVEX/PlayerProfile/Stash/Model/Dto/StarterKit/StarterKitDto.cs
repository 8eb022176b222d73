using SF.Common.Model;

namespace BRITEVEX.PlayerProfile.Stash.Model.Dto.StarterKit
{
    /// <summary>
    /// A starter kit the player holds: its kind (StarterKitType, "MILESTONE"), its SKU, how many the player has, its
    /// artwork's asset ids and the rewards (card packs) it gives.
    /// </summary>
    public class StarterKitDto
    {
        public string type;
        public SkuId skuId;
        public double count;
        public StarterKitClientInfoDto clientInfo;
        public StarterKitRewardDto[] rewards;
    }
}
