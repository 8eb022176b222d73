/*
 * One watermark's bet bounds, asset id and per-range probability percentages, as returned by the
 * server.
 */
namespace BRITEVEX.SkuMania.Dto.ServiceCallDto
{
    using SF.Common.Dto;

    public class SkuManiaWatermarkConfigurationDto : IDto
    {
        public double lowBet;
        public double highBet;
        public string assetId;
        public float[][] probabilities;
    }
}
