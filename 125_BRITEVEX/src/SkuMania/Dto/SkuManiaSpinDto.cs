/*
 * Spin push payload: its two guids identify the spin when the reward is confirmed, and its first
 * game field supplies the watermark positions.
 */
namespace BRITEVEX.SkuMania.Dto
{
    using SF.Common.Dto;

    public class SkuManiaSpinDto : IDto
    {
        public string clientGuid;
        public string guid;
        public SkuManiaGameFieldInfoDto[] clientGameFieldDetails;
        public SkuManiaRewardInfoDto[] rewardDetails;
    }
}
