namespace BRITEVEX.RewardedVideos.API.EventBus.CommandProxy
{
    /// <summary>
    /// "BRITEVEX.RewardedVideos"/"RewardedVideosGetAdByPlacement": the placement whose ad is wanted, and whether the
    /// placements are read from the server first.
    /// </summary>
    public class AdModelByPlacementParam
    {
        public AdPlacement Placement { get; set; }

        public bool ForceUpdate { get; set; }
    }
}
