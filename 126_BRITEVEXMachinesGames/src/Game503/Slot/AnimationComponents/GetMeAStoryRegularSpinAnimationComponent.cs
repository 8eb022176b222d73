/*
 * Adds Game503's feature steps to the regular spin sequence that the data-driven base class
 * assembles. A single fly-icon builder handles the bottom panel: it is handed the disable action
 * right after the reels stop and the enable action in the step before win lines. The
 * JackpotIndication animation and reset sets follow that step. A CheckBoosterEnd event is
 * dispatched either before win lines or after them, depending on whether the Win Lines feature is
 * available.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game503.Slot.AnimationComponents
{
    public class GetMeAStoryRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        /// <summary>
        /// Created once per component and used by both the after-stop hook and the before-win-lines
        /// hook.
        /// </summary>
        private readonly PrinceFlyIconAnimationBuilder _flyIconAnimation;

        public GetMeAStoryRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _flyIconAnimation = new PrinceFlyIconAnimationBuilder();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            return _flyIconAnimation.PreventiveBottomPanelDisable(FeaturesEventDto, GetDisableBottomPanelAction());
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var sequenceActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            sequenceActionBuilder.Add(_flyIconAnimation.GetFeatureAnimationBeforeWinLines(FeaturesEventDto, GetEnableBottomPanelAction()));
            // The series builder runs its steps in the order they are added, so Anim Set plays
            // before Reset Set.
            sequenceActionBuilder.AddSetIfFeatureAvailable("JackpotIndication", "Anim Set");
            sequenceActionBuilder.AddSetIfFeatureAvailable("JackpotIndication", "Reset Set");

            // Without win lines, the after-win-lines hook below adds nothing. The booster check is
            // therefore dispatched here, and the two conditions never both hold.
            sequenceActionBuilder.AddIf(!FeaturesEventDto.IsFeatureAvailable("Win Lines"), CreateCheckBoosterEndAction());

            return sequenceActionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            var sequenceActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            sequenceActionBuilder.AddIfFeatureAvailable("Win Lines", CreateCheckBoosterEndAction());
            return sequenceActionBuilder.Build();
        }

        /// <summary>
        /// Both responses are ignored; leaving the bonus only runs the JackpotIndication Update
        /// Set.
        /// </summary>
        protected override AbstractIntervalAction BuildBonusToIdleAnimation(Networking.Model.SpinResponseEx currentResponse, Networking.Model.SpinResponseEx previousResponse)
        {
            var sequenceActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            sequenceActionBuilder.AddSetIfFeatureAvailable("JackpotIndication", "Update Set");
            return sequenceActionBuilder.Build();
        }

        private AbstractIntervalAction CreateCheckBoosterEndAction()
        {
            // The event is sent with null event data.
            return new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("CheckBoosterEnd", (IEventData)null), true);
        }
    }
}
