// Stand-in for the reel engine's sound key (ReelsEngine.SoundKey): names a sound of a machine's sound model; here it
// holds the scene's sound node the model gives, and Play() is the action that plays it.
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace ReelsEngine
{
    public class SoundKey
    {
        public SoundKey(SoundPlayerNode sound)
        {
            Sound = sound;
        }

        public SoundPlayerNode Sound { get; }

        public static implicit operator SoundKey(SoundPlayerNode sound) => new SoundKey(sound);

        public AbstractIntervalAction Play() => BaseGame.ActionPlans.Sounds.Play(Sound);
    }
}
