/*
 * Builds a wait that ends when a button is released. Build creates the wait and subscribes to the
 * button's touch events, and the first up event marks the wait skipped and unsubscribes.
 */
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine.BaseGame;

namespace BRITEVEX.AnimationActions
{
    public class WaitForButtonClickedAction : BaseAction
    {
        private readonly WidgetNode _buttonNode;
        private WaitAction _waitAction;

        public WaitForButtonClickedAction(WidgetNode buttonNode)
        {
            _buttonNode = buttonNode;
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction Build()
        {
            _waitAction = new WaitAction();
            _buttonNode.TouchEvent += ButtonNodeOnTouchEvent;
            return _waitAction;
        }

        private void ButtonNodeOnTouchEvent(WidgetNode widgetNode, AbstractTouchEvent abstractTouchEvent)
        {
            // Any touch event other than UpEvent is ignored.
            if (abstractTouchEvent is UpEvent)
            {
                _waitAction.Skip = true;
                _buttonNode.TouchEvent -= ButtonNodeOnTouchEvent;
            }
        }

        public override void End()
        {
            // Unsubscribes again in case End comes before any release; removing a handler that is
            // not attached has no effect.
            _buttonNode.TouchEvent -= ButtonNodeOnTouchEvent;
            base.End();
        }
    }
}
