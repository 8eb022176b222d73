// Stand-in for the Monosyne engine's action shortcuts (Monosyne.Ext.Utils.Act), written from the program's callers:
// a wait of some milliseconds, a piece of code run as an action, a control (or each of several) put into a state, a control
// put into a state and waited on for that state's duration.
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace Monosyne.Ext.Utils
{
    public partial class Act
    {
        public static AbstractIntervalAction ChangeStateAndWait(ControlNode control, string stateId) =>
            new SeriesAction(ChangeState(control, stateId), new EmptyIntervalAction(control?.FindStateDuration(stateId) ?? 0f));

        public static AbstractIntervalAction ChangeState(ControlNode control, string stateId) => new FuncIntervalAction(() => control?.ToState(stateId));

        public static AbstractIntervalAction ChangeState(IEnumerable<ControlNode> controls, string stateId) =>
            new FuncIntervalAction(() =>
            {
                foreach (var control in controls)
                    control?.ToState(stateId);
            });

        /// <summary>For callers whose control is only known at run time: a control, or several.</summary>
        public static AbstractIntervalAction ChangeState(dynamic target, string stateId) =>
            new FuncIntervalAction(() =>
            {
                object t = target;
                if (t is ControlNode control)
                    control.ToState(stateId);
                else if (t is IEnumerable<ControlNode> controls)
                    foreach (var c in controls)
                        c?.ToState(stateId);
            });

        public static dynamic ChangeState(ControlNode promoSound, string arg1, dynamic arg2) => default;
        public static AbstractIntervalAction Code(System.Action code) => new FuncIntervalAction(code);
        public static AbstractIntervalAction Text(dynamic selectedItem, long levelAmount) => default;
        public static AbstractIntervalAction Wait(float durationInMilliseconds) => new EmptyIntervalAction(durationInMilliseconds);
        public static AbstractIntervalAction Wait(double durationInMilliseconds) => new EmptyIntervalAction((float)durationInMilliseconds);
    }
}
