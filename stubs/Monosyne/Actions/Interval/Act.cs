// Stand-in written from the program's callers: Monosyne.Actions.Interval.Act is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class Act
    {
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction ChangeStateAndWait(global::Monosyne.Scene.V3.ControlNode arg0, string roundScene_DisAnimation_Hide_State) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction ChangeState(dynamic win, string roundScene_SpinSound_On_State) => default;
        public static dynamic ChangeState(global::Monosyne.Scene.V3.ControlNode promoSound, string arg1, dynamic arg2) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction Code(global::System.Action arg0) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction Text(dynamic selectedItem, long levelAmount) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction Wait(dynamic noIconTwitchCorrectionInterval) => default;
    }
}
