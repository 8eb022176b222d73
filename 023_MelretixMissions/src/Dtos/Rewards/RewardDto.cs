/*
 * Reward data. When bundleInfo is null, DtoMapper leaves RewardInfo.Bundle null instead of
 * building an empty bundle.
 */
namespace Melretix.Missions.Dtos.Rewards
{
    public class RewardDto
    {
        /// <summary>
        /// Reward Id
        /// </summary>
        public string id;

        public string status;
        public string type;
        public BundleInfoDto bundleInfo;
    }
}
