using BRITEVEX.TimeMachine.UI.TimerUI.Contracts;
using Monosyne.Scene.V3;

namespace BRITEVEX.TimeMachine.UI.TimerUI
{
    /// <summary>
    /// A two-digit value on its tens and units nodes: SetValue puts each digit in its "{digit}_static" state, UpdateValue
    /// plays "{digit}_anim" on the digits that change.
    /// </summary>
    public class TimerUnitControl : ITimerUnitControl
    {
        private readonly ControlNode _firstDigitNode;
        private readonly ControlNode _secondDigitNode;
        private int _value = -1;

        public TimerUnitControl(ControlNode firstDigitNode, ControlNode secondDigitNode)
        {
            _firstDigitNode = firstDigitNode;
            _secondDigitNode = secondDigitNode;
        }

        public void SetValue(int value)
        {
            _value = value;
            _firstDigitNode.PostStateMachineEvent($"{value / 10}_static");
            _secondDigitNode.PostStateMachineEvent($"{value % 10}_static");
        }

        public void UpdateValue(int value)
        {
            if (value / 10 != _value / 10)
                _firstDigitNode.PostStateMachineEvent($"{value / 10}_anim");
            if (value % 10 != _value % 10)
                _secondDigitNode.PostStateMachineEvent($"{value % 10}_anim");
            _value = value;
        }
    }
}
