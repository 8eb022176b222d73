// Stand-in for the Monosyne engine's sound node: there is no audio output here, so a sound plays for its
// duration (none by default, so it ends as it starts) counted on the game's frame pulse; Finished is raised when
// it ends by itself.
using System;

namespace Monosyne.Scene.V3
{
    public class SoundPlayerNode : AbstractNode
    {
        private float _playedMs;
        private bool _subscribed;

        public SoundPlayerNode(Game game) : base(game)
        {
        }

        public float DurationInMilliseconds { get; set; }

        public bool IsPlaying { get; private set; }

        /// <summary>The node's sound settings (its volume).</summary>
        public SoundModel SoundModel { get; } = new SoundModel();

        public event Action Finished;

        private Monosyne.AudioPlayers.SoundPlayer _player;

        /// <summary>The node's audio player (made on first use).</summary>
        public Monosyne.AudioPlayers.SoundPlayer Player => _player ?? (_player = new Monosyne.AudioPlayers.SoundPlayer(this));

        /// <summary>Starts the sound; true when it plays on (false when it has nothing to play, and so ends at once).</summary>
        public bool Play()
        {
            IsPlaying = true;
            _playedMs = 0;
            if (DurationInMilliseconds <= 0 || Game == null)
            {
                Complete();
                return false;
            }
            if (!_subscribed)
            {
                Game.FramePulse.FramePulsate += OnFrame;
                _subscribed = true;
            }
            return true;
        }

        public void Stop()
        {
            Unsubscribe();
            IsPlaying = false;
        }

        protected override void OnDispose()
        {
            Stop();
            base.OnDispose();
        }

        private void OnFrame(float frameTimeMs)
        {
            _playedMs += frameTimeMs;
            if (_playedMs >= DurationInMilliseconds)
                Complete();
        }

        private void Complete()
        {
            Unsubscribe();
            IsPlaying = false;
            Finished?.Invoke();
        }

        private void Unsubscribe()
        {
            if (_subscribed)
                Game.FramePulse.FramePulsate -= OnFrame;
            _subscribed = false;
        }
    }
}
