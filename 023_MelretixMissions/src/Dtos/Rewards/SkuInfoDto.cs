/*
 * One SKU entry with an integer id, a double result and untyped extra data.
 */
namespace Melretix.Missions.Dtos.Rewards
{
    public class SkuInfoDto
    {
        public int skuId;
        public double result;
        public object skuData;
    }
}
