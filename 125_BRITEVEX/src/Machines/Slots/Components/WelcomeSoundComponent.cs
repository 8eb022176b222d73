/*
 * Plays a welcome sound at most once. The trigger is the InitToIdle transition, and also
 * InitToBonusRecovery unless playOnBonusRecovery is configured as false. The sound player is the
 * first SoundPlayerNode under the scene node returned by GetWelcomeSoundId. It is added to the
 * tickable object during initialization and removed once playback finishes, at which point
 * "WelcomeSoundFinished" is published on "InternalSlot".
 */
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using EventBus;
using EventBus.Extensions;
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    public class WelcomeSoundComponent : SlotComponentBase
    {
        public WelcomeSoundComponent(IEventBusPublisher publisher)
        {
            _publisher = publisher;
        }
        
        public void SetPlayOnBonusRecovery(bool value)
        {
            _playOnBonusRecovery = value;
        }

        protected override void OnInitialize()
        {
            // Takes the first SoundPlayerNode found under the node whose id GetWelcomeSoundId
            // returns.
            _welcomeSound = GameEnvironment.RootScene.FindById(GetWelcomeSoundId()).FindByType<SoundPlayerNode>()[0];
            // The node is ticked only between initialization and the end of playback.
            GameEnvironment.TickableObject.AddChild(_welcomeSound);
            // The recovery flag is read during this call, so later changes to it no longer add or
            // remove the InitToBonusRecovery subscription.
            SubscribePlayWelcomeSoundTrigger();
        }

        protected override void OnStart()
        {
            base.OnStart();
            _welcomeSound.Player.PlayingFinished += OnPlayingFinished;
        }

        protected override void OnStop()
        {
            _welcomeSound.Player.PlayingFinished -= OnPlayingFinished;
            base.OnStop();
        }
        
        protected virtual void SubscribePlayWelcomeSoundTrigger()
        {
            StateMachine.InitToIdle.Triggered += PlayWelcomeSound;
            if (_playOnBonusRecovery)
            {
                StateMachine.InitToBonusRecovery.Triggered += PlayWelcomeSound;
            }
        }

        protected void PlayWelcomeSound(Event e)
        {
            // When both transitions fire, this guard allows only one playback.
            if (!_oncePlayed)
            {
                _welcomeSound.Player.Play();
                _oncePlayed = true;
            }
        }

        protected virtual string GetWelcomeSoundId() => "welcome_sound";

        /// <summary>
        /// Runs when playback finishes: stops ticking the node and tells listeners that the welcome
        /// sound is done.
        /// </summary>
        private void OnPlayingFinished()
        {
            GameEnvironment.TickableObject.RemoveChild(_welcomeSound);
            _publisher.PublishSimple("InternalSlot", "WelcomeSoundFinished");
        }
        
        public override void InitData(Dictionary<string,object> data)
        {
            // Null data leaves playOnBonusRecovery at its default of true.
            if (data == null)
                return;
            
            if (data.ContainsKey("playOnBonusRecovery"))
                SetPlayOnBonusRecovery(data["playOnBonusRecovery"].Bool());
        }

        private SoundPlayerNode _welcomeSound;
        private bool _oncePlayed;
        private readonly IEventBusPublisher _publisher;
        private bool _playOnBonusRecovery = true;
    }
}
