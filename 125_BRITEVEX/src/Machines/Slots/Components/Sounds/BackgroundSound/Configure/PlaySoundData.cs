/*
 * Holds the looping flag, the fade-in time in milliseconds and the restart flag that SpinAction
 * passes to SoundPlayer.Play for a Play action. With the restart flag false, a paused sound
 * resumes.
 */
namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure
{
    public class PlaySoundData
    {
        public readonly bool IsSoundLooping;
        public readonly int Duration;
        public readonly bool ShouldPlayForStart;

        public PlaySoundData(bool isSoundLooping, int duration, bool shouldPlayForStart)
        {
            IsSoundLooping = isSoundLooping;
            Duration = duration;
            ShouldPlayForStart = shouldPlayForStart;
        }
    }
}
