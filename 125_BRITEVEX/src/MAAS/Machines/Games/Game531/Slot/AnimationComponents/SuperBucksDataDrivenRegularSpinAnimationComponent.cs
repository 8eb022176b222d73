/*
 * Changes the regular-spin animation in two ways. Win-line animation is skipped when the "Win
 * Lines" feature is available and the general win is not meant to play after a bonus. After the
 * win lines, the bottom panel is disabled and the personal jackpot popup runs, and the popup
 * re-enables the panel when it ends.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.AnimationComponents
{
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using BRITEVEX.Machines;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
    using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
    using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

    public class SuperBucksDataDrivenRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        /// <summary>
        /// Shared popup component that holds the won-jackpot data; it has to be the same instance
        /// whose OnInitialize subscribed to the popup event, or it will never report a win.
        /// </summary>
        private readonly SuperBucksPersonalJackpotPopupAnimationComponent _jackpotPopupAnimationComponent;

        public SuperBucksDataDrivenRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator
            , ReelsAnimationBuilderComponent reelsAnimationBuilderComponent
            , SuperBucksPersonalJackpotPopupAnimationComponent jackpotPopupAnimationComponent
            , ArtEngineComponent artMainEngine = null
            ) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _jackpotPopupAnimationComponent = jackpotPopupAnimationComponent;
        }

        protected override AbstractIntervalAction BuildRegularLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse,
            PlayAnimationContext playAnimationContext, bool playGeneralWinAfterBonus = true)
        {
            // When the "Win Lines" feature is available and the caller passes false, an empty
            // series action is returned so no regular line animation plays; in any other
            // combination the base animation is built as usual.
            if (FeaturesEventDto.GetFeatureBuilderInfo("Win Lines").IsAvailable && !playGeneralWinAfterBonus)
            {
                return SeriesActionBuilder.CreateActionBuilder().Build();
            }

            return base.BuildRegularLineAnimation(currentResponse, previousResponse, playAnimationContext, playGeneralWinAfterBonus);
        }

        protected override AbstractIntervalAction BuildAutospinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse,
            PlayAnimationContext playAnimationContext)
        {
            // Same rule as for regular spins, but the decision comes from the
            // PlayGeneralWinLinesAfterBonus property instead of a parameter.
            if (FeaturesEventDto.GetFeatureBuilderInfo("Win Lines").IsAvailable && !PlayGeneralWinLinesAfterBonus)
            {
                return SeriesActionBuilder.CreateActionBuilder().Build();
            }

            return base.BuildAutospinsLineAnimation(currentResponse, previousResponse, playAnimationContext);
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            var seriesBuilder = SeriesActionBuilder.CreateActionBuilder();
            seriesBuilder.Add(base.GetFeatureAnimationAfterWinLines());
            // The panel is disabled before the popup and its enable action is handed to the popup,
            // which runs it at the end; with no jackpot, the popup returns only that enable
            // action, so the panel is never left disabled.
            seriesBuilder.Add(GetDisableBottomPanelAction());
            seriesBuilder.Add(_jackpotPopupAnimationComponent.ShowJackpotPopupAnimation(GetEnableBottomPanelAction()));
            return seriesBuilder.Build();
        }
    }
}
