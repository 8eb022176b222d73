/*
 * Runs a configurable chain of event handlers whenever a state-machine state fires, awaiting each
 * handler in turn and optionally resuming the state machine once all of them have finished. A
 * derived component calls Subscribe to supply the delegates that attach and detach the Handle
 * callback, adds handlers with WithHandler and may call ResumeStateMachine; OnStart and OnStop
 * then invoke those delegates. Handle awaits the handlers in the order they were added and stops
 * early once StopToken is cancelled. It then calls OnHandled and ResumeStateMachineIfNeeded. A
 * GameCompleteEvent clears the resume flag, so resumption stays off until ResumeStateMachine is
 * called again.
 */
using System;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    public class CompositeEventHandlerComponent : SlotComponentBase
    {
        private readonly ComponentFactory _componentFactory;
        /// <summary>
        /// The attach and detach delegates come from Subscribe and must be set before OnStart or
        /// OnStop run, because both invoke them directly.
        /// </summary>
        protected Action<GameStateMachine<SpinResponseEx>, StateParamedAction<SpinResponseEx>> _subscribe, _unsubscribe;
        /// <summary>
        /// Handlers run in the order they were added, one at a time.
        /// </summary>
        private readonly List<IEventHandler> _handlers = new List<IEventHandler>();
        private bool _resumeStateMachine;

        public CompositeEventHandlerComponent(ComponentFactory componentFactory)
        {
            _componentFactory = componentFactory;
        }

        public CompositeEventHandlerComponent Subscribe(Action<GameStateMachine<SpinResponseEx>, StateParamedAction<SpinResponseEx>> subscribe, Action<GameStateMachine<SpinResponseEx>, StateParamedAction<SpinResponseEx>> unsubscribe)
        {
            _subscribe = subscribe;
            _unsubscribe = unsubscribe;
            return this;
        }

        public CompositeEventHandlerComponent WithHandler<T>() where T : SlotComponentBase, IEventHandler
        {
            // A handler type not registered in the scope is skipped without error, so one chain
            // can list optional handlers.
            if (_componentFactory.IsRegistered<T>(Scope))
            {
                _handlers.Add(_componentFactory.Create<T>(Scope));
            }
            return this;
        }

        /// <summary>
        /// Initiates SlotStateMachine resume after all handlers have completed
        /// </summary>
        public CompositeEventHandlerComponent ResumeStateMachine()
        {
            _resumeStateMachine = true;
            return this;
        }

        protected override void OnStart()
        {
            _subscribe(StateMachine, Handle);
        }

        protected override void OnStop()
        {
            _unsubscribe(StateMachine, Handle);
        }

        protected override bool HandleEvent(IEvent e)
        {
            //Reset on close game
            if (e is GameCompleteEvent)
            {
                _resumeStateMachine = false;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Each handler is awaited before the next one starts. Cancellation is checked before each
        /// handler, and a break still falls through to OnHandled and the resume check.
        /// </summary>
        protected virtual async void Handle(SpinResponseEx current, SpinResponseEx previous)
        {
            foreach (var handler in _handlers)
            {
                if (StopToken.IsCancellationRequested) break;
                await handler.HandleEvent(current, previous);
            }

            OnHandled(current, previous);
            ResumeStateMachineIfNeeded();
        }

        protected virtual void OnHandled(SpinResponseEx current, SpinResponseEx previous)
        {

        }

        public void ResumeStateMachineIfNeeded()
        {
            // Resumes only when the flag is set and the overridable CanResumeStateMachine agrees,
            // which the base version always does.
            if (_resumeStateMachine && CanResumeStateMachine())
            {
                StateMachine.Resume();
            }
        }

        protected virtual bool CanResumeStateMachine()
        {
            return true;
        }
    }
}
