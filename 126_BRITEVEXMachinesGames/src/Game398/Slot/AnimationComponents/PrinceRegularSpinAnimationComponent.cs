/*
 * Adds the jackpot and fly-icon animations to regular spins and registers the animation for the
 * bonus-to-idle transition. Before win lines, both builders run in parallel, and the fly-icon one
 * is given the bottom panel enable action. After the reels stop, the fly-icon builder decides
 * whether to disable the panel ahead of time.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon;
using BRITEVEX.Machines.Games.Game398.Slot.Jackpot;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots;

namespace BRITEVEX.Machines.Games.Game398.Slot.AnimationComponents
{
    class PrinceRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        readonly PrinceJackpotAnimationBuilder _jackpotAnimation;
        readonly PrinceFlyIconAnimationBuilder _flyIconAnimation;

        /// <summary>
        /// Registers a builder function, not a ready action, so the JackpotIndication update is
        /// built only when the bonus-to-idle transition asks for it.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            GameEnvironment.GameStateMachine.BonusToIdle.SetLazyAnimation(BuildBonusToIdle);
        }

        public PrinceRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _jackpotAnimation = new PrinceJackpotAnimationBuilder();
            _flyIconAnimation = new PrinceFlyIconAnimationBuilder();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var actionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            // Unlike the scatter and bonus components, the regular spin passes the real enable
            // action, so the fly-icon animation itself re-enables the panel.
            actionBuilder.Add(_flyIconAnimation.GetFeatureAnimationBeforeWinLines(FeaturesEventDto, GetEnableBottomPanelAction()));
            actionBuilder.Add(_jackpotAnimation.GetFeatureAnimationBeforeWinLines(FeaturesEventDto));
            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // Pairs with the enable action above: the fly-icon builder gets the disable action to
            // use after the reels stop.
            return _flyIconAnimation.PreventiveBottomPanelDisable(FeaturesEventDto, GetDisableBottomPanelAction());
        }
        
        private AbstractIntervalAction BuildBonusToIdle()
        {
            return FeaturesEventDto.GetAnimationById("JackpotIndication", "Update Set");
        }                    
    }
}
