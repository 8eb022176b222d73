// Stand-in for the Monosyne engine's widget: a control that takes touches. A disabled widget takes none. Tap is a
// player's press on it (down, touch, up, tap), as the engine delivers it. A widget that does not accept touches takes none
// either, nor does an inactive one.
using System;
using Monosyne.Events;

namespace Monosyne.Scene.V3.Widgets
{
    public class WidgetNode : ControlNode
    {
        public WidgetNode(Game game) : base(game)
        {
        }

        public WidgetNode(Game game, int drawOrder) : base(game)
        {
            DrawOrder = drawOrder;
        }

        public bool Disabled { get; set; }

        /// <summary>The area that takes the player's touches.</summary>
        public Rectangle TouchableArea;

        /// <summary>A widget that does not accept touches ignores them (false while a button is greyed out).</summary>
        public bool AcceptTouch { get; set; } = true;

        /// <summary>Takes every touch on it (none passes to what lies beneath), as a popup's background does.</summary>
        public void AcceptAllTouchEvent()
        {
            AcceptTouch = true;
            BlockEvents = false;
        }

        /// <summary>The pointer shown while hovering over the widget.</summary>
        public Monosyne.Input.PointerType HoverPointerType { get; set; }

        /// <summary>An inactive widget takes no input (false while it is switched off).</summary>
        public bool Active { get; set; } = true;

        /// <summary>A widget that blocks events takes no touches (while its scene plays a state that must not be cut).</summary>
        public bool BlockEvents { get; set; }

        /// <summary>Held down (between a touch's down and its up or cancel) and/or disabled.</summary>
        public WidgetState WidgetState => (_held ? WidgetState.Touch : WidgetState.Normal) | (Disabled ? WidgetState.Disabled : WidgetState.Normal);

        private bool _held;

        public event Action<WidgetNode, AbstractTouchEvent> TouchEvent;

        /// <summary>The widget's events other than touches (a pointer hovering, soft input...).</summary>
        public event Action<WidgetNode, Event> EventOccured;

        /// <summary>An event other than a touch reaching this widget, as the engine delivers it.</summary>
        public void RaiseEvent(Event e)
        {
            EventOccured?.Invoke(this, e);
        }

        /// <summary>A touch reaching this widget; ignored while it is disabled, takes no touches, is inactive or is hidden.</summary>
        public void Touch(AbstractTouchEvent touchEvent)
        {
            if (Disabled || BlockEvents || !AcceptTouch || !Active || !Visible || IsDisposed)
                return;
            DispatchEvent(touchEvent);
        }

        /// <summary>An event reaching this widget: a touch goes to its touch handlers.</summary>
        public virtual void DispatchEvent(Event e)
        {
            if (e is AbstractTouchEvent touchEvent)
            {
                if (touchEvent is DownEvent)
                    _held = true;
                else if (touchEvent is UpEvent || touchEvent is CancelTouchEvent)
                    _held = false;
                TouchEvent?.Invoke(this, touchEvent);
                OnTouch(touchEvent);
            }
        }

        /// <summary>An event sent to the widget by the program itself (a touch cancelled), delivered as the engine's are.</summary>
        public void SendEvent(Event e)
        {
            DispatchEvent(e);
        }

        /// <summary>A player's short press on the widget.</summary>
        public void Tap()
        {
            Touch(new DownEvent());
            Touch(new TouchEvent());
            Touch(new UpEvent());
            Touch(new TapEvent());
        }

        protected virtual void OnTouch(AbstractTouchEvent touchEvent)
        {
        }
    }
}
