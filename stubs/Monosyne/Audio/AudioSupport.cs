// Stand-in for the Monosyne engine's sound output of a game (Monosyne.Audio.AudioSupport): the audio device sounds play
// on; there is no audio output here.
namespace Monosyne.Audio
{
    public class AudioSupport
    {
        public AudioSupport(AudioDevice device)
        {
            Device = device;
        }

        public AudioDevice Device { get; }
    }
}
