/*
 * Extends the data-driven regular spin animation for Game502 so that a bonus-game start is
 * published on the event bus both on the init-to-idle transition and before win lines. Both paths
 * use BuildBonusGame, which publishes the configured topic and event when its action runs and then
 * re-enables the bottom panel. AddConfiguration must be called before either action plays, because
 * the publish reads _configuration at that moment and a null configuration would throw.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Machines.Games.Utils;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;

namespace BRITEVEX.Machines.Games.Game502.Slot.AnimationComponents
{
    /// <summary>
    /// Class responsible for regular spin animation of <see cref="Game502" />.
    /// </summary>
    public class SweetToothRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        private ISlotComponents502Configuration _configuration;
        private readonly List<IDisposable> _subscriptions;
        private readonly IEventBusService _eventBusService;

        public SweetToothRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, IEventBusService eventBusService, ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _subscriptions = new List<IDisposable>();
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The existing init-to-idle action is read once here, before the lazy animation
            // replaces it. The new sequence therefore plays the bonus start first and then that
            // earlier action, or an empty action when none was set.
            var initToIdleAction = StateMachine.InitToIdle.Action;
            StateMachine.InitToIdle.SetLazyAnimation(() => new SeriesAction(
                                                                            BuildBonusGame(),
                                                                            initToIdleAction ?? new EmptyIntervalAction()));
        }

        public void AddConfiguration(ISlotComponents502Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            return BuildBonusGame();
        }

        protected override void OnDispose()
        {
            // Disposes every held subscription and then empties the list before the base cleanup
            // runs, so a later dispose finds nothing left to release.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            base.OnDispose();
        }

        #region Build methods

        private AbstractIntervalAction BuildBonusGame()
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Wrapped in a FuncIntervalAction so the publish happens when the sequence reaches
            // this step, not when BuildBonusGame is called.
            actionBuilder.Add(new FuncIntervalAction(() =>
            {
                _eventBusService.PublishSimple(_configuration.SweetToothStartBonusGameTopic, _configuration.SweetToothStartBonusGameEvent);
            }));

            actionBuilder.Add(GetEnableBottomPanelAction());

            return actionBuilder.Build();
        }

        #endregion

    }
}
