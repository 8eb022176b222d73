/*
 * Adds two force signals on top of the base auto-spins background sound, which uses the
 * "reels_spin" sound object. After the base initialize, it subscribes to ForceStopSoundBase and
 * ForceContinueSoundBase on the "InternalSlot" topic. Each handler checks the current spin
 * response. Only when the next spin will be regular, or the last one was, does it post "fade_out"
 * or "sound" to the sound's state machine. Disposal releases both subscriptions before the base
 * disposes.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;

namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    public class FarmInvadersAutoSpinsBackgroundSoundWithStatesComponent : AutoSpinsBackgroundSoundWithStatesComponent
    {
        protected readonly IEventBusSubscriber      _subscriber;
        /// <summary>
        /// Holds the two subscriptions added in OnInitialize; OnDispose disposes and clears them.
        /// </summary>
        private readonly   List<IDisposable>        _subscriptions;

        public FarmInvadersAutoSpinsBackgroundSoundWithStatesComponent( IEventBusSubscriber subscriber )
            : base( subscriber )
        {
            _subscriber    = subscriber;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions.Add( _subscriber.SubscribeSimple( "InternalSlot",
                                                             BackgroundSoundConstants.ForceStopSoundBase,
                                                             OnForceStopSoundBase ) );
            _subscriptions.Add( _subscriber.SubscribeSimple( "InternalSlot",
                                                             BackgroundSoundConstants.ForceContinueSoundBase,
                                                             OnForceContinueSoundBase ) );
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        protected override string GetBgSoundObjectId()
        {
            return "reels_spin";
        }

        private void OnForceContinueSoundBase()
        {
            // Both signals are ignored unless a regular spin lies on one side of the current
            // response, so they only touch the regular auto-spin sound.
            if ( CurrentResponse.Spin.NextSpinWillBeRegular || CurrentResponse.Spin.WasRegularSpin )
            {
                _bgSoundObject.PostStateMachineEvent( "sound" );
            }
        }

        private void OnForceStopSoundBase()
        {
            if ( CurrentResponse.Spin.NextSpinWillBeRegular || CurrentResponse.Spin.WasRegularSpin )
            {
                // Fades the sound rather than cutting it; OnForceContinueSoundBase brings it back
                // by posting "sound".
                _bgSoundObject.PostStateMachineEvent( "fade_out" );
            }
        }



    }
}
