/*
 * Builds the interval actions that show reel anticipation. EachReelAnim receives the game field,
 * the stopped reel, the reel event that fired and an event bus publisher. StartAnim and EndAnim
 * frame the anticipation. Each of them takes feature view info and an action feature context, and
 * Init sets the presenter up from a base init context.
 */
using EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract
{
    public interface IAnticipatorPresenter
    {
        /// <summary>
        /// Animation for one reel
        /// </summary>
        AbstractIntervalAction EachReelAnim(
            int gameFieldIndex,
            int stoppedReelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext,
            ReelEventTrigger reelEventTrigger,
            IEventBusPublisher eventBusPublisher
            );

        /// <summary>
        /// Animation for the anticipation itself (on/off)
        /// </summary>
        AbstractIntervalAction StartAnim(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext);

        /// <summary>
        /// Counterpart of StartAnim; it takes the same two arguments.
        /// </summary>
        AbstractIntervalAction EndAnim(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext);

        void Init(BaseAnticipatorInitContext context);
    }
}
