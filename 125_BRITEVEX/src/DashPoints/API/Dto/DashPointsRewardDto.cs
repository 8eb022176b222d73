using BRITEVEX.DashPoints.API.Enum;
using SF.Common.Dto;

namespace BRITEVEX.DashPoints.API.Dto {
    /// <summary>
    /// Represents a single reward configuration in the DashPoints challenge system
    /// </summary>
    public class DashPointsRewardDto : IDto {
        /// <summary>
        /// Points threshold required to unlock this reward
        /// </summary>
        public int points;

        /// <summary>
        /// Bundle identifier associated with this reward
        /// </summary>
        public string bundle;

        /// <summary>
        /// Reward kind, taken as is into the reward model.
        /// </summary>
        public DashPointsRewardType type;

        /// <summary>
        /// Whether this reward has been collected by the user
        /// </summary>
        public bool collected;

        /// <summary>
        /// Reward identifier
        /// </summary>
        public string reward;
    }
}
