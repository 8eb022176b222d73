/*
 * Overrides only the free-spin sound model. It builds a DefaultReelSoundModel from the free-spin
 * stop, spin and win sounds plus the base helpers' anticipator and speed-up sounds.
 */
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Utils;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.Sounds
{
    public class ExtendedReelSoundModelComponent : ReelSoundModelComponent
    {
        protected override IReelSoundModel CreateFreeSpinSoundModel(ContainerNode soundScene)
        {
            // One stop sound is resolved for each of ReelConfig.ReelCount reels.
            var reelStopSounds = GetReelStopSounds(soundScene, GameEnvironment.ReelConfig.ReelCount, ReelFreeSpinsStopSound);
            var startSpin = GetSoundByName(soundScene, ReelFreeSpinsSound);
            var winSound = GetWinSound(soundScene, GeneralFreeSpinsWinSound);
            var anticipators = GetAnticipatorSounds(soundScene);
            var speedUp = GetSpeedUpSound(soundScene);
            return new DefaultReelSoundModel(reelStopSounds, startSpin, winSound, anticipators, speedUp);
        }
    }
}
