using System.Collections.Generic;

namespace BRITEVEX.RewardedVideos.API.Model
{
    /// <summary>
    /// A placement's rewarded video as the game offers it: its server status and cooldown, its rewards and asset, and
    /// whether the ad network has a video for it now (IsAvailableOnProvider). It can be shown when the server lets
    /// the player watch one and the network has a video. Empty stands for no placement.
    /// </summary>
    public class AdModel
    {
        public static readonly AdModel Empty = new AdModel(AdPlacement.Undefined, AdPlacementStatus.CapReached, 0, new List<AdRewardModel>(), null);

        public AdModel(AdPlacement placement, AdPlacementStatus status, int activeInSec, List<AdRewardModel> rewards, string assetId)
        {
            Placement = placement;
            Status = status;
            ActiveInSec = activeInSec;
            Rewards = rewards;
            AssetId = assetId;
        }

        public AdPlacement Placement { get; }

        public AdPlacementStatus Status { get; }

        /// <summary>Seconds until the placement is active again (while it is cooling down).</summary>
        public int ActiveInSec { get; }

        public List<AdRewardModel> Rewards { get; }

        public string AssetId { get; }

        public bool IsAvailableOnProvider { get; set; }

        public bool IsCooldown => Status == AdPlacementStatus.Cooldown;

        public bool CanBeShown => Status == AdPlacementStatus.Active && IsAvailableOnProvider;
    }
}
