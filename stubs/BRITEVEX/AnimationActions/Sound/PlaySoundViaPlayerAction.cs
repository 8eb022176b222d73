// Stand-in for the animation actions' sound step (BRITEVEX.AnimationActions.Sound): plays the node's sound when it
// begins; with waitForSoundEnd it is done when the sound has finished, otherwise at once. Ended early, it stops a
// sound it waits for.
using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationActions.Sound
{
    public class PlaySoundViaPlayerAction : AbstractIntervalAction
    {
        private readonly Func<SoundPlayerNode> _soundProvider;
        private readonly bool _waitForSoundEnd;
        private SoundPlayerNode _sound;

        public PlaySoundViaPlayerAction(Func<SoundPlayerNode> soundProvider, bool stopOnEnd = false, bool waitForSoundEnd = false)
        {
            _soundProvider = soundProvider;
            StopOnEnd = stopOnEnd;
            _waitForSoundEnd = waitForSoundEnd;
        }

        /// <summary>Whether ending the action stops the sound even when it does not wait for it.</summary>
        public bool StopOnEnd { get; }

        public override void Begin()
        {
            base.Begin();
            _sound = _soundProvider();
            _sound?.Play();
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime) =>
            !_waitForSoundEnd || _sound == null || !_sound.IsPlaying;

        public override void End()
        {
            if (_sound != null && _sound.IsPlaying && (StopOnEnd || (_waitForSoundEnd && !IsDone)))
                _sound.Stop();
            base.End();
        }
    }
}
