// Stand-in for the Monosyne engine's sound clip (Monosyne.Audio.SoundResource), as the content manager loads it by name;
// there is no audio here, so a clip is its name and plays for no time.
namespace Monosyne.Audio
{
    public class SoundResource
    {
        public string Name { get; set; }
    }
}
