// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.PlaySoundIntervalActionBuilder is used here but not held by this program.
// Plays a sound (looping or once) at its step of a reel's stop, going on at once or when the sound has played.
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public class PlaySoundIntervalActionBuilder : IIntervalActionBuilder
    {
        private readonly Monosyne.Scene.V3.SoundPlayerNode _sound;
        private readonly bool _looped;
        private readonly bool _waitForEnd;

        public PlaySoundIntervalActionBuilder(Monosyne.Scene.V3.SoundPlayerNode sound, bool looped, bool waitForEnd)
        {
            _sound = sound;
            _looped = looped;
            _waitForEnd = waitForEnd;
        }

        public AbstractIntervalAction BuildAnimation()
        {
            var play = _looped
                ? global::ReelsEngine.BaseGame.ActionPlans.Sounds.PlayLooping(_sound)
                : global::ReelsEngine.BaseGame.ActionPlans.Sounds.Play(_sound);
            if (!_waitForEnd || _sound == null)
                return play;
            return new SequenceInterval(play, new global::ReelsEngine.BaseGame.WaitForEventAction(h => _sound.Finished += h, h => _sound.Finished -= h));
        }
    }
}
