// Stand-in: machine 442's border reel anticipation presenter is not in the tree; the plain one: it keeps the reel event
// trigger and game field it is given and plays nothing (the border animation is the machine's art).
using EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;

namespace BRITEVEX.Machines.Games.Game442.Slot.Anticipation
{
    public class BorderReelAnimationAnticipatorPresenter : IAnticipatorPresenter
    {
        private readonly ReelEventTrigger _eventTrigger;
        private readonly int _gameFieldIndex;

        public BorderReelAnimationAnticipatorPresenter(ReelEventTrigger eventTrigger, int gameFieldIndex)
        {
            _eventTrigger = eventTrigger;
            _gameFieldIndex = gameFieldIndex;
        }

        public AbstractIntervalAction EachReelAnim(int gameFieldIndex, int stoppedReelIndex, IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext, ReelEventTrigger reelEventTrigger, IEventBusPublisher eventBusPublisher) => new EmptyIntervalAction(0);

        public AbstractIntervalAction StartAnim(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext) => new EmptyIntervalAction(0);

        public AbstractIntervalAction EndAnim(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext) => new EmptyIntervalAction(0);

        public void Init(BaseAnticipatorInitContext context)
        {
        }
    }
}
