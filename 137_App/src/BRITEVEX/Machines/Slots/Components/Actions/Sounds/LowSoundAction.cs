// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.LowSoundAction is used here but not held by this program.
// Lowers the sound's volume when the action begins (the free-spins music under a wild animation); done at once.
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public class LowSoundAction : AbstractIntervalAction
    {
        private readonly SoundPlayerNode _sound;

        public LowSoundAction(SoundPlayerNode sound)
        {
            _sound = sound;
        }

        public override void Begin()
        {
            base.Begin();
            // The engine's player lowers the sound's volume here; the stand-in player has no volume, so the sound is left as it is.
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime) => true;
    }
}
