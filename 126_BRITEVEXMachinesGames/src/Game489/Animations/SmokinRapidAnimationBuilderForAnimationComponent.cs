/*
 * Builds the fly-coin part of the Smokin Rapid feature sequence on top of the inherited rapid
 * chili builder. CreateFlyChiliAnimation returns a series with two steps. The first stops any fly
 * animation still active on the "FlyChanellId" player channel. The second, when the event carries
 * "FlyCoinFeature", runs the "Intro Set" animation in parallel with a step that queues and plays
 * "FlyAnim" on that same channel. The stop and play steps share only that channel name, so both
 * literals must stay identical.
 */
namespace BRITEVEX.Machines.Games.Game489.Animations
{
    using System.Collections.Generic;

    using global::EventBus;

    using Monosyne.Actions;
    using Monosyne.Actions.Interval;

    using AnimationPlayer.Contracts;
    using AnimationPlayer.Types;
    using Machines.Games.Game447.Slot.AnimationComponents;
    using Machines.Slots.Games.Common.Actions.Builders;
    using Machines.Slots.Games.Common.Features.FeatureEvent;
    using SlotEventDispatcher;

    public class SmokinRapidAnimationBuilderForAnimationComponent : RapidChiliAnimationBuilderForAnimationComponent
    {
        /// <summary>
        /// The same player instance handed to the base constructor, kept so this class can drive
        /// the fly channel itself.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;

        public SmokinRapidAnimationBuilderForAnimationComponent(
            ISlotEventDispatcher slotEventDispatcher,
            IEventBusService eventBusService,
            IChannelControllable animationPlayer,
            Dictionary<int, string> fsBonusTypeByMachineId) :
            base(slotEventDispatcher, eventBusService, animationPlayer, fsBonusTypeByMachineId)
        {
            _animationPlayer = animationPlayer;
        }

        public override AbstractIntervalAction CreateFlyChiliAnimation(FeaturesEventDto featuresEventDto)
        {
            const string FLY_COIN = "FlyCoinFeature";

            IActionBuilder rootActions = QuickSeriesActionBuilder.CreateActionBuilder();

            // Interrupt if it's already running
            rootActions.Add(new FuncIntervalAction(this.InterruptIfItsRunning, true));

            // Collects the steps that run together; without the fly-coin feature it stays empty,
            // and the series then holds only the interrupt step and this empty group.
            IActionBuilder iActionBuilders = ParallelActionBuilder.CreateActionBuilder();

            if (featuresEventDto.IsFeatureAvailable(FLY_COIN))
            {
                iActionBuilders.Add(featuresEventDto.GetAnimationById(FLY_COIN, "Intro Set"));
                // FlyAnim is not part of the returned action tree; it is handed to the player
                // channel when this step runs, alongside the intro set.
                iActionBuilders.Add(new FuncIntervalAction(() => this.PlayFlameAnimation(featuresEventDto), true));
            }

            rootActions.Add(iActionBuilders.Build());

            return rootActions.Build();
        }

        private void PlayFlameAnimation(FeaturesEventDto featuresEventDto)
        {
            const string CHANELL_NAME = "FlyChanellId";
            AbstractIntervalAction actionOnEvent = featuresEventDto.GetAnimationById("FlyCoinFeature", "FlyAnim");
            _animationPlayer.AddInChannel(CHANELL_NAME, actionOnEvent);
            _animationPlayer.PlayChannel(CHANELL_NAME);
        }

        /// <summary>
        /// Runs first in every fly sequence, so a fly animation still running or paused is stopped
        /// before a new one is queued on the channel.
        /// </summary>
        private void InterruptIfItsRunning()
        {
            IChannelState channelState = _animationPlayer.GetChannelState("FlyChanellId");

            // interrupt if it is already running
            if (channelState.Status == ChannelStatus.Running || channelState.Status == ChannelStatus.Pausing)
            {
                _animationPlayer.StopChannel("FlyChanellId");
            }
        }
    }
}
