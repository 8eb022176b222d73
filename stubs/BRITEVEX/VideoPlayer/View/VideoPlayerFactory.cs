// Stand-in for the framework's video player factory (BRITEVEX.VideoPlayer.View.VideoPlayerFactory): reads the video
// (the regular stream, else the adaptive url through the web loader) and makes a player showing it in a node the size
// asked for (no video is decoded: the player keeps the video's bytes, whether it plays, its volume). A video that cannot
// be read makes no player.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;

namespace BRITEVEX.VideoPlayer.View
{
    public class VideoPlayerFactory : IVideoPlayerFactory
    {
        private readonly IWebLoader _webLoader;
        private readonly Game _game;

        public VideoPlayerFactory(IWebLoader webLoader, Game game)
        {
            _webLoader = webLoader;
            _game = game;
        }

        public async Task<VideoPlayerFactoryResult> CreateAsync(VideoPlayerFactoryParameters parameters, CancellationToken token)
        {
            try
            {
                var stream = parameters.RegularVideoStreamProvider != null
                    ? await parameters.RegularVideoStreamProvider.GetVideoStream(token).ConfigureAwait(false)
                    : await _webLoader.Load(parameters.AdaptiveVideoUrl, token).ConfigureAwait(false);
                if (stream == null)
                    return new VideoPlayerFactoryResult(null);
                var video = new MemoryStream();
                using (stream)
                    await stream.CopyToAsync(video, token).ConfigureAwait(false);
                return new VideoPlayerFactoryResult(new Player(_game, video.ToArray(), parameters.VideoTextureLimits));
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                return new VideoPlayerFactoryResult(null);
            }
        }

        private class Player : IVideoPlayer
        {
            public Player(Game game, byte[] video, Size size)
            {
                Video = video;
                VideoAreaSize = size;
                PlayerNode = new ContainerNode(game) { Id = "VideoPlayer" };
            }

            public byte[] Video { get; }

            public event Action OnLastFrameReached = () => { };

            public event Action<Exception> OnExceptionOccured = e => { };

            public AbstractNode PlayerNode { get; }

            public Size VideoAreaSize { get; }

            public float Volume { get; set; } = 1;

            public bool IsPlaying { get; private set; }

            public void Play() => IsPlaying = true;

            public void Pause() => IsPlaying = false;

            public Task Reset() => Task.CompletedTask;

            public void Dispose()
            {
                IsPlaying = false;
                PlayerNode.Parent?.RemoveChild(PlayerNode);
            }
        }
    }

    public class VideoPlayerViewModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<VideoPlayerFactory>().As<IVideoPlayerFactory>();
        }
    }
}
