// Stand-in for the framework's video player view (BRITEVEX.VideoPlayer.View.IVideoPlayer): a video shown in a node of
// its own, played, paused, rewound and muted; it tells when the last frame is reached.
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.VideoPlayer.View
{
    public interface IVideoPlayer : IDisposable
    {
        event Action OnLastFrameReached;

        event Action<Exception> OnExceptionOccured;

        /// <summary>The node that shows the video.</summary>
        AbstractNode PlayerNode { get; }

        Size VideoAreaSize { get; }

        /// <summary>0 (muted) to 1.</summary>
        float Volume { get; set; }

        bool IsPlaying { get; }

        void Play();

        void Pause();

        /// <summary>Back to the first frame.</summary>
        Task Reset();
    }
}
