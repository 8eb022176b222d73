// Stand-in for the framework's video player factory parameters (BRITEVEX.VideoPlayer.View.VideoPlayerFactoryParameters):
// the size the video is shown at, and where its video comes from (an adaptive stream's url, or a regular stream).
using BRITEVEX.VideoPlayer.Provider;
using Monosyne;

namespace BRITEVEX.VideoPlayer.View
{
    public class VideoPlayerFactoryParameters
    {
        public VideoPlayerFactoryParameters(Size videoTextureLimits)
        {
            VideoTextureLimits = videoTextureLimits;
        }

        public Size VideoTextureLimits { get; }

        public string AdaptiveVideoUrl { get; set; }

        public IVideoStreamProvider RegularVideoStreamProvider { get; set; }
    }
}
