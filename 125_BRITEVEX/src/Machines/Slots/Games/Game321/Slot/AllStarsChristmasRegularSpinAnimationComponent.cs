/*
 * Adds snowball wilds to regular spins. The stop transition is registered through the slot event
 * dispatcher as a factory. Its plan is therefore built when the transition runs, and it reads the
 * response current at that moment. The start transition is set as a lazy animation on the
 * idle-to-request step.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.FreeFallSlot;

namespace BRITEVEX.Machines.Slots.Games.Game321.Slot
{
    internal class AllStarsChristmasRegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        private readonly AllStarsChristmasSnowballAnimationComponent _snowballAnimationComponent;

        public AllStarsChristmasRegularSpinAnimationComponent(AllStarsChristmasSnowballAnimationComponent snowballAnimationComponent)
            : base(null)
        {
            _snowballAnimationComponent = snowballAnimationComponent;
        }

        protected override void CreateStopAnimation(global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<Networking.Model.SpinResponseEx> sm, BaseActionPlanBuilder apb)
        {
            // Snowball wilds play before the anticipation behaviour. ActivateWildAnimation
            // rewrites the view reels while the plan is built, drawing replacement icons from the
            // regular spin reels.
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent(
                nameof(sm.MakeRequestToStopRegularSpin),
                "default",
                () => new SequenceInterval(
                    _snowballAnimationComponent.SnowballAnimationActivator.ActivateWildAnimation(CurrentResponse.ViewReels, StartGameResponse.SpinedReels), 
                    apb.CheckAnticipationsBehavior(CurrentResponse.ViewReels, GameEnvironment.GameConfig.AnticipationConfig, GetRegularSpinConfig(), GetRegularSoundModel()))));
        }

        protected override void CreateStartSpinAnimation(global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<Networking.Model.SpinResponseEx> sm, BaseActionPlanBuilder apb)
        {
            // Unlike the free-spin start, this always removes all sticky icon entities, whether or
            // not game mania is enabled.
            sm.IdleToMakeRequest.SetLazyAnimation(() => new SequenceInterval(
                _snowballAnimationComponent.SnowballAnimationActivator.ForceStopWildAnimation(),
                apb.BuildStartSpinPlan(GetRegularSpinConfig(), GetRegularSoundModel(), GameEnvironment.GameConfig.AnticipationConfig)));
        }
    }
}
