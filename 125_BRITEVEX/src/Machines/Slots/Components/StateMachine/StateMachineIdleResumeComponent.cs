/*
 * Resumes the slot state machine when a resume-from-idle message arrives on the event bus, but
 * only while the Idle state is current. Entering and exiting Idle flip a flag, and the bus handler
 * checks it, so a message that arrives outside Idle is dropped, not queued. The bonus free-spin
 * flow publishes this message after starting its feature.
 */
using Core.Controllers.Infra;
using Core.Extensions;
using EventBus;
using EventBus.Extensions;
using ReelsEngine.BaseGame.StateMachine.Model;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Controllers.Infra;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Machines.Controllers.Client.GameControllers.Infra;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.CrossPromo.Dto;
using BRITEVEX.Machines.Slots.Components.PetBook.ModulesReferences.Dto;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using System;
using System.Collections.Generic;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Components.StateMachine
{
    public class StateMachineIdleResumeComponent : SlotComponentBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly List<IDisposable> _subscriptions;
        /// <summary>
        /// True between the ParamedEntering and ParamedExited events of Idle; false before Idle is
        /// first entered.
        /// </summary>
        private bool _isIdleState;
        
        public StateMachineIdleResumeComponent(IEventBusSubscriber eventBusSubscriber)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            StateMachine.Idle.ParamedEntering+= OnIdleEntering;
            StateMachine.Idle.ParamedExited += OnIdleExited;

            _subscriptions.Add(_eventBusSubscriber.Subscribe<string>("BRITEVEX.Machines:SlotActivities", "MachinesEventBusConstants.ResumeStateMachineFromIdle", OnResumeStateMachine));
        }

        /// <summary>
        /// The string payload is ignored; StartBonusFreeSpinComponent sends String.Empty.
        /// </summary>
        private void OnResumeStateMachine(string obj)
        {
            if (_isIdleState)
            {
                StateMachine.Resume();
            }
        }

        /// <summary>
        /// Removes the bus subscription and both Idle handlers attached in OnInitialize.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            
            StateMachine.Idle.ParamedEntering -= OnIdleEntering;
            StateMachine.Idle.ParamedExited -= OnIdleExited;
            
            base.OnDispose();
        }

        private void OnIdleEntering(SpinResponseEx current, SpinResponseEx previous)
        {
            _isIdleState = true;
        }

        private void OnIdleExited(SpinResponseEx current, SpinResponseEx previous)
        {
            _isIdleState = false;
        }
    }
}
