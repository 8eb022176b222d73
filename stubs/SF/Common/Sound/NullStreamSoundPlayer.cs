// Stand-in for the framework's null streamed sound player (SF.Common.Sound.NullStreamSoundPlayer): holds a sound's URL
// before its real player is had; it plays nothing, so its play never ends by itself.
using System;

namespace SF.Common.Sound
{
    public class NullStreamSoundPlayer : IStreamSoundPlayer
    {
        public NullStreamSoundPlayer(string url)
        {
            Url = url;
        }

        public string Url { get; }

        public event Action PlayFinished = () => { };

        public void Play(bool loop)
        {
        }

        public void Stop()
        {
        }

        public void Dispose()
        {
        }
    }
}
