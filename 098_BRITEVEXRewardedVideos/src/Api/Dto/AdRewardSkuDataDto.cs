/*
 * Empty base type for per-sku reward data; the converter returns its subclasses.
 */
namespace BRITEVEX.RewardedVideos.Api.Dto
{
    public class AdRewardSkuDataDto
    {
    }
}
