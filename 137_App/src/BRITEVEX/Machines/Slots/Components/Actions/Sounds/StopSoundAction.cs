// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.StopSoundAction is used here but not held by this program.
// Stops the sound when the action begins; done at once.
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public class StopSoundAction : AbstractIntervalAction
    {
        private readonly SoundPlayerNode _sound;

        public StopSoundAction(SoundPlayerNode sound)
        {
            _sound = sound;
        }

        public override void Begin()
        {
            base.Begin();
            _sound?.Stop();
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime) => true;
    }
}
