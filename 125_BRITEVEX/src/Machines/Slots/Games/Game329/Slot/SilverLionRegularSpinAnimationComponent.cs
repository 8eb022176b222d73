/*
 * Regular spin animation component that registers the regular spin stop animation with the super
 * stack big video preparation in front. OnInitialize builds the detector. CreateStopAnimation
 * dispatches a registration event for the MakeRequestToStopRegularSpin transition under the name
 * default.
 */
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;

namespace BRITEVEX.Machines.Slots.Games.Game329.Slot
{
    class SilverLionRegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        private readonly SilverLionActionPlanBuilderComponent _apbComponent;
        private readonly MachinesEventAggregator _aggregator;
        private ResponseSuperStackDetector _detector;

        public SilverLionRegularSpinAnimationComponent(SilverLionActionPlanBuilderComponent apbComponent, MachinesEventAggregator aggregator) : base(null)
        {
            _apbComponent = apbComponent;
            _aggregator = aggregator;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _detector = new ResponseSuperStackDetector(new Monosyne.Size(Params.SlotColumns, Params.SlotRows), Params.WildIcons);
        }

        protected override void CreateStopAnimation(GameStateMachine<SpinResponseEx> sm, BaseActionPlanBuilder apb)
        {
            // The factory reads CurrentResponse when it is invoked, so each stop uses the latest
            // response's view reels together with the regular spin config and sound model.
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent(nameof(sm.MakeRequestToStopRegularSpin), "default", () => SilverLionUtils.AppendDecodeAction(apb.CheckAnticipationsBehavior(CurrentResponse.ViewReels, GameEnvironment.GameConfig.AnticipationConfig, GetRegularSpinConfig(), GetRegularSoundModel()), CurrentResponse, _detector, _aggregator, _apbComponent.BigVideo)));
        }
    }
}
