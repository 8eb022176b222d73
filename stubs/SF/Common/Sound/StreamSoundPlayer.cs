// Stand-in for the framework's streamed sound player (SF.Common.Sound): there is no audio output here, so a looped play
// lasts until stopped and a play that does not loop ends at the game's next frame, raising PlayFinished.
using System;
using Monosyne;

namespace SF.Common.Sound
{
    public class StreamSoundPlayer : IStreamSoundPlayer
    {
        private readonly Game _game;
        private bool _waitingForFrame;

        public StreamSoundPlayer(Game game, string url)
        {
            _game = game;
            Url = url;
        }

        public string Url { get; }

        public bool IsPlaying { get; private set; }

        public event Action PlayFinished = () => { };

        public void Play(bool loop)
        {
            IsPlaying = true;
            if (!loop && !_waitingForFrame && _game != null)
            {
                _waitingForFrame = true;
                _game.FramePulse.FramePulsate += OnFrame;
            }
        }

        public void Stop()
        {
            StopWaiting();
            IsPlaying = false;
        }

        public void Dispose()
        {
            Stop();
        }

        private void OnFrame(float frameTimeMs)
        {
            StopWaiting();
            IsPlaying = false;
            PlayFinished();
        }

        private void StopWaiting()
        {
            if (_waitingForFrame)
            {
                _game.FramePulse.FramePulsate -= OnFrame;
                _waitingForFrame = false;
            }
        }
    }
}
