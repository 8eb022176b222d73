/*
 * Builds reel sound models whose spin sounds come from a numbered series of scene containers, for
 * regular spins and, unless configuration turns it off, for free spins. Both factory overrides go
 * through CreateAltSoundModel, which collects stop, spin, win, anticipator and speed-up sound
 * nodes from the sound scene and hands them to an AlternatingReelSoundModel. GetSoundListByName
 * expands a name pattern with a {0} placeholder by probing indexes from zero upward. The _altSound
 * flag is read only when the free-spin model is created, so InitData affects only models created
 * after it runs.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    public class AlternatingReelSoundModelComponent : ReelSoundModelComponent, IFeatureCore
    {
        /// <summary>
        /// Defaults to true, so free spins use the alternating model unless InitData sets
        /// "AltSound" to false, which switches them to the base-class model built from
        /// ReelFreeSpinsSound.
        /// </summary>
        private bool _altSound = true;

        protected override IReelSoundModel CreateRegularSpinSoundModel(ContainerNode soundScene)
        {
            return CreateAltSoundModel(soundScene, "reels_spin_{0}", ReelSpinsStopSound);
        }

        protected override IReelSoundModel CreateFreeSpinSoundModel(ContainerNode soundScene)
        {
            if (_altSound)
            {
                return CreateAltSoundModel(soundScene, "reels_free_spin_{0}", ReelSpinsStopSound);
            }
            return CreateSoundModel(GameEnvironment.Sounds, ReelFreeSpinsSound);
        }

        /// <summary>
        /// Stop sounds are fetched once per reel using the configured reel count, while the spin
        /// sounds form an array built from the name pattern. customSounds defaults to null and is
        /// passed through to the model unchanged.
        /// </summary>
        protected virtual IReelSoundModel CreateAltSoundModel(ContainerNode soundScene,
            string spinSoundName, string stopSoundName = "spin_stop", Dictionary<string, SoundPlayerNode> customSounds = null)
        {
            var reelSoundPlayerNodes = GetReelStopSounds(soundScene, GameEnvironment.ReelConfig.ReelCount, stopSoundName);

            var spinSoundNodes = GetSoundListByName(soundScene, spinSoundName).ToArray();

            var borderSoundNode = GetWinSound(soundScene, GeneralWinSound);

            var anticipatorSoundNodes = GetAnticipatorSounds(soundScene);

            var onAccelerateSoundNode = GetSpeedUpSound(soundScene);

            var soundModel = new AlternatingReelSoundModel(reelSoundPlayerNodes, spinSoundNodes, borderSoundNode,
                anticipatorSoundNodes, onAccelerateSoundNode, customSounds);
            return soundModel;
        }

        /// <summary>
        /// An empty name yields an empty list, and a name without {0} yields a one-element list
        /// from GetSoundByName. With "reels_spin_{0}" and containers reels_spin_0 to reels_spin_2,
        /// it reads indexes 0, 1 and 2 and stops when reels_spin_3 is not found.
        /// </summary>
        protected virtual List<SoundPlayerNode> GetSoundListByName(ContainerNode soundScene, string name)
        {
            var sounds = new List<SoundPlayerNode>();
            if (name == string.Empty)
            {
                return sounds;
            }

            if (!name.Contains("{0}"))
            {
                return new List<SoundPlayerNode>
                {
                    GetSoundByName(soundScene, name)
                };
            }

            var index = 0;
            do
            {
                var soundCointainerName = string.Format(name, index);
                var soundContainer = soundScene.FindById<ContainerNode>(soundCointainerName);
                SoundPlayerNode sound = null;
                // The container's first child is preferred when it is a sound player; otherwise
                // the first sound player found by FindByType is used.
                if (soundContainer != null && soundContainer.Children[0] is SoundPlayerNode)
                {
                    sound = soundContainer.Children[0] as SoundPlayerNode;
                }

                if (sound == null && soundContainer != null)
                {
                    var soundList = soundContainer.FindByType<SoundPlayerNode>();
                    if (soundList.Count > 0)
                    {
                        sound = soundList[0];
                    }
                }

                // Containers holding no sound player are skipped, so the list can be shorter than
                // the number of indexes probed.
                if (sound != null)
                {
                    sounds.Add(sound);
                }

                index++;
            } while (soundScene.FindAllById<ContainerNode>(string.Format(name, index)).Count > 0);
            return sounds;
        }

        /// <summary>
        /// Only the "AltSound" key is read; Convert.ToBoolean accepts a bool or a string such as
        /// "false", and a missing key leaves the current value.
        /// </summary>
        public void InitData(Dictionary<string, object> data)
        {
            if (data.ContainsKey("AltSound"))
            {
                _altSound = Convert.ToBoolean(data["AltSound"]);
            }
        }
    }
}
