/*
 * Creates this slot's sound model. It gathers reel stop, spin start, anticipator and speed-up
 * sounds from the sound scene, plus a numbered list of win sounds. It then wraps them all in a
 * XinFuReelSoundModel tied to the scene's Game.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;

namespace BRITEVEX.Machines.Slots.Games.Game357.Slot
{
    public class XinFuReelSoundModelComponent : MultiEngineReelSoundModelComponent
    {
        public XinFuReelSoundModelComponent(MultiEngineReelConfigComponent configComponent) : base(configComponent)
        {
        }

        protected override IReelSoundModel CreateSoundModel(ContainerNode soundScene, string spinSoundName, string reelStopSound)
        {
            // The number of reel stop sounds is the largest ReelCount among all engine reel
            // configs, so the engine with the most reels is covered.
            var enginesCount = ConfigComponent.ReelConfigs.Max(c => c.ReelCount);
            var reelStopSounds = GetReelStopSounds(soundScene, enginesCount, ReelSpinsStopSound);
            var startSpin = GetSoundByName(soundScene, spinSoundName);
            var winSounds = GetWinSounds(soundScene, "general_win_{0}");
            var anticipators = GetAnticipatorSounds(soundScene);
            var speedUp = GetSpeedUpSound(soundScene);
            var sounds = reelStopSounds.Select(i => i).ToArray();
            var winSoundsNew = winSounds.Select(i => i).ToList();
            return new XinFuReelSoundModel(sounds, startSpin, winSoundsNew, anticipators, speedUp, soundScene.Game);
        }

        protected virtual List<SoundPlayerNode> GetWinSounds(ContainerNode soundScene, string generalWinPattern)
        {
            var result = new List<SoundPlayerNode>();
            SoundPlayerNode sound;
            var i = 0;
            // Looks up general_win_0, general_win_1 and so on, and stops at the first index that
            // GetSoundByName returns null for, so a gap in the numbering ends the list.
            while ((sound = GetSoundByName(soundScene, string.Format(generalWinPattern, i++))) != null)
            {
                result.Add(sound);
            }
            return result;
        }
    }
}
