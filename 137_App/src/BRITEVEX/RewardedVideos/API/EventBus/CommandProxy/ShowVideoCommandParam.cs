using BRITEVEX.RewardedVideos.API.Model;

namespace BRITEVEX.RewardedVideos.API.EventBus.CommandProxy
{
    /// <summary>
    /// "BRITEVEX.RewardedVideos"/"RewardedVideosShowVideo": the placement's ad to show.
    /// </summary>
    public class ShowVideoCommandParam
    {
        public AdModel AdModel { get; set; }
    }
}
