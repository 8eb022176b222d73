/*
 * Six digit nodes for an HH:MM:SS display: a first and a second digit each for hours, minutes and
 * seconds.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.TimeMachine.UI.TimerUI.Contracts
{
    public interface ITimerView
    {
        ControlNode HoursFirstDigitNode { get; }
        ControlNode HoursSecondDigitNode { get; }

        ControlNode MinutesFirstDigitNode { get; }
        ControlNode MinutesSecondDigitNode { get; }

        ControlNode SecondsFirstDigitNode { get; }
        ControlNode SecondsSecondDigitNode { get; }
    }
}
