// Stand-in for the framework's plain video source (BRITEVEX.Shared.VideoPlayer.SimpleVideoStreamProvider): the video at the
// address, downloaded by the web loader.
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.VideoPlayer.Provider;
using SF.Common.Network;

namespace BRITEVEX.Shared.VideoPlayer
{
    public class SimpleVideoStreamProvider : IVideoStreamProvider
    {
        private readonly IWebLoader _webLoader;

        public SimpleVideoStreamProvider(IWebLoader webLoader, string videoUrl)
        {
            _webLoader = webLoader;
            VideoUrl = videoUrl;
        }

        public string VideoUrl { get; }

        public Task<Stream> GetVideoStream(CancellationToken stopToken) => _webLoader.Load(VideoUrl, stopToken);
    }
}
