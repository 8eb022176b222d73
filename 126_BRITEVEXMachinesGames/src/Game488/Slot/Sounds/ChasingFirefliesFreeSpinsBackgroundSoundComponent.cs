/*
 * Free-spins background sound that also reacts to the internal-slot force-stop and force-continue
 * sound events. A force-stop ends the background sound while free spins continue or when they have
 * just ended. A force-continue restores it only while another free spin follows. The restore check
 * is widened so that a pending free spin always allows restoring. Event subscriptions are disposed
 * before the base disposal runs.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;

namespace BRITEVEX.Machines.Games.Game488.Slot.Sounds
{
    public class ChasingFirefliesFreeSpinsBackgroundSoundComponent : OnlyFreeSpinsBackgroundSoundWithStatesComponent
    {
        private readonly IEventBusSubscriber _subscriber;
        private readonly List< IDisposable > _subscriptions;

        public ChasingFirefliesFreeSpinsBackgroundSoundComponent( IEventBusSubscriber subscriber )
        {
            _subscriber = subscriber;
            _subscriptions = new List< IDisposable >();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _subscriptions.Add( _subscriber.SubscribeSimple( "InternalSlot", BackgroundSoundConstants.ForceStopSound, OnForceStopSound ) );
            _subscriptions.Add( _subscriber.SubscribeSimple( "InternalSlot", BackgroundSoundConstants.ForceContinueSound, OnForceContinueSound ) );
        }

        private void OnForceStopSound()
        {
            // Outside free spins a force-stop is ignored here.
            if ( CurrentResponse.Spin.NextSpinWillBeFreeSpin || CurrentResponse.Spin.WasFreeSpinsLastRound )
                EndBgSound();
        }

        private void OnForceContinueSound()
        {
            if ( CurrentResponse.Spin.NextSpinWillBeFreeSpin )
                RestoreBackgroundSound();
        }

        protected override bool ShouldRestoreBackgroundSound()
        {
            // When the next spin is a free spin the expression short-circuits and the base check
            // is not called.
            return CurrentResponse.Spin.NextSpinWillBeFreeSpin || base.ShouldRestoreBackgroundSound();
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            base.OnDispose();
        }
    }
}
