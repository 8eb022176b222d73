// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink.TwinkAllPreviousStopAnticipatorReelPresenter is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink
{
    public partial class TwinkAllPreviousStopAnticipatorReelPresenter
    {
        public TwinkAllPreviousStopAnticipatorReelPresenter() { }
        public virtual dynamic EachReelAnimInternal(int gameFieldIndex, int stoppedReelIndex, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext actionFeatureContext, global::EventBus.IEventBusPublisher eventBusPublisher) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction EachReelAnim(int gameFieldIndex, int stoppedReelIndex, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext actionFeatureContext, global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component.ReelEventTrigger reelEventTrigger, global::EventBus.IEventBusPublisher eventBusPublisher) => default;
        public TwinkAllPreviousStopAnticipatorReelPresenter(string arg0, int[] anticipatorsIds, bool arg2) { }
    }
}
