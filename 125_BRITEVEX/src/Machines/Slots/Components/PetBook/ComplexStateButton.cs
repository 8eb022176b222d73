/*
 * Drives a button's visual state machine from touch input, building each state name by formatting
 * a caller-supplied pattern with an array of parts. Slot 0 of the array is the base state (up,
 * down or dis); callers fill the higher slots through SetStatePart. Touch handlers and the Enable
 * and Disable calls all funnel into UpdateState, which posts an event only when the formatted name
 * changes. Clicked is raised on release over the button and is suppressed while disabled.
 */
using System;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Slots.Components.PetBook
{
    public class ComplexStateButton
    {
        private readonly WidgetNode _widgetNode;

        private readonly string _stateFormat;
        /// <summary>
        /// Format arguments: slot 0 is the touch-driven base state and slots from 1 upward are
        /// extra parts, so a format "{0}_{1}" with parts ["down", "gold"] yields "down_gold".
        /// </summary>
        private readonly string[] _stateParts;

        private bool _checked;
        private bool _disabled;
        private string _currentState;

        private const string UpState = "up";
        private const string DownState = "down";
        private const string DisableState = "dis";

        public event Action Clicked;

        /// <summary>
        /// statePartCount must be at least 1, because SetBaseState writes slot 0 before the
        /// constructor returns.
        /// </summary>
        public ComplexStateButton(WidgetNode widgetNode, string stateFormat, uint statePartCount)
        {
            _widgetNode = widgetNode;
            _stateFormat = stateFormat;
            _stateParts = new string[statePartCount];

            SetBaseState(UpState);

            _widgetNode.TouchEvent += OnTouch;
        }

        protected void OnTouch(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is TouchEvent)
            {
                _checked = true;
                SetBaseState(DownState);
            }
            else if (touchEvent is CancelTouchEvent)
            {
                _checked = false;
                SetBaseState(UpState);
            }
            else if (touchEvent is MoveEvent)
            {
                // Dragging off the button clears _checked and shows up; dragging back over it
                // shows down again, so a release counts only if the last touch point was inside.
                _checked = _widgetNode.IsInPoint(((MoveEvent)touchEvent).MoveTouch.Location);
                var state = _checked ? DownState : UpState;
                SetBaseState(state);
            }
            else if (touchEvent is UpEvent)
            {
                // A release after the pointer left the button, or after a cancel, does nothing.
                if (_checked)
                {
                    _checked = false;
                    SetBaseState(UpState);
                    DoClick();
                }
            }
        }

        public void Disable()
        {
            _disabled = true;
            UpdateState();
        }

        public void Enable()
        {
            _disabled = false;
            UpdateState();
        }

        public void SetStatePart(int index, string statePart)
        {
            // Slot 0 is reserved for the base state, so index 0 is rejected along with
            // out-of-range indexes; both return without any change.
            if (index <= 0 || index >= _stateParts.Length)
                return;

            _stateParts[index] = statePart;
            UpdateState();
        }

        private void SetBaseState(string statePart)
        {
            _stateParts[0] = statePart;
            UpdateState();
        }

        private void UpdateState()
        {
            // The disabled override goes into a copy, so the base state in slot 0 survives; Enable
            // then restores the real touch state. For example, "down_gold" while disabled becomes
            // "dis_gold".
            var parts = (string[])_stateParts.Clone();

            if (_disabled)
                parts[0] = DisableState;

            var state = string.Format(_stateFormat, parts);
            // This avoids reposting the same state on repeated moves or on parts set to their
            // current values.
            if (state != _currentState)
            {
                _currentState = state;
                _widgetNode.PostStateMachineEvent(state);
            }
        }

        public void DoClick()
        {
            // DoClick is public, so programmatic clicks obey the same disabled check as touch
            // clicks.
            if (Clicked == null || _disabled)
                return;

            Clicked();
        }
    }
}
