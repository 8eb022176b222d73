// Stand-in for the framework's video player factory command (BRITEVEX.VideoPlayer.Factory.CreateVideoPlayerCommand):
// makes a player for the video at the address (no video is decoded here: the player keeps its address, its node and whether
// it plays). Nothing is made for an empty address or once the token has ended.
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using System;
using BRITEVEX.VideoPlayer.View;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.VideoPlayer.Factory
{
    public class CreateVideoPlayerCommand
    {
        private readonly Game _game;

        public CreateVideoPlayerCommand(Game game)
        {
            _game = game;
        }

        public Task<CreateVideoPlayerResult> Execute(IViewContext viewContext, CancellationToken token, string url)
        {
            if (string.IsNullOrEmpty(url) || token.IsCancellationRequested)
                return Task.FromResult(new CreateVideoPlayerResult(null));
            return Task.FromResult(new CreateVideoPlayerResult(new StandInVideoPlayer(_game, url)));
        }

        private class StandInVideoPlayer : IVideoPlayer
        {
            public StandInVideoPlayer(Game game, string url)
            {
                Url = url;
                PlayerNode = new ContainerNode(game) { Id = "VideoPlayer" };
            }

            public string Url { get; }

            public event Action OnLastFrameReached = () => { };

            public event Action<Exception> OnExceptionOccured = e => { };

            public AbstractNode PlayerNode { get; }

            public Size VideoAreaSize => default(Size);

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

    public class CreateVideoPlayerResult
    {
        public CreateVideoPlayerResult(IVideoPlayer videoPlayer)
        {
            VideoPlayer = videoPlayer;
        }

        public bool IsSuccess => VideoPlayer != null;

        public IVideoPlayer VideoPlayer { get; }
    }
}
