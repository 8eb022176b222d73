/*
 * Tells taps from long taps in a stream of touch events. A LongTouchEvent sets IsLongTap and runs
 * longTapEvent and OnLongTap. The next UpEvent then runs only longTapUpEvent and clears the flag.
 * An UpEvent with no long touch before it runs upEvent and OnTap. Any other event type is ignored.
 */
using System;
using Monosyne.Events;

namespace BRITEVEX.Machines.UI.Panels
{
    public class LongTapEventFilter
    {
        public event Action OnLongTap = () => { };
        public event Action OnTap = () => { };
        public bool IsLongTap;

        public void TouchEventFilter(AbstractTouchEvent touchEvent, Action upEvent, Action longTapEvent = null, Action longTapUpEvent = null)
        {
            if (touchEvent is LongTouchEvent)
            {
                IsLongTap = true;
                if (longTapEvent != null)
                {
                    longTapEvent();
                }
                OnLongTap();
            }
            else if (touchEvent is UpEvent)
            {
                if (IsLongTap)
                {
                    IsLongTap = false;
                    if (longTapUpEvent != null)
                    {
                        longTapUpEvent();
                    }
                }
                else
                {
                    upEvent();
                    OnTap();
                }
            }
        }
    }
}
