/*
 * Extends the cash-slot respin animation flow with a slot background change, a respin counter
 * display and two optional anticipation features. OnInitialize finds the scene nodes and installs
 * lazy animations on the transitions from idle and from bonus into begin-respins, and on the
 * begin-respins-to-respins transition. The Build overrides combine the base respin animations with
 * the LastIconInRow and DelayJackpot anticipation sets, each added only when FeaturesEventDto
 * reports it available. The background switches to the free-spin state when respins start or are
 * recovered and back to the default state when they end. A coin-grab win popup event first
 * publishes a close-all-popups event.
 */
namespace BRITEVEX.Machines.Games.Game469.Slot.AnimationComponents
{
    using Core.Controllers.Infra.Events;
    using Slots.Games.Common.Actions.Builders;
    using Slots.Games.Common.ReelActions;
    using Slots.Games.Common.CashSlotComponents.AnimationComponents;
    using Slots.Games.Common.CashSlotComponents.MultiReelTypes;
    using global::Monosyne.Actions;
    using global::Monosyne.Actions.Interval;
    using global::Monosyne.Scene.V3;
    using global::EventBus;
    using global::EventBus.Extensions;
    using GameStateMachine;
    using Networking.Model;
    using global::Monosyne.Fsm;
    using Slots;
    using BRITEVEX.AnimationActions;
    using BRITEVEX.AnimationActions.StateMachine;
    using BRITEVEX.AnimationActions.Text;

    class VeniceJackpotRespinAnimationComponent : CashSlotRespinAnimationComponent
    {
        /// <summary>
        /// Used only to publish the event that closes all coin-grab popups.
        /// </summary>
        readonly IEventBusPublisher _eventBusPublisher;
        ControlNode _reels;
        ControlNode _background;
        /// <summary>
        /// _textContainer carries the respin text state set by SetStartFSIndicator; _explosion is
        /// needed only to locate _textBox.
        /// </summary>
        ControlNode _textContainer, _explosion;
        AbstractNode _textBox;

        public VeniceJackpotRespinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            MultiIndependentReelEngineEventSystemComponent engineComponent,
            IEventBusPublisher eventBusPublisher)
            : base(machinesEventAggregator,
                reelsAnimationBuilderComponent,
                engineComponent)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        /// <summary>
        /// Every added part runs in parallel with the base immediate-stop animation: the
        /// LastIconInRow animation set and the DelayJackpot show set, each only if available.
        /// </summary>
        public override AbstractIntervalAction BuildImmediatelyStopToStopAnimation()
        {
            var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            builder.Add(base.BuildImmediatelyStopToStopAnimation());
            if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.LastIconInRowAnticipationFeature))
            {
                builder.Add(FeaturesEventDto.GetAnimationById(FeatureIds.LastIconInRowAnticipationFeature, SetIds.AnimationSet));
            }
            if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.DelayJackpotAnticipationFeature))
            {
                builder.Add(FeaturesEventDto.GetAnimationById(FeatureIds.DelayJackpotAnticipationFeature, SetIds.ShowSet));
            }
            return builder.Build();
        }

        protected override bool HandleEvent(IEvent e)
        {
            // The close-all-popups event is published before base handling of the coin-grab popup
            // event.
            if (SlotEventDispatcher.SimpleEventWithId.IsSimpleEvent(e, SlotEventContainer.ShowWinCoinGrabPopupEvent))
            {
                _eventBusPublisher.PublishSimple(VeniceJackpotCoinGrabFeature.NameSpace, VeniceJackpotCoinGrabFeature.CloseAllPopupsEventId);
            }
            return base.HandleEvent(e);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            var container = GameEnvironment.RootScene;
            _reels = container.BfSearch<ControlNode>("reels");
            _background = container.BfSearch<ControlNode>("slot_bg");
            _textContainer = container.BfSearch<ControlNode>("respin");
            _explosion = container.BfSearch<ControlNode>("explosion");
            // The text box is searched only inside the explosion subtree, so the explosion lookup
            // must come first.
            _textBox = _explosion.BfSearch<AbstractNode>("numm_fs");

            // Both entries into begin-respins share the same field-change animation; the
            // transition into respins gets the anticipation intro.
            var stateMachine = (VeniceJackpotExtendedGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;
            stateMachine.IdleToBeginRespin.SetLazyAnimation(ChangeGameFieldAnimation);
            stateMachine.BonusToBeginRespin.SetLazyAnimation(ChangeGameFieldAnimation);
            stateMachine.BeginRespinsToRespins.SetLazyAnimation(BeginRespinsToRespinsAction);
        }

        /// <summary>
        /// In recovery, all parts start in parallel: background to free-spin, the base recovery
        /// animation, the LastIconInRow animation set and the DelayJackpot intro and show sets.
        /// </summary>
        protected override AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            builder.Add(ChangeSlotBackground(SlotogramIdConstants.GridStateIds.FreeSpin));
            builder.Add(base.BuildInitToRespinsRecoveryAnimation(currentResponse, previousResponse));
            if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.LastIconInRowAnticipationFeature))
            {
                builder.Add(FeaturesEventDto.GetAnimationById(FeatureIds.LastIconInRowAnticipationFeature, SetIds.AnimationSet));
            }
            if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.DelayJackpotAnticipationFeature))
            {
                builder.Add(FeaturesEventDto.GetAnimationsById(FeatureIds.DelayJackpotAnticipationFeature, SetIds.IntroSet, SetIds.ShowSet));
            }
            return builder.Build();
        }

        /// <summary>
        /// The background switches to free-spin only after the base begin-respins animation.
        /// </summary>
        protected override AbstractIntervalAction BuildStopToBeginRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
            => new QuickSeriesAction
            (
                base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse),
                ChangeSlotBackground(SlotogramIdConstants.GridStateIds.FreeSpin)
            );

        /// <summary>
        /// The parallel group contains the base end animation plus any available anticipation
        /// parts, and the background returns to default only after that group. For example, with
        /// only DelayJackpot available, its show and end sets play in order alongside the base
        /// animation, and then the background is reset.
        /// </summary>
        protected override AbstractIntervalAction BuildStopToEndRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateQuickSeriesActionBuilder(FeaturesEventDto);
            var parallelBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.LastIconInRowAnticipationFeature))
            {
                parallelBuilder.Add(FeaturesEventDto.GetAnimationById(FeatureIds.LastIconInRowAnticipationFeature, SetIds.HideSet));
            }
            if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.DelayJackpotAnticipationFeature))
            {
                parallelBuilder.Add(new SeriesAction
                (
                    FeaturesEventDto.GetAnimationById(FeatureIds.DelayJackpotAnticipationFeature, SetIds.ShowSet),
                    FeaturesEventDto.GetAnimationById(FeatureIds.DelayJackpotAnticipationFeature, SetIds.EndSet)
                ));
            }
            parallelBuilder.Add(base.BuildStopToEndRespinsAnimation(currentResponse, previousResponse));
            builder.AppendBuilder(parallelBuilder);
            builder.Add(ChangeSlotBackground(SlotogramIdConstants.GridStateIds.Default));
            return builder.Build();
        }

        /// <summary>
        /// For each respin stop, the available anticipation animations come first and the base stop
        /// animation follows in series.
        /// </summary>
        protected override AbstractIntervalAction BuildStopToRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateQuickSeriesActionBuilder(FeaturesEventDto);
            if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.LastIconInRowAnticipationFeature))
            {
                builder.Add(FeaturesEventDto.GetAnimationById(FeatureIds.LastIconInRowAnticipationFeature, SetIds.AnimationSet));
            }
            if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.DelayJackpotAnticipationFeature))
            {
                builder.Add(FeaturesEventDto.GetAnimationById(FeatureIds.DelayJackpotAnticipationFeature, SetIds.ShowSet));
            }
            builder.Add(base.BuildStopToRespinsAnimation(currentResponse, previousResponse));
            return builder.Build();
        }

        /// <summary>
        /// The parallel action is built inside a lambda given to GCFriendlyLazyAction, so the
        /// respin count is read when that lambda runs, not when OnInitialize sets up the
        /// transition.
        /// </summary>
        private AbstractIntervalAction ChangeGameFieldAnimation() 
            => new GCFriendlyLazyAction(() 
                => new ParallelInterval
                (
                    ChangeSlotBackground(SlotogramIdConstants.GridStateIds.FreeSpin),
                    SetStartFSIndicator()
                )
            );

        /// <summary>
        /// Returns an empty series when neither anticipation feature is available.
        /// </summary>
        private AbstractIntervalAction BeginRespinsToRespinsAction()
        {
            var builder = CompositeActionBuilder.CreateQuickSeriesActionBuilder(FeaturesEventDto);
            if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.LastIconInRowAnticipationFeature))
            {
                builder.Add(FeaturesEventDto.GetAnimationById(FeatureIds.LastIconInRowAnticipationFeature, SetIds.AnimationSet));
            }
            if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.DelayJackpotAnticipationFeature))
            {
                builder.Add(FeaturesEventDto.GetAnimationsById(FeatureIds.DelayJackpotAnticipationFeature, SetIds.IntroSet, SetIds.ShowSet));
            }
            return builder.Build();
        }

        private AbstractIntervalAction ChangeSlotBackground(string state)
            => new ParallelInterval
            (
                new ChangeStateAction(state, () => _reels.StateMachine),
                new ChangeStateAction(state, () => _background.StateMachine)
            );

        /// <summary>
        /// Writes the configured respin count as text, for example 5 becomes "5", and switches the
        /// text container to its ReSpinMany state in parallel.
        /// </summary>
        private AbstractIntervalAction SetStartFSIndicator()
            => new ParallelInterval
            (
                new ChangeTextAction(StartSettings.RespinSpinsCount.ToString(), () => _textBox),
                new ChangeStateAction(SlotogramIdConstants.TextState.ReSpinMany, () => _textContainer.StateMachine)
            );
    }
}
