/*
 * A bundle id and its SKU entries; SkusInfo is empty when the DTO had none.
 */
namespace Melretix.Missions.Models.Rewards
{
    public class RewardBundle
    {
        public string Id { get; set; }

        public SkuInfo[] SkusInfo { get; set; }
    }
}
