/*
 * Gives five stop transitions of the game state machine an ordered animation. Configure stores
 * each transition's layout as a sequence of groups of animation ids, and OnInitialize reads it
 * when wrapping each transition. A layout configured after OnInitialize is therefore not used. A
 * RegisterTransitionAnimationEvent supplies the factory for one animation id. The wrapper then
 * rebuilds the transition's Action as a series of parallel groups, containing only the ids that
 * have factories so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using Core.Controllers.Infra.Events;
using Core;

namespace BRITEVEX.Machines.Slots.Components
{
    public class TransitionAnimationOrderComponent : SlotComponentBase
    {
        public TransitionAnimationOrderComponent()
        {
            _supportedTransitions = new Dictionary<string, TransitionAmimation>();
            _configuration = new Dictionary<string, IEnumerable<IEnumerable<string>>>();
        }

        /// <summary>
        /// A second call for the same transition replaces the earlier layout.
        /// </summary>
        public void Configure(string transitionId, IEnumerable<IEnumerable<string>> animations)
        {
            _configuration[transitionId] = animations;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            var machine = GameEnvironment.GameStateMachine;

            // Only these five transition ids are accepted by HandleEvent; any other id is
            // rejected.
            _supportedTransitions["MakeRequestToStopBonus"] =
                new TransitionAmimation(machine.MakeRequestToStopBonus,
                    GetConfiguration("MakeRequestToStopBonus"));

            _supportedTransitions["MakeRequestToStopFreeSpin"] =
                new TransitionAmimation(machine.MakeRequestToStopFreeSpin,
                    GetConfiguration("MakeRequestToStopFreeSpin"));

            _supportedTransitions["MakeRequestToStopBeginFreeSpin"] =
                new TransitionAmimation(machine.MakeRequestToStopBeginFreeSpin,
                    GetConfiguration("MakeRequestToStopBeginFreeSpin"));

            _supportedTransitions["MakeRequestToStopRegularSpin"] =
                new TransitionAmimation(machine.MakeRequestToStopRegularSpin,
                    GetConfiguration("MakeRequestToStopRegularSpin"));

            _supportedTransitions["MakeRequestToStopScatter"] =
                new TransitionAmimation(machine.MakeRequestToStopScatter,
                    GetConfiguration("MakeRequestToStopScatter"));
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is RegisterTransitionAnimationEvent registerEvent)
            {
                // An unknown transition id throws NotSupportedException instead of being ignored.
                ValidateTransition(registerEvent.TransitionId);
                _supportedTransitions[registerEvent.TransitionId]
                    .UpdateAnimation(registerEvent.AnimationId, registerEvent.ActionFactory);
                // The event is consumed here and is not passed on to the base handler.
                return true;
            }

            return base.HandleEvent(e);
        }

        private IEnumerable<IEnumerable<string>> GetConfiguration(string transitionId)
        {
            if (_configuration.TryGetValue(transitionId, out var configuration))
                return configuration;

            // A transition without configuration gets an empty layout, so its rebuilt Action is an
            // empty series.
            return Array.Empty<IEnumerable<string>>();
        }

        private void ValidateTransition(string transitionId)
        {
            if (!_supportedTransitions.ContainsKey(transitionId))
                throw new NotSupportedException(
                    $"Event '{transitionId}' is not supported yet. TransitionAnimationOrderComponent._supportedTransitions must be updated \r\n" +
                    "                            and all references to this event in the code should be replaced with RegisterTransitionAnimationEvent");
        }

        private class TransitionAmimation
        {
            public TransitionAmimation(AbstractTransition transition, IEnumerable<IEnumerable<string>> animations)
            {
                _transition = transition;
                _animationIdsFlow = animations;
                _animationsFactories = new Dictionary<string, Func<AbstractIntervalAction>>();
            }

            public void UpdateAnimation(string animationId, Func<AbstractIntervalAction> animationFactory)
            {
                _animationsFactories[animationId] = animationFactory;
                // The Action is rebuilt on every registration, so it always reflects all factories
                // registered so far for this transition.
                _transition.Action = BuildAnimation();
            }

            private AbstractIntervalAction BuildAnimation()
            {
                var builder = SeriesActionBuilder.CreateActionBuilder();
                foreach (var animationGroup in _animationIdsFlow)
                {
                    // Empty groups are skipped. A group whose ids have no factory still adds an
                    // empty parallel step. With layout [[a,b],[],[c]] and only a registered, the
                    // result is Series(Parallel(a), Parallel()).
                    if (animationGroup.Any())
                    {
                        var animationGroupBuilder = ParallelActionBuilder.CreateActionBuilder();
                        foreach (var animation in animationGroup)
                        {
                            // Registering a null factory for an id counts as having no factory, so
                            // that id is left out.
                            if (_animationsFactories.TryGetValue(animation, out var animationFactory) && animationFactory != null)
                                animationGroupBuilder.Add(new GCFriendlyLazyAction(animationFactory));
                        }

                        builder.Add(animationGroupBuilder.Build());
                    }
                }

                return builder.Build();
            }

            private readonly AbstractTransition _transition;

            private IEnumerable<IEnumerable<string>> _animationIdsFlow;
            private Dictionary<string, Func<AbstractIntervalAction>> _animationsFactories;
        }

        private readonly Dictionary<string, TransitionAmimation> _supportedTransitions;
        private readonly Dictionary<string, IEnumerable<IEnumerable<string>>> _configuration;
    }
}
