// Stand-in for the Monosyne engine's sound player (Monosyne.AudioPlayers.SoundPlayer): plays its clip on the game's
// audio output, from the game thread; there is no audio output here, so a play ends as it starts.
using Monosyne.Audio;
using Monosyne.Threading;

namespace Monosyne.AudioPlayers
{
    public class SoundPlayer : System.IDisposable
    {
        public SoundPlayer(AudioSupport audioSupport, IThreadEnvironment threadEnvironment)
        {
        }

        public SoundResource SoundResource { get; set; }

        public void Play()
        {
        }

        public void Dispose()
        {
        }
    }
}
