/*
 * Switches the BetManager's bet-features mode around feature rounds: starting free spins,
 * recovering free spins or a bonus-to-free-spin transition sets BetsFeaturesMode.All, and reaching
 * the end of free spins restores Available and actualizes the bet. When the state machine is the
 * respin variant, the same handlers are attached to its respin start, recovery, end-to-free-spin
 * and end states. An "ActualizeBet" message on the "InternalSlot" event bus channel also triggers
 * actualization. OnStop undoes every subscription that OnStart makes, in the same shape.
 */
using EventBus;
using EventBus.Extensions;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using System;
using Monosyne.Events;

namespace BRITEVEX.Machines.Slots.Components
{
    public class BetModeSwitcherComponent : SlotComponentBase
    {
        private readonly BetManager _betManager;
        private readonly IEventBusSubscriber _subscriber;
        /// <summary>
        /// Holds the event-bus subscription from OnStart; OnStop disposes it, so OnStop relies on
        /// OnStart having run first.
        /// </summary>
        private IDisposable _subscription;

        public BetModeSwitcherComponent(BetManager betManager, IEventBusSubscriber subscriber)
        {
            _betManager = betManager;
            _subscriber = subscriber;
        }

        protected override void OnStart()
        {
            _subscription = _subscriber.SubscribeSimple("InternalSlot", "ActualizeBet", ActualizeBet);
            StateMachine.BeginFreeSpins.ParamedEntering += OnStartSpins;
            StateMachine.FreeSpinRecovery.ParamedEntering += OnStartSpins;
            StateMachine.BonusToFreeSpin.Triggered += OnStartSpinsAfterFeature;
            StateMachine.EndOfFreeSpins.ParamedEntered += OnEndSpins;
            // The as-cast yields null for non-respin machines, which skips all respin wiring.
            var extendedRespinGameStateMachine = StateMachine as ExtendedRespinGameStateMachine<SpinResponseEx>;
            if (extendedRespinGameStateMachine != null)
            {
                extendedRespinGameStateMachine.BeginRespins.ParamedEntering += OnStartSpins;
                extendedRespinGameStateMachine.RespinsRecovery.ParamedEntering += OnStartSpins;
                extendedRespinGameStateMachine.EndRespinsToFreeSpin.Triggered += OnStartSpinsAfterFeature;
                extendedRespinGameStateMachine.EndOfRespins.ParamedEntered += OnEndSpins;
            }
            // The base start runs only after this component's handlers are attached.
            base.OnStart();
        }

        protected override void OnStop()
        {
            _subscription.Dispose();
            StateMachine.BeginFreeSpins.ParamedEntering -= OnStartSpins;
            StateMachine.FreeSpinRecovery.ParamedEntering -= OnStartSpins;
            StateMachine.BonusToFreeSpin.Triggered -= OnStartSpinsAfterFeature;
            StateMachine.EndOfFreeSpins.ParamedEntered -= OnEndSpins;
            var extendedRespinGameStateMachine = StateMachine as ExtendedRespinGameStateMachine<SpinResponseEx>;
            if (extendedRespinGameStateMachine != null)
            {
                extendedRespinGameStateMachine.BeginRespins.ParamedEntering -= OnStartSpins;
                extendedRespinGameStateMachine.RespinsRecovery.ParamedEntering -= OnStartSpins;
                extendedRespinGameStateMachine.EndRespinsToFreeSpin.Triggered -= OnStartSpinsAfterFeature;
                extendedRespinGameStateMachine.EndOfRespins.ParamedEntered -= OnEndSpins;
            }
            base.OnStop();
        }

        /// <summary>
        /// Available mode is restored before actualizing, so ActualizeFeatures sees the mode for
        /// regular play.
        /// </summary>
        protected virtual void OnEndSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            _betManager.SetBetsFeaturesMode(BetsFeaturesMode.Available);
            ActualizeBet();
        }

        private void OnStartSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            _betManager.SetBetsFeaturesMode(BetsFeaturesMode.All);
        }

        /// <summary>
        /// Does the same as OnStartSpins for transition triggers, which pass an Event instead of
        /// spin responses.
        /// </summary>
        private void OnStartSpinsAfterFeature(Event obj)
        {
            _betManager.SetBetsFeaturesMode(BetsFeaturesMode.All);
        }

        /// <summary>
        /// Only bet managers implementing IUpdatebleBetManager are actualized; for any other
        /// manager the call does nothing.
        /// </summary>
        private void ActualizeBet()
        {
            (_betManager as IUpdatebleBetManager)?.ActualizeFeatures();
        }
    }
}
