/*
 * Builds an AnticipatorReelSoundModel from a sound scene. Reel-stop, spin, win and speed-up sounds
 * come from the base helpers. Anticipation sounds are looked up by name for every configured icon
 * and every slot column, giving a dictionary keyed by icon.
 */
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Utils;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.Sounds
{
    public class AnticipatorReelSoundModelComponent : ReelSoundModelComponent
    {
        /// <summary>
        /// A null array throws on Length. A repeated icon makes Dictionary.Add throw.
        /// </summary>
        public int[] AnticipatorIcons;

        protected override IReelSoundModel CreateSoundModel(ContainerNode soundScene, string spinSoundName,
            string reelStopSound)
        {
            var reelStopSounds = GetReelStopSounds(soundScene, GameEnvironment.ReelConfig.ReelCount, ReelSpinsStopSound);
            var startSpin = GetSoundByName(soundScene, spinSoundName);
            var winSound = GetWinSound(soundScene, GeneralWinSound);
            var anticipators = GetAnticipatorsSounds(soundScene);
            var speedUp = GetSpeedUpSound(soundScene);
            return new AnticipatorReelSoundModel(reelStopSounds, startSpin, winSound, anticipators, speedUp);
        }

        protected virtual System.Collections.Generic.Dictionary<int, SoundPlayerNode[]> GetAnticipatorsSounds(
            ContainerNode soundScene)
        {
            var result = new System.Collections.Generic.Dictionary<int, SoundPlayerNode[]>(AnticipatorIcons.Length);
            for (var i = 0; i < AnticipatorIcons.Length; i++)
            {
                // The array is sized by Params.SlotColumns, so the reel index later passed to
                // GetAnticipatorSound must be below that count.
                SoundPlayerNode[] anticipatorSounds = new SoundPlayerNode[Params.SlotColumns];
                for (var j = 0; j < Params.SlotColumns; j++)
                {
                    // The name combines icon and column; for example, icon 7 and column 2 give
                    // anticipation_sound_7_2.
                    anticipatorSounds[j] = GetSoundByName(soundScene, string.Format("anticipation_sound_{0}_{1}", AnticipatorIcons[i], j));
                }
                result.Add(AnticipatorIcons[i], anticipatorSounds);
            }
            return result;
        }
    }
}
