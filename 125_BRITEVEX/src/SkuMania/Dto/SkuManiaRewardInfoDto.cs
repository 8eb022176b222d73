/*
 * One reward entry of a spin; the controller checks only whether any entries exist.
 */
namespace BRITEVEX.SkuMania.Dto
{
    using SF.Common.Dto;

    public class SkuManiaRewardInfoDto : IDto
    {
        public int bundleId;
    }
}
