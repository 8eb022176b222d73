/*
 * Adapts the base scatter animation component to Rapid Chili. Before win lines, it plays the
 * shared rapid-icon and fly-chili sequences and then starts the bonus-game feature. After the
 * general win lines, it waits for the fly-chili channel to stop, force-stops the background sound,
 * and starts the bonus game from the current response. The shared builder is created in
 * OnInitialize from the public FsBonusTypeByMachineId map, which therefore has to be assigned
 * before initialization.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game447.Slot.AnimationComponents
{
    public class RapidChiliScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        /// <summary>
        /// Captured by the builder in OnInitialize. If it is null, the constant map supplies the
        /// bonus type.
        /// </summary>
        public Dictionary<int, string> FsBonusTypeByMachineId;

        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;

        private RapidChiliAnimationBuilderForAnimationComponent _animationBuilder;

        public RapidChiliScatterAnimationComponent(
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService,
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            ArtEngineComponent artMainEngine = null
        ) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
	        base.OnInitialize();
	        _animationBuilder = new RapidChiliAnimationBuilderForAnimationComponent(
		        GameEnvironment.SlotEventDispatcher,
		        _eventBusService,
		        _animationPlayer,
                FsBonusTypeByMachineId
            );
	        _animationBuilder.OnInitialize();
        }

        /// <summary>
        /// Unlike the other Rapid Chili components, this one calls base.OnDispose before disposing
        /// the builder.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            _animationBuilder.OnDispose();
        }

        /// <summary>
        /// The base class's before-win-lines animation is not included here. The rapid-icon
        /// sequence gets an empty enable action, so no panel-enable step runs even when the
        /// jackpot-panel feature is present.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            IActionBuilder result = SeriesActionBuilder.CreateActionBuilder();

            result.Add(new ParallelInterval
            {
                _animationBuilder.CreateRapidIconAnimation(FeaturesEventDto, new EmptyIntervalAction(0)),
                _animationBuilder.CreateFlyChiliAnimation(FeaturesEventDto)
            });

            // The feature start is added after the ParallelInterval, so it runs only once both the
            // rapid-icon and fly-chili sequences have finished.
            result.Add(
                new StartFeatureAction(
                    RapidChiliConstants.BonusGameFeatureIdentifier,
                    0,
                    GameEnvironment.SlotEventDispatcher)
                );

            return result.Build();
        }

        /// <summary>
        /// The order matters: the fly-chili channel must stop before the sound is cut and the bonus
        /// game is started.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            IActionBuilder result = SeriesActionBuilder.CreateActionBuilder();

            result.Add(_animationBuilder.BuildWaitForChannels());
            result.Add(new FuncIntervalAction(() =>
            {
                _eventBusService.PublishSimple("InternalSlot", BackgroundSoundConstants.ForceStopSound);
            }, true));
            // CurrentResponse is read inside the lambda, so the bonus data comes from the response
            // that is current when this step runs, not when the sequence was built.
            result.Add(new FuncIntervalAction(() =>
            {
                _animationBuilder.StartBonusGame(CurrentResponse, GameId);
            }, false));
            return result.Build();
        }
    }
}
