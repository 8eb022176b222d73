/*
 * A reward bundle id and the SKU entries it contains.
 */
namespace Melretix.Missions.Dtos.Rewards
{
    public class BundleInfoDto
    {
        public string id;
        public SkuInfoDto[] skusInfo;
    }
}
