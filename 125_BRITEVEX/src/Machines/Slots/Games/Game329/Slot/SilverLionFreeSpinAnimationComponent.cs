/*
 * Free spin animation component that puts the super stack big video preparation in front of the
 * stop animations. OnInitialize builds a super stack detector from the grid size and wild icons
 * and sets the gift spin stop animation. The free spin stop override wraps the base animation in
 * the same way through SilverLionUtils.AppendDecodeAction, using the big video from the action
 * plan builder component.
 */
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using BRITEVEX.Machines.Slots.Extensions;
using BRITEVEX.Machines.Slots.Components.Animations;

namespace BRITEVEX.Machines.Slots.Games.Game329.Slot
{
    class SilverLionFreeSpinAnimationComponent : FreespinAnimationComponent
    {
        private readonly SilverLionActionPlanBuilderComponent _apbComponent;
        private readonly MachinesEventAggregator _aggregator;
        private ResponseSuperStackDetector _detector;

        public SilverLionFreeSpinAnimationComponent(SilverLionActionPlanBuilderComponent apbComponent, MachinesEventAggregator aggregator) : base(null)
        {
            _apbComponent = apbComponent;
            _aggregator = aggregator;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            _detector = new ResponseSuperStackDetector(new Monosyne.Size(Params.SlotColumns, Params.SlotRows), Params.WildIcons);
            // The lazy animation receives the response r, so anticipation and super stack
            // detection use that response's view reels. It depends on _detector being assigned on
            // the line above.
            StateMachine.MakeRequestToStopGift.SetLazyAnimation(r => SilverLionUtils.AppendDecodeAction(apb.CheckAnticipationsBehavior(r.ViewReels, GameEnvironment.GameConfig.AnticipationConfig, GameEnvironment.GameConfig.GiftSpinConfig, GameEnvironment.FreeSpinSoundModel), r, _detector, _aggregator, _apbComponent.BigVideo));
        }

        protected override AbstractIntervalAction MakeRequestToStopFreeSpinsAnimation(BaseActionPlanBuilder apb, SpinResponseEx current, SpinResponseEx previous)
        {
            return SilverLionUtils.AppendDecodeAction(base.MakeRequestToStopFreeSpinsAnimation(apb, current, previous), current, _detector, _aggregator, _apbComponent.BigVideo);
        }
    }
}
