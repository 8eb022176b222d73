// Stand-in for the framework's video player factory command (BRITEVEX.VideoPlayer.Factory.CreateVideoPlayerCommand):
// makes a player for the video at the address (no video is decoded here: the player keeps its address and whether it
// plays). Nothing is made for an empty address or once the token has ended.
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Shared.VideoPlayer;
using SF.Common.UI;

namespace BRITEVEX.VideoPlayer.Factory
{
    public class CreateVideoPlayerCommand
    {
        public Task<CreateVideoPlayerResult> Execute(IViewContext viewContext, CancellationToken token, string url)
        {
            if (string.IsNullOrEmpty(url) || token.IsCancellationRequested)
                return Task.FromResult(new CreateVideoPlayerResult(null));
            return Task.FromResult(new CreateVideoPlayerResult(new StandInVideoPlayer(url)));
        }

        private class StandInVideoPlayer : IVideoPlayer
        {
            public StandInVideoPlayer(string url)
            {
                Url = url;
            }

            public string Url { get; }

            public bool IsPlaying { get; private set; }

            public void Play() => IsPlaying = true;

            public void Stop() => IsPlaying = false;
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

    public class VideoPlayerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CreateVideoPlayerCommand>().AsSelf();
            builder.RegisterType<Shared.InApp.Views.InAppVideoPopup>().AsSelf();
        }
    }
}
