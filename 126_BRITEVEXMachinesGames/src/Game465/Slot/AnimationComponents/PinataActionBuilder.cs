/*
 * Static helpers that assemble the interval-action sequences for game 465's fly-coin and
 * progressive meter animations. The regular, free-spin and scatter animation components call them
 * and plug the results into their transitions. Each builder starts a quick-series composite from
 * the features DTO, adds sets or custom actions only for available features, and returns the built
 * action. GetFlyAndProgressAnimation reads the spin response's progressive state to decide whether
 * to lock the bottom panel, publish item and board events, and start the bonus game feature. Fly
 * animations run in the "FlyChanellId" channel so that other steps can wait for it to stop.
 */
using ArtEngine.Base.Support;
using BonusGame.Api.Model.Dto;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.States;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationPlayer.Actions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.SlotEngine.Results;
using BRITEVEX.SlotEventDispatcher;


namespace BRITEVEX.Machines.Games.Game465.Slot.AnimationComponents
{
    internal class PinataActionBuilder
    {
        /// <summary>
        /// Adds the progressive meter's "Recovery Set" directly to the player's "InitChannel"
        /// channel instead of returning an action for the caller to sequence.
        /// </summary>
        public static void AddInitAnimation(IChannelControllable animationPlayer, FeaturesEventDto featuresEventDto)
        {
            animationPlayer.AddInChannel("InitChannel", featuresEventDto.GetAnimationById("ProgressiveMeterFeatureId", "Recovery Set"));
        }
        /// <summary>
        /// Builds a series that first starts "BonusGameFeature" with argument 0 through the
        /// dispatcher and only then runs the supplied bottom-panel action. The init transitions put
        /// this series ahead of their base animation.
        /// </summary>
        public static AbstractIntervalAction TryRestoreBonusGame(AbstractIntervalAction enableBottomPanel, ISlotEventDispatcher slotEventDispatcher)
        {
            return new SeriesAction(new AbstractIntervalAction[]
            {
                new StartFeatureAction("BonusGameFeature", 0, slotEventDispatcher),
                enableBottomPanel
            });
        }

        /// <summary>
        /// Returns the free-spin meter's "Start Set" wrapped in a quick series built from the DTO.
        /// </summary>
        public static AbstractIntervalAction GetProgressFreeSpinAnimation(FeaturesEventDto featuresEventDto, IChannelControllable animationPlayer)
        {
            var featureActionBuilder = CompositeActionBuilder.CreateQuickSeriesActionBuilder(featuresEventDto);
            featureActionBuilder.Add(featuresEventDto.GetAnimationById("FreeSpinProgressiveMeterFeature", "Start Set"));
            return featureActionBuilder.Build();
        }

        /// <summary>
        /// Both additions are skipped when "FlyCoinFeatureFreeSpin" is unavailable, which yields an
        /// empty quick series. The inner animations are still fetched from the DTO first, because
        /// they are evaluated as arguments before the availability check runs. Otherwise the intro
        /// set is added, then fly, splash, free-spin meter update and dispose go into
        /// "FlyChanellId" as one quick series.
        /// </summary>
        public static AbstractIntervalAction GetFlyAndProgressFreeSpinAnimation(FeaturesEventDto featuresEventDto, IChannelControllable animationPlayer)
        {
            var featureActionBuilder = CompositeActionBuilder.CreateQuickSeriesActionBuilder(featuresEventDto);

            featureActionBuilder.AddSetIfFeatureAvailable("FlyCoinFeatureFreeSpin", "Intro Set");
            featureActionBuilder.AddActionIfFeatureAvailable("FlyCoinFeatureFreeSpin",
                new PlayInChannelAction("FlyChanellId", new QuickSeriesAction(new[]
                {
                    featuresEventDto.GetAnimationById("FlyCoinFeatureFreeSpin", "FlyAnim"),
                    featuresEventDto.GetAnimationById("FlyCoinFeatureFreeSpin", "SplashAfterFly"),
                    featuresEventDto.GetAnimationById("FreeSpinProgressiveMeterFeature", "Update Set"),
                    featuresEventDto.GetAnimationById("FlyCoinFeatureFreeSpin", "DisposeActions"),
                }), animationPlayer));

            return featureActionBuilder.Build();
        }

        /// <summary>
        /// Progressive indices 0 and 1 are read from the response. If index 0 has not just
        /// finished, the result holds only the fly-icon animation. If it has, the bottom panel is
        /// disabled first. Then the fly channel is awaited, items are announced, and if index 1
        /// also finished, the board is closed and the bonus feature starts. Last come the shared
        /// wait, button unlock, panel enable and meter "Reset Set".
        /// </summary>
        public static AbstractIntervalAction GetFlyAndProgressAnimation(SpinResponseEx response,
               FeaturesEventDto featuresEventDto,
               IEventBusPublisher eventBusPublisher,
               IChannelControllable animationPlayer,
               ISlotEventDispatcher slotEventDispatcher,
               AbstractIntervalAction disableBottomPanel,
               AbstractIntervalAction enableBottomPanel)
        {
            var quickFreeSpin = response.Progressive.IsProgressiveJustFinished(0);
            var regularSpin = response.Progressive.IsProgressiveJustFinished(1);

            var featureActionBuilder = CompositeActionBuilder.CreateQuickSeriesActionBuilder(featuresEventDto);

            if (quickFreeSpin)
            {
                featureActionBuilder.Add(disableBottomPanel);
            }

            featureActionBuilder.Add(GetFlyIconAnimation(featuresEventDto, animationPlayer));

            if (quickFreeSpin)
            {
                // One WaitAction instance is sent as payload with the published events and later
                // added to the series itself. This ties the series' progress past that point to
                // that same instance.
                var wait = new WaitAction();

                // Waits for the fly animation started by GetFlyIconAnimation to stop in
                // "FlyChanellId" before the delay and the "AppearItem" event.
                featureActionBuilder.Add(new WaitForChannelStopAction("FlyChanellId", animationPlayer));
                featureActionBuilder.Add(new DelayAction(500f));

                featureActionBuilder.Add(new FuncIntervalAction(
                                      () => eventBusPublisher.Publish("InternalSlot", "AppearItem", wait), true));

                // Runs only when index 1 finished as well. The bonus game feature starts after the
                // board-close event and a 2000 delay, still ahead of the shared wait.
                if (regularSpin)
                {
                    featureActionBuilder.Add(new FuncIntervalAction(
                                      () => eventBusPublisher.Publish("InternalSlot", "CloseBoardAfterComplete", wait), true));
                    featureActionBuilder.Add(new DelayAction(2000f));

                    featureActionBuilder.Add(new StartFeatureAction("BonusGameFeature", 0, slotEventDispatcher));

                }

                // Queued after the events that carry it, so the unlock, panel enable and meter
                // reset come only after it.
                featureActionBuilder.Add(wait);

                // Pairs with the "LockButton" that the spin components publish on entering Stop
                // with index 0 just finished.
                featureActionBuilder.Add(new FuncIntervalAction(
                                                       () => eventBusPublisher.PublishSimple("InternalSlot", "UnlockButton"), true));
                featureActionBuilder.Add(enableBottomPanel);

                featureActionBuilder.Add(featuresEventDto.GetAnimationById("ProgressiveMeterFeatureId", "Reset Set"));
            }

            return featureActionBuilder.Build();
        }

        /// <summary>
        /// Needs both "FlyCoinFeature" and "ProgressiveMeterFeatureId". If either is missing, the
        /// returned quick series is empty, and GetFlyAndProgressAnimation still adds it to its
        /// sequence.
        /// </summary>
        static AbstractIntervalAction GetFlyIconAnimation(FeaturesEventDto featuresEventDto, IChannelControllable animationPlayer)
        {
            var featureActionBuilder = CompositeActionBuilder.CreateQuickSeriesActionBuilder(featuresEventDto);

            if (featuresEventDto.IsFeatureAvailable("FlyCoinFeature") &&
                featuresEventDto.IsFeatureAvailable("ProgressiveMeterFeatureId"))
            {
                featureActionBuilder.Add(featuresEventDto.GetAnimationById("FlyCoinFeature", "Intro Set"));

                // Fly, meter "Anim Set" and dispose go to "FlyChanellId" as one quick series;
                // callers later wait on this channel.
                featureActionBuilder.Add(new PlayInChannelAction("FlyChanellId", new QuickSeriesAction(new[]
                {
                     featuresEventDto.GetAnimationById("FlyCoinFeature", "FlyAnim"),
                     featuresEventDto.GetAnimationById("ProgressiveMeterFeatureId", "Anim Set"),
                     featuresEventDto.GetAnimationById("FlyCoinFeature", "DisposeActions"),
                }), animationPlayer));
            }

            return featureActionBuilder.Build();
        }
    }
}
