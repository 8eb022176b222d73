// Stand-in for the Monosyne engine's sound player (Monosyne.AudioPlayers.SoundPlayer): plays its clip on the game's
// audio output, from the game thread; there is no audio output here, so a play ends as it starts. The player of a sound
// node (SoundPlayerNode.Player) plays, stops, pauses and resumes the node, tells its state and raises PlayingFinished
// when the node's sound ends by itself.
using System;
using Monosyne.Audio;
using Monosyne.Scene.V3;
using Monosyne.Threading;

namespace Monosyne.AudioPlayers
{
    public class SoundPlayer : AbstractPlayer, IDisposable
    {
        private readonly SoundPlayerNode _node;
        private bool _paused;

        public SoundPlayer(AudioSupport audioSupport, IThreadEnvironment threadEnvironment)
        {
        }

        public SoundPlayer(SoundPlayerNode node)
        {
            _node = node;
            _node.Finished += () => PlayingFinished?.Invoke();
        }

        public SoundResource SoundResource { get; set; }

        public event Action PlayingFinished;

        public override PlayerState State => _paused ? PlayerState.Paused : _node != null && _node.IsPlaying ? PlayerState.Playing : PlayerState.Stopped;

        public override void Play()
        {
            _paused = false;
            _node?.Play();
        }

        public override void Stop()
        {
            _paused = false;
            _node?.Stop();
        }

        public override void Pause()
        {
            if (_node == null || !_node.IsPlaying)
                return;
            _node.Stop();
            _paused = true;
        }

        public override void Resume()
        {
            if (_paused)
                Play();
        }

        public void Dispose()
        {
        }
    }
}
