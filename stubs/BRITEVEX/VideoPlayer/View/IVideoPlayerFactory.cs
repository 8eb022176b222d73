// Stand-in for the framework's video player factory (BRITEVEX.VideoPlayer.View.IVideoPlayerFactory).
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.VideoPlayer.View
{
    public interface IVideoPlayerFactory
    {
        Task<VideoPlayerFactoryResult> CreateAsync(VideoPlayerFactoryParameters parameters, CancellationToken token);
    }
}
