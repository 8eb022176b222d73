/*
 * Scene-backed holder for four character sound nodes: male movement, female movement, sitting down
 * at a machine, and getting up from it. Each public method posts a "play" or "off" event to one
 * node's state machine through a one-line helper. The nodes are resolved by id in
 * InitializeComponents, and explicit disposal raises Disposing before the base cleanup.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SocialLift.Character.View.Sounds
{
    [SceneResource("SocialLiftModule/FloorFeature/Characters/Sound/sceneSoundCharacters.object",
                   ScreenConstructor.Custom, SceneVersion.V140)]
    public class CharacterSounds : PopupV3<Unit>, ICharacterSounds
    {
        /// <summary>
        /// Filled by InitializeComponents from scene ids; each node must define "play" and "off"
        /// states for the methods below to have an effect.
        /// </summary>
        public ControlNode _soundMovingMale;
        public ControlNode _soundMovingFemale;
        public ControlNode _soundSittingCharacters;
        public ControlNode _soundStandingCharacters;

        /// <summary>
        /// Starts with an empty handler, so it can be invoked even when nobody subscribed.
        /// </summary>
        public event Action Disposing = () => { };

        public CharacterSounds(ContainerNode rootNode, IHierarchicContentManager contentManager) :
            base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// Movement sounds come in male and female pairs, each with a play method and a matching
        /// off method.
        /// </summary>
        public void PlayMovingMaleSound()
        {
            SoundMovingMale_Play();
        }

        public void OffMovingSoundMaleCharacter()
        {
            SoundMovingMale_Off();
        }

        public void PlayMovingFemaleSound()
        {
            SoundMovingFemale_Play();
        }

        public void OffMovingSoundFemaleCharacter()
        {
            SoundMovingFemale_Off();
        }

        /// <summary>
        /// Sitting down at a machine drives the SoundSittingCharacters node.
        /// </summary>
        public void PlaySittingToMachineSound()
        {
            SoundSittingCharacters_Play();
        }

        public void StopSittingToMachineSound()
        {
            SoundSittingCharacters_Off();
        }

        /// <summary>
        /// Getting out of a machine drives the SoundStandingCharacters node, which is a different
        /// node from the sitting one.
        /// </summary>
        public void PlayGetOutOfMachineSound()
        {
            SoundStandingCharacters_Play();
        }

        public void StopGetOutOfMachineSound()
        {
            SoundStandingCharacters_Off();
        }

        /// <summary>
        /// Disposing is raised only on explicit disposal, before the base cleanup, so subscribers
        /// can still reach the scene.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing.Invoke();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each helper posts one fixed event name, which must match the scene's state machine; the
        /// public wrappers above only forward to these.
        /// </summary>
        public void SoundMovingMale_Off()
        {
            _soundMovingMale.PostStateMachineEvent("off");
        }

        public void SoundMovingMale_Play()
        {
            _soundMovingMale.PostStateMachineEvent("play");
        }

        public void SoundMovingFemale_Off()
        {
            _soundMovingFemale.PostStateMachineEvent("off");
        }

        public void SoundMovingFemale_Play()
        {
            _soundMovingFemale.PostStateMachineEvent("play");
        }

        public void SoundSittingCharacters_Off()
        {
            _soundSittingCharacters.PostStateMachineEvent("off");
        }

        public void SoundSittingCharacters_Play()
        {
            _soundSittingCharacters.PostStateMachineEvent("play");
        }

        public void SoundStandingCharacters_Off()
        {
            _soundStandingCharacters.PostStateMachineEvent("off");
        }

        public void SoundStandingCharacters_Play()
        {
            _soundStandingCharacters.PostStateMachineEvent("play");
        }

        /// <summary>
        /// Lookups use the scene's ids, including their capital first letters. The base call runs
        /// after all four fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _soundMovingMale = _sceneObject.FindById<ControlNode>("SoundMovingMale");
            _soundMovingFemale = _sceneObject.FindById<ControlNode>("SoundMovingFemale");
            _soundSittingCharacters = _sceneObject.FindById<ControlNode>("SoundSittingCharacters");
            _soundStandingCharacters = _sceneObject.FindById<ControlNode>("SoundStandingCharacters");
            base.InitializeComponents();
        }
    }
}
