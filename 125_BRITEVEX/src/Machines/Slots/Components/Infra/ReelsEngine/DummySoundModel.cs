/*
 * Implements the reel sound model with no sounds: every method returns null, so the stop,
 * start-spin, win, anticipator and acceleration lookups all yield nothing.
 */
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine
{
    public class DummySoundModel : IReelSoundModel
    {
        /// <summary>
        /// Returns null, not an empty array, so a caller that iterates the result must check for
        /// null.
        /// </summary>
        public SoundPlayerNode[] GetStopReelSounds()
        {
            return null;
        }

        public SoundPlayerNode GetStopReelSound(int reel)
        {
            return null;
        }

        public SoundPlayerNode GetStartSpinSound()
        {
            return null;
        }

        public SoundPlayerNode GetWinSound()
        {
            return null;
        }

        public SoundPlayerNode GetAnticipatorSound(int reel, int anticipator)
        {
            return null;
        }

        public SoundPlayerNode GetReelAccelerationSound()
        {
            return null;
        }
    }
}
