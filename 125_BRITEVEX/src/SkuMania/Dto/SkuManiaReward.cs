/*
 * Reward confirmation reply; the controller treats only the action REWARDED as success.
 */
namespace BRITEVEX.SkuMania.Dto
{
    using SF.Common.Dto;

    public class SkuManiaReward : IDto
    {
        public string action;
    }
}
