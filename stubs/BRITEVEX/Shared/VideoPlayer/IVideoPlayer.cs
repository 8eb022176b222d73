// Stand-in for the framework's video player (BRITEVEX.Shared.VideoPlayer.IVideoPlayer): plays the video at its address.
namespace BRITEVEX.Shared.VideoPlayer
{
    public interface IVideoPlayer
    {
        string Url { get; }

        bool IsPlaying { get; }

        void Play();

        void Stop();
    }
}
