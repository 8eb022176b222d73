/*
 * Adds force-stop and force-continue handling to the free-spins-only background sound. After the
 * base initialize, it subscribes to ForceStopSound and ForceContinueSound on "InternalSlot". Stop
 * ends the sound when the next spin is a free spin or the last round was free spins. Continue
 * restores the sound only when the next spin is a free spin. It also widens the base restore check
 * so that a pending free spin always allows the sound to be restored.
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
    public class FarmInvadersFreeSpinsBackgroundSoundComponent : OnlyFreeSpinsBackgroundSoundWithStatesComponent
    {
        private readonly IEventBusSubscriber _subscriber;
        private readonly List<IDisposable>   _subscriptions;

        public FarmInvadersFreeSpinsBackgroundSoundComponent( IEventBusSubscriber subscriber )
        {
            _subscriber    = subscriber;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions.Add( _subscriber.SubscribeSimple( "InternalSlot",
                                                             BackgroundSoundConstants.ForceStopSound,
                                                             OnForceStopSound ) );
            _subscriptions.Add( _subscriber.SubscribeSimple( "InternalSlot",
                                                             BackgroundSoundConstants.ForceContinueSound,
                                                             OnForceContinueSound ) );
        }


        /// <summary>
        /// In case when there waste not regular spin
        /// </summary>
        private void OnForceStopSound()
        {
            // Stop has the wider condition. It also fires on the spin right after free spins end,
            // while continue needs another free spin ahead.
            if ( CurrentResponse.Spin.NextSpinWillBeFreeSpin || CurrentResponse.Spin.WasFreeSpinsLastRound )
            {
                EndBgSound();
            }
        }


        /// <summary>
        /// In case when after odd spin there is free spins again
        /// </summary>
        private void OnForceContinueSound()
        {
            if ( CurrentResponse.Spin.NextSpinWillBeFreeSpin )
            {
                RestoreBackgroundSound();
            }
        }


        protected override bool ShouldRestoreBackgroundSound()
        {
            // The free-spin check runs first and short-circuits, so the base check runs only when
            // no free spin is next.
            return CurrentResponse.Spin.NextSpinWillBeFreeSpin || base.ShouldRestoreBackgroundSound();
        }


        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            base.OnDispose();
        }
    }
}
