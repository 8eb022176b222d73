/*
 * Drives the free-spin animations of the slot. It layers data-driven icon replacement sets onto
 * the base free-spin sequences and switches the "wild_banner" node's state machine to the state
 * mapped from the response's free-spin mode. As reels stop, it also queues the stages of a
 * transition feature on one shared animation channel. Handlers for the game state machine are
 * attached in OnInitialize, while reel-engine handlers are attached in OnStart and detached in
 * OnStop. The _wasImmediatelyStopped flag is set on an immediate stop and cleared on each new
 * request, and it decides which stages the reel-stop handlers queue.
 */
using System.Collections.Generic;
using EventBus;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Games.Game456.Slot.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.SimpleAmimationComponents.BonusComponents;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using Monosyne.Actions.Interval;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;

namespace BRITEVEX.Machines.Games.Game456.Slot.AnimationComponents
{
    public class AmazeMeFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        /// <summary>
        /// Maps CurrentResponse.FreeSpinModeId to a banner state name. It is not assigned in this
        /// class, and UpdateBannerAnimation reads it with the indexer, so a mode id with no entry
        /// throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, string> FsModeMapping;
        private readonly DefaultMultiEngineReelEngineComponent _reelEngineEventSystemComponent;
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// True from an ImmediatelyStop entry until the next MakeRequest entry.
        /// </summary>
        private bool _wasImmediatelyStopped;
        /// <summary>
        /// Resolved in OnInitialize. The lambdas given to ChangeStateAction read this field when
        /// they are invoked, not when the action is constructed.
        /// </summary>
        private Monosyne.Scene.V3.ControlNode _wildBanner;

        public AmazeMeFreeSpinsAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            DefaultMultiEngineReelEngineComponent reelEngineEventSystemComponent,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusPublisher eventBusPublisher,
            ArtEngineComponent artMainEngine = null
        ) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _reelEngineEventSystemComponent = reelEngineEventSystemComponent;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusPublisher = eventBusPublisher;
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationBeforeGeneralWinLines()
        {
            return CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                    .AddAnimationSetIfFeatureAvailable("IconReplacementFeature", "Replace Set").Build();
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            return CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                    .AddAnimationSetIfFeatureAvailable("IconReplacementFeature", "Anim Set").Build();
        }

        /// <summary>
        /// Runs the base no-win delay in parallel with the icon replacement "Replace Set", so the
        /// replacement still plays on spins without winning lines.
        /// </summary>
        protected override Monosyne.Actions.Interval.AbstractIntervalAction GetNoWinLinesDelayAction()
        {
            return CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto)
                    .AddAction(base.GetNoWinLinesDelayAction())
                    .AddAnimationSetIfFeatureAvailable("IconReplacementFeature", "Replace Set").Build();
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction BuildBeginFreeSpinToFreeSpin()
        {
            return UpdateBannerAnimation();
        }


        /// <summary>
        /// Plays the icon replacement "Reset Set" alongside the base start-spin animation rather
        /// than after it.
        /// </summary>
        protected override Monosyne.Actions.Interval.AbstractIntervalAction BuildStartSpinAnimation()
        {
            return CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto)
                    .AddAction(base.BuildStartSpinAnimation())
                    .AddAnimationSetIfFeatureAvailable("IconReplacementFeature", "Reset Set").Build();
        }

        /// <summary>
        /// Puts the banner back to its "default" state before the base end-of-free-spins sequence
        /// runs.
        /// </summary>
        protected override Monosyne.Actions.Interval.AbstractIntervalAction BuildEndFreeSpinToIdle()
        {
            return SeriesActionBuilder.CreateActionBuilder()
                    .AddAction(new ChangeStateAction("default", () => _wildBanner.StateMachine))
                    .AddAction(base.BuildEndFreeSpinToIdle())
                    .Build();
        }

        /// <summary>
        /// On recovery into free spins, sets the banner to the restored mode's state first, then
        /// runs the base recovery sequence.
        /// </summary>
        protected override Monosyne.Actions.Interval.AbstractIntervalAction BuildInitToFreeSpinRecovery()
        {
            return SeriesActionBuilder.CreateActionBuilder()
                    .AddAction(UpdateBannerAnimation())
                    .AddAction(base.BuildInitToFreeSpinRecovery())
                    .Build();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _wildBanner = Scenes.ReelScene.FindById<Monosyne.Scene.V3.ControlNode>("wild_banner");

            var gameStateMachine = GameEnvironment.GameStateMachine;
            // An immediate stop queues the intro stage at once and raises the flag that changes
            // the reel-stop stages.
            gameStateMachine.ImmediatelyStop.Entering += ImmediatelyInitFeature;
            gameStateMachine.MakeRequest.Entering += MakeRequest;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Attached in OnStart and detached in OnStop, so reel stops only drive the transition
            // while the component is started.
            _reelEngineEventSystemComponent.ReelStopped += InitAndStartFeature;
            _reelEngineEventSystemComponent.SlotsStopped += ShowTransition;
        }

        protected override void OnStop()
        {
            _reelEngineEventSystemComponent.ReelStopped -= InitAndStartFeature;
            _reelEngineEventSystemComponent.SlotsStopped -= ShowTransition;

            base.OnStop();
        }
        
        private Monosyne.Actions.Interval.AbstractIntervalAction UpdateBannerAnimation()
        {
            // Example: with FsModeMapping holding {2: "x"} and FreeSpinModeId 2, the banner is
            // switched to state "x".
            return new ChangeStateAction(
                FsModeMapping[CurrentResponse.FreeSpinModeId],
                () => _wildBanner.StateMachine);
        }

        /// <summary>
        /// The flag set here suppresses the reel-3 start stage in InitAndStartFeature and makes the
        /// reel-4 sequence include the begin stage instead.
        /// </summary>
        private void ImmediatelyInitFeature()
        {
            _wasImmediatelyStopped = true;
            if (FeaturesEventDto.IsFeatureAvailable("AmazeTransitionFeature"))
            {
                InitAmazeFeature();
            }
        }

        private void MakeRequest()
        {
            _wasImmediatelyStopped = false;
        }

        /// <summary>
        /// Only reel indices 0, 3 and 4 act, and only while the transition feature is present.
        /// Example: on a normal stop of reels 0 to 4, Intro is queued at reel 0, Start at reel 3
        /// and End at reel 4, in that order on the same channel.
        /// </summary>
        private void InitAndStartFeature(EngineInfo engineInfo, int reel)
        {
            if (FeaturesEventDto.IsFeatureAvailable("AmazeTransitionFeature"))
            {
                if (reel == 0)
                {
                    InitAmazeFeature();
                }

                if (!_wasImmediatelyStopped && reel == 3)
                {
                    StartAmazeFeature();
                }

                if (reel == 4)
                {
                    ActivateIconOnLastReel();
                }
            }
        }

        /// <summary>
        /// The panel disable and "Begin Set" are added only after an immediate stop whose next spin
        /// is the first free spin. This stands in for the reel-3 stage that was skipped; "End Set"
        /// is added in every case.
        /// </summary>
        private void ActivateIconOnLastReel()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (_wasImmediatelyStopped && CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin)
            {
                actionBuilder
                    .AddAction(this.DisableBottomPanelByFeatureId(_eventBusPublisher, "AmazeTransitionFeature"))
                    .AddAnimationSetIfFeatureAvailable("AmazeTransitionFeature", "Begin Set");
            }

            actionBuilder
                .AddAnimationSetIfFeatureAvailable("AmazeTransitionFeature", "End Set");

            // The channel name must match exactly everywhere it is used, including the
            // WaitForChannelStopAction in the scatter component.
            _animationPlayer.AddInChannel(
                "AmazeTransitionChanel", 
                actionBuilder.Build());
            _animationPlayer.PlayChannel("AmazeTransitionChanel");
        }

        private void InitAmazeFeature()
        {
            _animationPlayer.AddInChannel(
                "AmazeTransitionChanel",
                FeaturesEventDto.GetAnimationById("AmazeTransitionFeature", "Intro Set"));
            _animationPlayer.PlayChannel("AmazeTransitionChanel");
        }

        private void StartAmazeFeature()
        {
            var startAnimation = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                .AddAction(this.DisableBottomPanelByFeatureId(_eventBusPublisher, "AmazeTransitionFeature"))
                .AddAnimationSetIfFeatureAvailable("AmazeTransitionFeature", "Start Set").Build();

            _animationPlayer.AddInChannel(
                "AmazeTransitionChanel",
                startAnimation);
            _animationPlayer.PlayChannel("AmazeTransitionChanel");
        }

        /// <summary>
        /// Runs once all slots stop. It plays "Anim Set" and then re-enables the bottom panel,
        /// undoing the disable queued by StartAmazeFeature or ActivateIconOnLastReel.
        /// </summary>
        private void ShowTransition(EngineInfo engineInfo)
        {
            if (FeaturesEventDto.IsFeatureAvailable("AmazeTransitionFeature"))
            {
                var animationBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                    .AddAnimationSetIfFeatureAvailable("AmazeTransitionFeature", "Anim Set")
                    .AddAction(this.EnableBottomPanelByFeatureId(_eventBusPublisher, "AmazeTransitionFeature", true));

                _animationPlayer.AddInChannel(
                    "AmazeTransitionChanel",
                    animationBuilder.Build());
                _animationPlayer.PlayChannel("AmazeTransitionChanel");
            }
        }
    }
}
