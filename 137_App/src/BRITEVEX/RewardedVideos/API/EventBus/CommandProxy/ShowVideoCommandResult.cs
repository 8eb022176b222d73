namespace BRITEVEX.RewardedVideos.API.EventBus.CommandProxy
{
    /// <summary>
    /// The reply of "RewardedVideosShowVideo": whether the video was shown to its end.
    /// </summary>
    public class ShowVideoCommandResult
    {
        public ShowVideoCommandResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
    }
}
