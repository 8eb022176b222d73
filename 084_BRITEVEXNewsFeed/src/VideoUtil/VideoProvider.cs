/*
 * Wraps an IWebLoader as an IVideoStreamProvider. The URL given to the constructor is fixed, and
 * each GetVideoStream call loads that URL, passing the caller's cancellation token on to the
 * loader.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Assets.Factory;
using BRITEVEX.VideoPlayer.Provider;
using SF.Common.Network;


namespace BRITEVEX.NewsFeed.VideoUtil
{
    public class VideoProvider : IVideoStreamProvider
    {
        private readonly string _videoUrl;
        private readonly IWebLoader _webLoader;

        public VideoProvider(string videoUrl, IWebLoader webLoader)
        {
            _videoUrl = videoUrl;
            _webLoader = webLoader;
        }

        /// <summary>
        /// Each call starts a fresh load, and no stream is kept here.
        /// </summary>
        public Task<Stream> GetVideoStream(CancellationToken stopToken)
        {
            return _webLoader.Load(VideoUrl, stopToken);
        }

        public string VideoUrl
        {
            get { return _videoUrl; }
        }
    }
}
