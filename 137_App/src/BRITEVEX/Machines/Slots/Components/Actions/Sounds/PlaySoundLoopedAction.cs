// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.PlaySoundLoopedAction is used here but not held by this program.
// Starts the (looping) sound when the action begins and goes on at once, the sound playing on until it is stopped.
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public class PlaySoundLoopedAction : AbstractIntervalAction
    {
        private readonly SoundPlayerNode _sound;

        public PlaySoundLoopedAction(SoundPlayerNode sound)
        {
            _sound = sound;
        }

        public override void Begin()
        {
            base.Begin();
            _sound?.Play();
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime) => true;
    }
}
