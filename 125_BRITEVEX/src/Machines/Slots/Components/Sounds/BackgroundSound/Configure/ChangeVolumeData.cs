/*
 * Holds a target volume and the fade time in milliseconds that StopAction passes to ChangeVolume.
 */
namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure
{
    public class ChangeVolumeData
    {
        public readonly int Duration;
        public readonly float Value;

        public ChangeVolumeData(int duration, float value)
        {
            Duration = duration;
            Value = value;
        }
    }
}
