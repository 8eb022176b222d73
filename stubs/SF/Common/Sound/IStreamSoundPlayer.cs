// Stand-in for the framework's streamed sound player (SF.Common.Sound): a sound streamed from a URL, played once or
// looped; PlayFinished is raised when a play that does not loop ends by itself.
using System;

namespace SF.Common.Sound
{
    public interface IStreamSoundPlayer : IDisposable
    {
        event Action PlayFinished;

        void Play(bool loop);

        void Stop();
    }
}
