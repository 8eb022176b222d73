// Stand-in for the framework's fading sound player (SF.Common.Sound.SoundPlayer): drives an engine audio player and fades
// its volume on the frame pulse it is given; with no player given it plays nothing.
using Monosyne;
using Monosyne.AudioPlayers;

namespace SF.Common.Sound
{
    public class SoundPlayer : ISoundPlayer
    {
        private readonly IFramePulse _framePulse;
        private AbstractPlayer _player;
        private float _fromVolume;
        private float _toVolume;
        private float _fadeTime;
        private float _fadedTime;
        private bool _stopWhenFaded;
        private bool _fading;

        public SoundPlayer(IFramePulse framePulse)
        {
            _framePulse = framePulse;
        }

        public void InitializePlayer(AbstractPlayer player)
        {
            _player = player;
        }

        public void Deinitialize()
        {
            EndFade();
            _player?.Stop();
            _player = null;
        }

        public void Play(int fadeInTime, bool loop)
        {
            if (_player == null) return;
            _player.Looping = loop;
            _player.Stop();
            _player.Volume = 0;
            _player.Play();
            FadeTo(1, fadeInTime, false);
        }

        public void Resume(int fadeInTime)
        {
            if (_player == null) return;
            if (_player.State == PlayerState.Paused) _player.Resume();
            else if (_player.State != PlayerState.Playing) _player.Play();
            FadeTo(1, fadeInTime, false);
        }

        public void Stop(int fadeOutTime = 0)
        {
            if (_player == null) return;
            FadeTo(0, fadeOutTime, true);
        }

        public void ChangeVolume(float volume, int fadeTime)
        {
            if (_player == null) return;
            FadeTo(volume, fadeTime, false);
        }

        private void FadeTo(float volume, int fadeTime, bool stopWhenFaded)
        {
            _fromVolume = _player.Volume;
            _toVolume = volume;
            _fadeTime = fadeTime;
            _fadedTime = 0;
            _stopWhenFaded = stopWhenFaded;
            if (fadeTime <= 0 || _framePulse == null)
            {
                Finish();
                return;
            }
            if (!_fading)
            {
                _framePulse.FramePulsate += OnFrame;
                _fading = true;
            }
        }

        private void OnFrame(float frameTimeMs)
        {
            if (_player == null)
            {
                EndFade();
                return;
            }
            _fadedTime += frameTimeMs;
            if (_fadedTime >= _fadeTime)
            {
                Finish();
                return;
            }
            _player.Volume = _fromVolume + (_toVolume - _fromVolume) * (_fadedTime / _fadeTime);
        }

        private void Finish()
        {
            EndFade();
            _player.Volume = _toVolume;
            if (_stopWhenFaded) _player.Stop();
        }

        private void EndFade()
        {
            if (_fading) _framePulse.FramePulsate -= OnFrame;
            _fading = false;
        }
    }
}
