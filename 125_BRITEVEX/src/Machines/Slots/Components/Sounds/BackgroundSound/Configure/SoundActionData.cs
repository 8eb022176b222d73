/*
 * Groups the values of one table entry. Duration is the fade time in milliseconds for Pause and
 * Stop, and the two nested objects serve Play and ChangeVolume.
 */
namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure
{
    public class SoundActionData
    {
        public int Duration;
        public PlaySoundData PlaySoundData;
        public ChangeVolumeData ChangeVolumeData;

        public SoundActionData(int duration, PlaySoundData playSoundData, ChangeVolumeData changeVolumeData)
        {
            Duration = duration;
            PlaySoundData = playSoundData;
            ChangeVolumeData = changeVolumeData;
        }
    }
}
