// Stand-in for the Monosyne engine's button base (Monosyne.Scene.V3.Widgets.AbstractButtonNode): a widget that takes
// touches as a button: Clicked is raised when a touch is released on it. The engine's ButtonNode is one.
using System;
using Monosyne.Events;

namespace Monosyne.Scene.V3.Widgets
{
    public abstract class AbstractButtonNode : WidgetNode
    {
        protected AbstractButtonNode(Game game) : base(game)
        {
        }

        public event Action Clicked;

        /// <summary>Clicks the button, as a player's touch released on it does.</summary>
        public void DoClick() => Clicked?.Invoke();

        protected override void OnTouch(AbstractTouchEvent touchEvent)
        {
            if (touchEvent is UpEvent)
                Clicked?.Invoke();
        }
    }
}
