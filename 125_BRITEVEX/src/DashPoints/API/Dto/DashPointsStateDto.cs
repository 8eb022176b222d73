using SF.Common.Dto;

namespace BRITEVEX.DashPoints.API.Dto
{
    /// <summary>
    /// Represents the configuration data from the DashPoints challenge service
    /// </summary>
    public class DashPointsStateDto : IDto
    {
        /// <summary>
        /// Points progress from challenges
        /// </summary>
        public int points;
        
        /// <summary>
        /// Time to live of this state, used when building the model's expiration.
        /// </summary>
        public long ttl;
        
        /// <summary>
        /// Purchase status of Premium track for challenges
        /// </summary>
        public bool purchased;

        /// <summary>
        /// Asset ID of challenges
        /// </summary>
        public string assetId;
        
        /// <summary>
        /// Array of reward configurations for score point milestones
        /// </summary>
        public DashPointsRewardDto[] rewards;
    }
}
