namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Audio;
    using Monosyne.Components;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    using BRITEVEX.AnimationActions.Sound;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
    using BRITEVEX.Contracts.Settings;

    #endregion

    /// <summary>
    /// Builds sound actions by finding the first SoundPlayerNode under a resource object, and wires
    /// the sound on/off button.
    /// </summary>
    public class SoundActionFactory : ISoundActionFactory
    {
        #region Fields

        /// <summary>
        /// An object that provides doc resources.
        /// </summary>
        private readonly IResourceProvider _resourceProvider;

        /// <summary>
        /// Optional; only the sound button action needs it and fails without it.
        /// </summary>
        private readonly IGamerSettings _gamerSettings;

        /// <summary>
        /// Buttons whose click handler has already been attached.
        /// </summary>
        private readonly HashSet<ButtonNode> _subscribedButtons = new HashSet<ButtonNode>();

        /// <summary>
        /// Implementaion of sound action factory.
        /// </summary>
        private ISoundActionFactory _soundActionFactoryImplementation;       

        #endregion

        #region Constructors

        public SoundActionFactory(IResourceProvider resourceProvider, IGamerSettings gamerSettings = null)
        {
            if (resourceProvider == null)
            {
                throw new ArgumentException($"Parameter '{nameof(resourceProvider)}' can't be null.");
            }
            _resourceProvider = resourceProvider;            
            _gamerSettings = gamerSettings;

        }

        #endregion

        #region Implementation of ISoundActionFactory

        /// <summary>
        /// Create play sound action.
        /// </summary>
        /// <param name="objectId">
        /// The object id.
        /// </param>        
        /// <param name="waitForSoundEnd">
        /// A value indicating whether action should wait for sound end.
        /// </param>
        /// <returns>
        /// Created action.
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// Parameter 'objectId' can't be null or empty.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Sound object is not child of the specified object.
        /// </exception>
        public AbstractIntervalAction CreatePlaySoundAction(string objectId, bool waitForSoundEnd = false)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException($"Parameter '{nameof(objectId)}' can't be null or empty.");
            }
            
            // The node is looked up when the action is built, not when it runs, so a missing sound
            // fails early.
            var soundVoiceNode =
                _resourceProvider.GetObjectById<AbstractNode>(objectId).FindByType<SoundPlayerNode>().FirstOrDefault();
            if (soundVoiceNode == null)
            {
                throw new InvalidOperationException(
                    $"There is no child sound object in object with id '{objectId}'.");
            }
            Func<SoundPlayerNode> soundProvider = () => soundVoiceNode;
            return new PlaySoundViaPlayerAction(soundProvider, false, waitForSoundEnd);
        }

        /// <summary>
        /// Create stop sound action.
        /// </summary>
        /// <param name="objectId">
        /// The object id.
        /// </param>                
        /// <returns>
        /// Created action.
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// Parameter 'objectId' can't be null or empty.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Sound object is not child of the specified object.
        /// </exception>
        public AbstractIntervalAction CreateStopSoundAction(string objectId)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException($"Parameter '{nameof(objectId)}' can't be null or empty.");
            }
            
            var soundVoiceNode =
                _resourceProvider.GetObjectById<AbstractNode>(objectId).FindByType<SoundPlayerNode>().FirstOrDefault();
            if (soundVoiceNode == null)
            {
                throw new InvalidOperationException(
                    $"There is no child sound object in object with id '{objectId}'.");
            }

            Action stopAction = soundVoiceNode.Stop;
            return new FuncIntervalAction(stopAction);
        }
        
        /// <summary>
        /// Create subscribe sound button action.
        /// </summary>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="upState">
        /// Up state or null if animating should not be performed
        /// </param>
        /// <param name="disState">
        /// Disabled state or null if animating should not be performed
        /// </param>
        /// <returns>
        /// Created action.
        /// </returns>
        public AbstractIntervalAction CreateSubscribeSoundButtonAction(string objectId, string upState = null, string disState = null)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException($"Parameter '{nameof(objectId)}' can't be null or empty.");
            }

            // Checked here rather than in the constructor because the other sound actions work
            // without gamer settings.
            if (_gamerSettings == null)
            {
                throw new ArgumentException($"Parameter '{nameof(_gamerSettings)}' can't be null.");
            }

            // A direct cast, so an object that is not a ButtonNode throws InvalidCastException
            // rather than reaching the null check.
            var soundButton = (ButtonNode)_resourceProvider.GetObjectById<AbstractNode>(objectId);

            if (soundButton == null)
            {
                throw new InvalidOperationException($"There is no child sound object in object with id '{objectId}'.");
            }

            // The click handler is attached when the action first runs; running the action again
            // only syncs the button look.
            Action turnOutAction = () =>TurnSound(soundButton, upState, disState);
            return new FuncIntervalAction(turnOutAction);
        }

        /// <summary>
        /// Syncs the button's look with the current setting and then hooks the click so that each
        /// click flips the setting.
        /// </summary>
        private void TurnSound(ButtonNode soundButton, string upState, string disState)
        {
            UpdateSoundButtonState(soundButton, upState, disState);
            if (!_subscribedButtons.Add(soundButton))
            {
                return;
            }
            soundButton.Clicked += () =>
            {   
                _gamerSettings.SoundsEnabled.Value = !_gamerSettings.SoundsEnabled.Value;
                AudioVoice masteringVoice = (AudioVoice)soundButton.Game.Platform.AudioDevice.MasteringVoice;
                // Volume is set to full or silent only, for example enabled gives 1 and disabled
                // gives 0.
                masteringVoice.Volume = _gamerSettings.SoundsEnabled.Value ? 1 : 0;
                UpdateSoundButtonState(soundButton, upState, disState);
            };
        }

        private void UpdateSoundButtonState(ButtonNode soundButton, string upState, string disState)
        {
            // The visual state is changed only when both state names are given; if either one is
            // missing, the button look is left alone.
            if (upState != null && disState != null)
            {
                soundButton.StateMachine.SendEvent(new Monosyne.Events.ParamEvent<string>(_gamerSettings.SoundsEnabled.Value ? upState : disState));
            }
        }        

        #endregion
    }
}
