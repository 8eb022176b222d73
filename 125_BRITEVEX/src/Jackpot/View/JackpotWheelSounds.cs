/*
 * Holds three sound callbacks and a float duration for the end sound, all set once in the
 * constructor and read-only afterwards.
 */
using System;

namespace BRITEVEX.Jackpot.View
{
    internal class JackpotWheelSounds
    {
        public readonly Action StartSound;
        public readonly Action StopSound;
        public readonly Action EndSound;
        public readonly float EndSoundDuration;

        public JackpotWheelSounds(Action startSound, Action stopSound, Action endSound, float endSoundDuration)
        {
            StartSound = startSound;
            StopSound = stopSound;
            EndSound = endSound;
            EndSoundDuration = endSoundDuration;
        }
    }
}
