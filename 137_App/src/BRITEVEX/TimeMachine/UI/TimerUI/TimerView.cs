using BRITEVEX.TimeMachine.UI.TimerUI.Contracts;
using Monosyne.Scene.V3;

namespace BRITEVEX.TimeMachine.UI.TimerUI
{
    /// <summary>
    /// The timer's six digit nodes. The popup hands each unit's pair over units digit first ("_number_1, _number_0":
    /// _number_0, with the states 0 to 2, is the hours' tens), so each pair is taken here as units, then tens.
    /// </summary>
    public class TimerView : ITimerView
    {
        public TimerView(ControlNode hoursSecondDigitNode, ControlNode hoursFirstDigitNode,
            ControlNode minutesSecondDigitNode, ControlNode minutesFirstDigitNode,
            ControlNode secondsSecondDigitNode, ControlNode secondsFirstDigitNode)
        {
            HoursFirstDigitNode = hoursFirstDigitNode;
            HoursSecondDigitNode = hoursSecondDigitNode;
            MinutesFirstDigitNode = minutesFirstDigitNode;
            MinutesSecondDigitNode = minutesSecondDigitNode;
            SecondsFirstDigitNode = secondsFirstDigitNode;
            SecondsSecondDigitNode = secondsSecondDigitNode;
        }

        public ControlNode HoursFirstDigitNode { get; }
        public ControlNode HoursSecondDigitNode { get; }

        public ControlNode MinutesFirstDigitNode { get; }
        public ControlNode MinutesSecondDigitNode { get; }

        public ControlNode SecondsFirstDigitNode { get; }
        public ControlNode SecondsSecondDigitNode { get; }
    }
}
