/*
 * Builds the two reel sound models, one for regular spins and one for free spins, and stores them
 * on GameEnvironment during initialization. Each model takes per-reel stop sounds, a spin start
 * sound, the general win sound, one anticipation sound per column and a speed-up sound from the
 * sound scene, finding each by node id. InitData can replace the start and free-spin stop names,
 * but this only affects the models if it runs before OnInitialize. After start, a pause handler
 * stops the regular start-spin sound while its scene node is in its pause state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    public class ReelSoundModelComponent : SlotComponentBase, IFeatureCore
    {
        protected const string GeneralWinSound = "general_win";
        protected const string ReelFreeSpinsSound = "reels_free_spin";
        protected const string GeneralFreeSpinsWinSound = "general_win_fs";
        protected const string AnticipationSoundTemplate = "anticipation_sound_0_{0}";
        protected const string AnticipationSpeedUpSound = "anticipation_speed_up";

        protected string DefaultFreeSpinsSoundName = string.Empty;
        protected string ReelSpinsSound = "reels_spin";
        protected const string ReelFreeSpinsStopSound = "free_spins_stop";
        /// <summary>
        /// Stop sound name for the free-spin model. It starts with the same value as
        /// ReelSpinsStopSound, so both models clone the same node unless InitData sets another
        /// name.
        /// </summary>
        private string _freeSpinsStopSound = "spin_stop";
        protected const string ReelSpinsStopSound = "spin_stop";

        /// <summary>
        /// Node found under the ReelSpinsSound id in OnStart. Its state machine decides whether a
        /// game pause stops the start-spin sound.
        /// </summary>
        private ControlNode _reelBgObject;

        protected override void OnInitialize()
        {
            // Both models are built from the same sound scene, so each call adds its own set of
            // cloned stop sounds to that scene.
            GameEnvironment.RegularSpinSoundModel = CreateRegularSpinSoundModel(GameEnvironment.Sounds);
            GameEnvironment.FreeSpinSoundModel = CreateFreeSpinSoundModel(GameEnvironment.Sounds);
        }

        protected virtual IReelSoundModel CreateSoundModel(ContainerNode soundScene, string spinSoundName)
        {
            return CreateSoundModel(soundScene, spinSoundName, ReelSpinsStopSound);
        }

        /// <summary>
        /// The win, anticipation and speed-up sounds are the same for either spin mode. Only the
        /// start and stop names differ between the two callers.
        /// </summary>
        protected virtual IReelSoundModel CreateSoundModel(ContainerNode soundScene, string spinSoundName, string reelSpinsStopSound)
        {
            var reelStopSounds = GetReelStopSounds(soundScene, GameEnvironment.ReelConfig.ReelCount, reelSpinsStopSound);
            var startSound = GetSoundByName(soundScene, spinSoundName);
            var winSound = GetWinSound(soundScene, GeneralWinSound);
            var anticipatorSounds = GetAnticipatorSounds(soundScene);
            var speedUpSound = GetSpeedUpSound(soundScene);

            return new DefaultReelSoundModel(reelStopSounds, startSound, winSound, anticipatorSounds, speedUpSound);
        }

        protected virtual IReelSoundModel CreateRegularSpinSoundModel(ContainerNode soundScene)
        {
            return CreateSoundModel(soundScene, ReelSpinsSound);
        }

        protected virtual IReelSoundModel CreateFreeSpinSoundModel(ContainerNode soundScene)
        {
            return CreateSoundModel(soundScene, DefaultFreeSpinsSoundName, _freeSpinsStopSound);
        }

        /// <summary>
        /// Returns one stop sound per reel: the node found by name plus reelsCount - 1 clones, each
        /// added to the sound scene. For 5 reels that is the found node and 4 clones, 5 entries in
        /// all. For 0 or 1 reels it is only the found node, and a missing name gives an empty
        /// array.
        /// </summary>
        protected virtual SoundPlayerNode[] GetReelStopSounds(ContainerNode soundScene, int reelsCount, string soundName = ReelSpinsStopSound)
        {
            var reelStopSound = GetSoundByName(soundScene, soundName);
            if (reelStopSound == null)
            {
                return new SoundPlayerNode[0];
            }

            var reelStopSounds = new List<SoundPlayerNode> { reelStopSound };
            for (var i = 0; i < reelsCount - 1; i++)
            {
                var snd = CloneSoundObject(reelStopSound);
                soundScene.AddChild(snd);
                reelStopSounds.Add(snd);
            }

            return reelStopSounds.ToArray();
        }

        /// <summary>
        /// Copies sound name, volume and world parameters into a new node of the same kind, testing
        /// StreamingNode first and SoundNode second. Any other SoundPlayerNode type gives null.
        /// </summary>
        protected static SoundPlayerNode CloneSoundObject(SoundPlayerNode o)
        {
            var streaming = o as StreamingNode;
            if (streaming != null)
            {
                var clone = new StreamingNode(streaming.Game, streaming.ContentManager)
                {
                    SoundName = streaming.SoundName
                };
                clone.SoundModel.Volume = streaming.SoundModel.Volume;
                clone.SoundModel.CalculateWorldParams(streaming.SoundModel);
                return clone;
            }

            var sound = o as SoundNode;
            if (sound != null)
            {
                var clone = new SoundNode(sound.Game, sound.ContentManager)
                {
                    SoundName = sound.SoundName
                };
                clone.SoundModel.Volume = sound.SoundModel.Volume;
                clone.SoundModel.CalculateWorldParams(sound.SoundModel);
                return clone;
            }

            return null;
        }

        protected virtual SoundPlayerNode GetWinSound(ContainerNode soundScene, string soundName = GeneralWinSound)
        {
            return GetSoundByName(soundScene, soundName);
        }

        /// <summary>
        /// One anticipation sound per slot column, named from the template with the column index,
        /// so column 2 looks up anticipation_sound_0_2. Columns whose node is missing keep null.
        /// </summary>
        protected virtual SoundPlayerNode[] GetAnticipatorSounds(ContainerNode soundScene)
        {
            var anticipatorSounds = new SoundPlayerNode[Params.SlotColumns];

            for (var i = 0; i < Params.SlotColumns; i++)
            {
                anticipatorSounds[i] = GetSoundByName(soundScene, string.Format(AnticipationSoundTemplate, i));
            }

            return anticipatorSounds;
        }

        protected SoundPlayerNode[] GetSounds(ContainerNode soundScene, string soundIdFormat, int count)
        {
            var soundNodes = new SoundPlayerNode[count];

            for (var i = 0; i < soundNodes.Length; i++)
            {
                soundNodes[i] = GetSoundByName(soundScene, string.Format(soundIdFormat, i));
            }

            return soundNodes;
        }

        protected virtual SoundPlayerNode GetSpeedUpSound(ContainerNode soundScene)
        {
            return GetSoundByName(soundScene, AnticipationSpeedUpSound);
        }

        /// <summary>
        /// Gives null when no node has the id. Otherwise it prefers the first SoundPlayerNode that
        /// FindByType returns within the container. It falls back to the container's first child,
        /// cast to SoundPlayerNode, only when that search finds nothing.
        /// </summary>
        protected SoundPlayerNode GetSoundByName(ContainerNode soundScene, string name)
        {
            var soundContainer = soundScene.FindById(name);
            var soundPlayerNode = soundContainer != null && soundContainer.Children.Count > 0 ? soundContainer.Children[0] as SoundPlayerNode : null;
            if (soundContainer != null)
            {
                var soundNodes = soundContainer.FindByType<SoundPlayerNode>();
                if (soundNodes.Count > 0)
                {
                    soundPlayerNode = soundNodes[0];
                }
            }

            return soundPlayerNode;
        }

        protected override void OnStart()
        {
            _reelBgObject = (ControlNode)GameEnvironment.Sounds.FindById(ReelSpinsSound);

            // The handler is removed again in OnStop, so start and stop must be paired.
            GameEnvironment.RootScene.Game.Paused += GameOnPaused;
        }

        protected override void OnStop()
        {
            GameEnvironment.RootScene.Game.Paused -= GameOnPaused;
        }

        private void GameOnPaused()
        {
            // Acts only when the spin node exists, has a state machine, and its first active state
            // has the id pause.
            if (_reelBgObject != null && _reelBgObject.StateMachine != null && _reelBgObject.StateMachine.GetActiveStates()[0].Id == "pause")
            {
                var startSound = GameEnvironment.RegularSpinSoundModel.GetStartSpinSound();
                if (startSound != null)
                {
                    startSound.Stop();
                }
            }
        }

        /// <summary>
        /// Ignored when data is null or holds at most one entry. Otherwise all three keys are read,
        /// and the free-spin stop name comes from the key ReelFreeSpinsStopSound.
        /// </summary>
        public void InitData(Dictionary<string, object> data)
        {
            if (data == null || data.Count <= 1)
                return;

            ReelSpinsSound = data["ReelSpinsSound"].ToString();
            DefaultFreeSpinsSoundName = data["DefaultFreeSpinsSoundName"].ToString();
            _freeSpinsStopSound = data["ReelFreeSpinsStopSound"].ToString();
        }
    }
}
