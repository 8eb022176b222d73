// Stand-in for the framework's check box (SF.Common.UI.ModelView.CheckBoxNode): a widget that keeps whether it is
// checked.
using Monosyne;
using Monosyne.Scene.V3.Widgets;

namespace SF.Common.UI.ModelView
{
    public class CheckBoxNode : WidgetNode
    {
        public CheckBoxNode(Game game) : base(game)
        {
        }

        public bool Checked { get; set; }

        /// <summary>Raised when the player taps the box (it has turned over: Checked is the new state).</summary>
        public event System.Action Clicked;

        protected override void OnTouch(Monosyne.Events.AbstractTouchEvent touchEvent)
        {
            base.OnTouch(touchEvent);
            if (touchEvent is Monosyne.Events.TapEvent)
            {
                Checked = !Checked;
                Clicked?.Invoke();
            }
        }
    }
}
