// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.PlaySoundAction is used here but not held by this program.
// Plays the sound when the action begins; done at once (the sound goes on playing).
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public class PlaySoundAction : AbstractIntervalAction
    {
        private readonly SoundPlayerNode _sound;

        public PlaySoundAction(SoundPlayerNode sound)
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
