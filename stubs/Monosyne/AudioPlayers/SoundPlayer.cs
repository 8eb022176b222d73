// Stand-in for the Monosyne engine's audio player of a sound node (Monosyne.AudioPlayers): its state, play/stop/pause/
// resume on the node, and PlayingFinished when the node's sound ends by itself.
using System;
using Monosyne.Scene.V3;

namespace Monosyne.AudioPlayers
{
    public class SoundPlayer
    {
        private readonly SoundPlayerNode _node;
        private bool _paused;

        public SoundPlayer(SoundPlayerNode node)
        {
            _node = node;
            _node.Finished += () => PlayingFinished?.Invoke();
        }

        public event Action PlayingFinished;

        public PlayerState State => _paused ? PlayerState.Paused : _node.IsPlaying ? PlayerState.Playing : PlayerState.Stopped;

        public void Play()
        {
            _paused = false;
            _node.Play();
        }

        public void Stop()
        {
            _paused = false;
            _node.Stop();
        }

        public void Pause()
        {
            if (!_node.IsPlaying)
                return;
            _node.Stop();
            _paused = true;
        }

        public void Resume()
        {
            if (_paused)
                Play();
        }
    }
}
