/*
 * Adds Sorcerer Elements animations to the regular-spin flow. During initialize it sets lazy
 * animations on two state machine transitions. Bonus-to-idle plays the Bagua reset set, and
 * init-to-idle shows the promo welcome popup when promotions are enabled. Between OnStart and
 * OnStop it also listens for the init-to-idle trigger and plays the Bagua recovery set in a
 * temporary player channel.
 */
using Monosyne.Actions.Interval;
using Monosyne.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.StateMachineTransitions;

namespace BRITEVEX.Machines.Games.Game407.Slot.AnimationComponents
{
    internal class SorcererElementsRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;
        private readonly PromotionComponentBase _promotionComponent;

        /// <summary>
        /// Read once in OnInitialize; ShowPromoMessege uses this cached value, so later changes to
        /// the promotion state do not affect the popup.
        /// </summary>
        private bool _isPromoEnabled;

        public SorcererElementsRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            PromotionComponentBase promotionComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _promotionComponent = promotionComponent;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            GameEnvironment.GameStateMachine.BonusToIdle.SetLazyAnimation(BuildBonusToIdle);
            _isPromoEnabled = _promotionComponent.IsPromoEnabled();

            // The promo flag is cached before this runs, so ShowPromoMessege already sees the
            // current value whenever the transition builds it.
            GameEnvironment.GameStateMachine.InitToIdle.SetLazyAnimation(ShowPromoMessege);
        }

        private AbstractIntervalAction ShowPromoMessege()
        {
            var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            // The popup action is added only when promotions were enabled at initialize time.
            builder.AddIf(
                _isPromoEnabled,
                new ShowPopupAction(
                    "ShowWelcomeGameManiaPopupEvent",
                    GameEnvironment.SlotEventDispatcher)
            );

            return builder.Build();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Subscribed in OnStart and removed in OnStop, so recovery animations play only while
            // the component is started.
            StateMachine.InitToIdle.Triggered += InitToIdleOnTriggered;
        }

        protected override void OnStop()
        {
            StateMachine.InitToIdle.Triggered -= InitToIdleOnTriggered;
            base.OnStop();
        }

        /// <summary>
        /// Plays the recovery set in a temporary channel when init-to-idle fires, in addition to
        /// the lazy promo animation on the same transition.
        /// </summary>
        private void InitToIdleOnTriggered(Event @event)
        {
            var initRecoveryAnimation = FeaturesEventDto.GetAnimationById("BaguaCollection", "Recovery Set");
            _animationPlayer.PlayInTemporaryChannel(initRecoveryAnimation);
        }

        private AbstractIntervalAction BuildBonusToIdle()
        {
            var animation = FeaturesEventDto.GetAnimationById("BaguaCollection", "Reset Set");
            return animation;
        }
    }
}
