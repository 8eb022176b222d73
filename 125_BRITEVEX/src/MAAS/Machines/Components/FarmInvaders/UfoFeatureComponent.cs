/*
 * Plays the UFO anticipation visuals in response to the four AlienFarmers events that the reel
 * presenter publishes. OnLoad registers the UFO scene resource, OnInitialize finds the holder,
 * background, cover and sound nodes and attaches the scene, and OnStart subscribes the handlers.
 * Each handler maps the 0-based reel index to node item_{index+1} and queues actions in one named
 * player channel. State-machine stop and request transitions cancel that channel and reset every
 * item, and OnDispose undoes the attachments and subscriptions.
 */
using System;
using ContentSystem.Scenes;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.SceneAnimations.Generics;
using BRITEVEX.AnimationActions.SimpleBlock;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Types;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Commands;

namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    public class UfoFeatureComponent : SlotComponentBase
    {
        private Monosyne.Fsm.AbstractState _moveState;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private ControlNode _ufo_holder;
        private ControlNode _cover_reels;
        private ControlNode _slotBackGround;
        private RenderStatesNode _ufoScene;
        /// <summary>
        /// The same path is used as the resource key in Resources.Build and Resources.Get.
        /// </summary>
        public const string ufoPath = "slot/anticipators/ufo/scene.object";
        private readonly List<IDisposable> _subscriptions;
        private readonly AnimationPlayerComponent _animationPlayerComponent;
        private readonly BRITEVEX.AnimationPlayer.Contracts.IChannelControllable _player;
        /// <summary>
        /// Intro, per-reel and exit animations are all queued in this one channel, so they play one
        /// after another and CancelAllUfoAnimations can stop them together.
        /// </summary>
        private const string UfoAnimationChannel = @"UfoAnimationChannel";
        /// <summary>
        /// Set when an intro starts and cleared by ResetUfoAnimationsStates, so a cancel that
        /// arrives after the channel has finished still resets the items.
        /// </summary>
        private bool ShouldCleanAnimations;
        private SoundPlayerNode _anticipationSpeedUpSound;

        public UfoFeatureComponent(IEventBusSubscriber eventBusSubscriber,
            AnimationPlayerComponent animationPlayerComponent, ReelEngineComponent reelEngineComponent)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _subscriptions = new List<IDisposable>();
            _player = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnLoad()
        {
            Resources.Build(ufoPath, () => SceneFactory.CreateAndInitialize<ContainerNode>(ufoPath));
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Both transitions stop or reset any UFO animation, before the next spin's request or
            // on an immediate stop.
            StateMachine.ImmediatelyStopToStop.Triggered += CancelAllUfoAnimations;
            StateMachine.IdleToMakeRequest.Triggered += CancelAllUfoAnimations;

            _ufoScene = (RenderStatesNode) Resources.Get(ufoPath);
            _ufo_holder = GameEnvironment.RootScene.BfSearch<ControlNode>("ufo_holder");
            _slotBackGround = GameEnvironment.RootScene.BfSearch<ControlNode>("slot_bg");
            _cover_reels = GameEnvironment.RootScene.BfSearch<ControlNode>("cover_reels");
            // First throws if the anticipation_speed_up container holds no SoundPlayerNode.
            _anticipationSpeedUpSound = GameEnvironment.Sounds.BfSearch<ContainerNode>("anticipation_speed_up")
                .FindByType<SoundPlayerNode>().First();
            // Relies on OnLoad having built the resource, since Resources.Get reads it.
            _ufo_holder.AddChild(_ufoScene);
        }

        protected override void OnStart()
        {
            _subscriptions.Add(_eventBusSubscriber.Subscribe<int>("AlienFarmers",
                @"AnticipationStarted",
                UfoIntroAnimation));

            _subscriptions.Add(_eventBusSubscriber.Subscribe<int>("AlienFarmers",
                @"UfoAnticipationWithLightning",
                DoUfoAnimationWithLightning));

            _subscriptions.Add(_eventBusSubscriber.Subscribe<int>("AlienFarmers",
                @"UfoAnticipationWithoutLightning",
                DoUfoAnimationWithoutLightning));

            _subscriptions.Add(_eventBusSubscriber.Subscribe<int>("AlienFarmers",
                @"AnticipationFinished",
                UfoExitAnimation));
        }

        private void UfoIntroAnimation(int reelNoStoppedInAnticipation)
        {
            ShouldCleanAnimations = true;
            // Example: reel index 2 selects item_3.
            var currentItem = _ufo_holder.BfSearch<ControlNode>($"item_{reelNoStoppedInAnticipation + 1}");
            _player.AddInChannel(UfoAnimationChannel, PlayIntroAnimation(currentItem));
            _player.PlayChannel(UfoAnimationChannel);
        }

        // Command in StateMachine -> Node.StateMachine.ImmediatelyStopToStop
        // But Ufo behavior was written separate Node, see PlayIntroAnimation and etc
        private void CancelAllUfoAnimations(Monosyne.Events.Event e)
        {
            var state = _player.GetChannelState(UfoAnimationChannel);
            // A playing or blocked channel is stopped first, because the reset below plays in a
            // separate temporary channel.
            if (state.Status == ChannelStatus.Playing
                || state.Status == ChannelStatus.Blocked)
            {
                _player.StopChannel(UfoAnimationChannel);
                ResetUfoAnimationsStates();
                return;
            }

            // When the channel is idle, the items are reset only if an intro has played since the
            // last reset.
            if (ShouldCleanAnimations)
            {
                ResetUfoAnimationsStates();
            }
        }

        private void ResetUfoAnimationsStates()
        {
            var resetAnimation = ParallelActionBuilder.CreateActionBuilder();
            // Covers item_1 to item_5, one per reel, returning each to default in parallel while
            // waiting for cover_reels to reach default.
            for (var i = 1; i <= 5; i++)
            {
                var node = _ufo_holder.BfSearch<ControlNode>($"item_{i}");
                resetAnimation.Add(new ChangeStateAction("default", () => node.StateMachine, false));
            }

            resetAnimation.Add(new WaitStateAction("default", new StateMachineSource(() => _cover_reels.StateMachine)));
            // A temporary channel keeps the reset apart from UfoAnimationChannel, which may just
            // have been stopped.
            _player.PlayInTemporaryChannel(resetAnimation.Build());
            ShouldCleanAnimations = false;
        }

        private void UfoExitAnimation(int reelNoStoppedInAnticipation)
        {
            var action = SeriesActionBuilder.CreateActionBuilder();

            // Exits the UFO on the given reel and on every later reel up to reel 4, in series. For
            // example, reel 3 plays item_4 and then item_5. A reel above 4 skips the loop and only
            // dispatches the event.
            for (var i = reelNoStoppedInAnticipation; i <= 4; i++)
            {
                var currentItem = _ufo_holder.BfSearch<ControlNode>($"item_{i + 1}");
                action.Add(PlayExitAnimation(currentItem));
            }

            // Runs after the exits, so the mega win is shown once the UFOs have left.
            action.Add(new RunCommandAction(
                new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new ShowMegaWinAfterAnticipationFinishEvent())));

            _player.AddInChannel(UfoAnimationChannel, action.Build());
            _player.PlayChannel(UfoAnimationChannel);
        }

        private void DoUfoAnimationWithLightning(int reelNoStoppedInAnticipation)
        {
            DoUfoAnimation(reelNoStoppedInAnticipation, true);
        }

        private void DoUfoAnimationWithoutLightning(int reelNoStoppedInAnticipation)
        {
            DoUfoAnimation(reelNoStoppedInAnticipation, false);
        }


        private void DoUfoAnimation(int reelNoStoppedInAnticipation, bool withLightning)
        {
            var currentItem = _ufo_holder.BfSearch<ControlNode>($"item_{reelNoStoppedInAnticipation + 1}");
            // Queued behind any earlier animation in the channel, so per-reel animations keep reel
            // order.
            _player.AddInChannel(UfoAnimationChannel,
                PlayUfoAnimation(currentItem, withLightning, reelNoStoppedInAnticipation));
            _player.PlayChannel(UfoAnimationChannel);
        }

        //Play Intro animation in first Ufo
        private AbstractIntervalAction PlayIntroAnimation(ControlNode currentItem)
        {
            var action = SeriesActionBuilder.CreateActionBuilder();
            var introAction = ParallelActionBuilder.CreateActionBuilder();
            introAction.Add(
                new WaitStateAction("intro", new StateMachineSource(() => currentItem.StateMachine)));
            // The speed-up sound starts in parallel with the intro state.
            introAction.Add(new PlaySoundAction(_anticipationSpeedUpSound));
            action.Add(introAction.Build());
            action.Add(new ChangeStateAction("fly", () => currentItem.StateMachine, false));

            return action.Build();
        }

        private AbstractIntervalAction PlayUfoAnimation(ControlNode currentItem,
            bool withLightning, int reelNoStoppedInAnticipation)
        {
            var animation = SeriesActionBuilder.CreateActionBuilder();

            // With lightning, cover_reels moves to the reel{n+1} state, the item to win and the
            // background to blink together, before the fly step.
            if (withLightning)
            {
                var changeToReelState = ParallelActionBuilder.CreateActionBuilder();
                changeToReelState.Add(new WaitStateAction($"reel{reelNoStoppedInAnticipation + 1}",
                    new StateMachineSource(() => _cover_reels.StateMachine)));
                
                changeToReelState.Add(new WaitStateAction("win",
                    new StateMachineSource(() => currentItem.StateMachine)));
                changeToReelState.Add(new ChangeStateAction("blink", () => _slotBackGround.StateMachine, false));
                animation.Add(changeToReelState.Build());
            }


            var flyToTarget = ParallelActionBuilder.CreateActionBuilder();
            flyToTarget.Add(new WaitStateAction("fly", new StateMachineSource(() => currentItem.StateMachine)));

            // No speed-up sound plays on reel 4, the last reel, where the anticipation ends
            // instead.
            if (reelNoStoppedInAnticipation != 4)
            {
                flyToTarget.Add(new PlaySoundAction(_anticipationSpeedUpSound));    
            }
            
            animation.Add(flyToTarget.Build());
            // On reel 4 the mega-win event is dispatched here. After that reel the presenter ends
            // the anticipation without publishing AnticipationFinished unless the reel is
            // deactivated.
            if (reelNoStoppedInAnticipation == 4)
            {
                animation.Add(new RunCommandAction(
                    new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new ShowMegaWinAfterAnticipationFinishEvent())));
            }

            // Each per-reel animation ends by bringing cover_reels back to default.
            animation.Add(new WaitStateAction("default", new StateMachineSource(() => _cover_reels.StateMachine)));
            return animation.Build();
        }

        //plays animation last ufo
        private static AbstractIntervalAction PlayExitAnimation(ControlNode currentItem)
        {
            var action = SeriesActionBuilder.CreateActionBuilder();
            var exitAction = ParallelActionBuilder.CreateActionBuilder();
            // The item flies off and then returns to default.
            exitAction.Add(new WaitStateAction("fly", new StateMachineSource(() => currentItem.StateMachine)));
            action.Add(exitAction.Build());
            action.Add(new ChangeStateAction("default", () => currentItem.StateMachine, false));
            return action.Build();
        }

        protected override void OnDispose()
        {
            // Undoes OnInitialize and OnStart: detaches the UFO scene, ends the event
            // subscriptions and unhooks both transition handlers.
            _ufo_holder.RemoveAllChildren();
            _subscriptions.DisposeAll();
            StateMachine.ImmediatelyStopToStop.Triggered -= CancelAllUfoAnimations;
            StateMachine.IdleToMakeRequest.Triggered -= CancelAllUfoAnimations;
            base.OnDispose();
        }
    }
}
