// Stand-in for the framework's video player factory result (BRITEVEX.VideoPlayer.View.VideoPlayerFactoryResult).
namespace BRITEVEX.VideoPlayer.View
{
    public class VideoPlayerFactoryResult
    {
        public VideoPlayerFactoryResult(IVideoPlayer videoPlayer)
        {
            VideoPlayer = videoPlayer;
        }

        public bool IsSuccess => VideoPlayer != null;

        public IVideoPlayer VideoPlayer { get; }
    }
}
