using System;
using BRITEVEX.TimeMachine.UI.TimerUI.Contracts;
using Monosyne.Scene.V3;

namespace BRITEVEX.TimeMachine.UI.TimerUI
{
    /// <summary>
    /// Shows a time on the timer's hours, minutes and seconds, each a unit of two digits made by the factory from its
    /// tens and units nodes.
    /// </summary>
    public class TimerViewControl : ITimerViewControl
    {
        private readonly ITimerUnitControl _hours;
        private readonly ITimerUnitControl _minutes;
        private readonly ITimerUnitControl _seconds;

        public TimerViewControl(ITimerView view, Func<ControlNode, ControlNode, ITimerUnitControl> unitFactory)
        {
            _hours = unitFactory(view.HoursFirstDigitNode, view.HoursSecondDigitNode);
            _minutes = unitFactory(view.MinutesFirstDigitNode, view.MinutesSecondDigitNode);
            _seconds = unitFactory(view.SecondsFirstDigitNode, view.SecondsSecondDigitNode);
        }

        public void SetTime(TimeSpan time)
        {
            _hours.SetValue(time.Hours);
            _minutes.SetValue(time.Minutes);
            _seconds.SetValue(time.Seconds);
        }

        public void UpdateTime(TimeSpan time)
        {
            _hours.UpdateValue(time.Hours);
            _minutes.UpdateValue(time.Minutes);
            _seconds.UpdateValue(time.Seconds);
        }
    }
}
