// Stand-in written from the program's callers: Monosyne.Ext.ActionHelpers is used here but not held by this program.

namespace Monosyne.Ext
{
    public partial class ActionHelpers
    {
        public static float FindStateDuration(global::Monosyne.Scene.V3.ControlNode arg0, string arg1) => default;
        public static global::Monosyne.Actions.Interval.ParallelInterval GetMoveAction(global::Monosyne.Scene.V3.ControlNode arg0, global::Monosyne.Scene.V3.ControlNode slider, float arg2) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction GetMoveConstantSpeedAction(global::Monosyne.Scene.V3.ControlNode multiplierFlyer, global::Monosyne.Scene.V3.AbstractNode targetFlyPinCenter, int multiplierFlySpeed) => default;
    }
}
