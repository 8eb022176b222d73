// Stand-in for the Monosyne engine's button: Clicked is raised when a touch is released on it.
using System;
using Monosyne.Events;

namespace Monosyne.Scene.V3.Widgets
{
    public class ButtonNode : WidgetNode
    {
        public ButtonNode(Game game) : base(game)
        {
        }

        public event Action Clicked;

        protected override void OnTouch(AbstractTouchEvent touchEvent)
        {
            if (touchEvent is UpEvent)
                Clicked?.Invoke();
        }
    }
}
