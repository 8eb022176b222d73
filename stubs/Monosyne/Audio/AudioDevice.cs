// Stand-in for the Monosyne engine's audio output: the device's mastering voice, whose volume scales every sound.
namespace Monosyne.Audio
{
    public class AudioDevice
    {
        public AudioVoice MasteringVoice { get; } = new AudioVoice();
    }

    public class AudioVoice
    {
        public float Volume { get; set; } = 1f;
    }
}
