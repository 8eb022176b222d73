// Stand-in for the Monosyne engine's action helpers (Monosyne.Ext.ActionHelpers): ready-made actions on widgets, such
// as a progress bar's value moving from one value to another.
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3.Widgets;

namespace Monosyne.Ext
{
    public static class ActionHelpers
    {
        /// <summary>Plays the action on the node (as its extension does).</summary>
        public static System.Threading.Tasks.Task<bool> StartActionAsync(Monosyne.Scene.V3.AbstractNode node, Monosyne.Actions.AbstractAction action) =>
            node.StartActionAsync(action);

        /// <summary>The bar's value moving from one value to the other over the time given (milliseconds).</summary>
        public static AbstractIntervalAction GetAnimateProgressBarValueAction(ProgressBarNode progressBar, float from, float to, float durationMs = 500f) =>
            progressBar.GetAnimateProgressBarValueAction(from, to, durationMs);

        // First-cut members written from the machines set's callers (not reviewed yet).
        public static float FindStateDuration(global::Monosyne.Scene.V3.ControlNode arg0, string arg1) => default;
        /// <summary>The node moving to the slider's place over the time given (milliseconds).</summary>
        public static global::Monosyne.Actions.Interval.ParallelInterval GetMoveAction(global::Monosyne.Scene.V3.ControlNode arg0, global::Monosyne.Scene.V3.ControlNode slider, float arg2) =>
            new ParallelInterval(GetMoveAction(arg0, (global::Monosyne.Scene.V3.AbstractNode)slider, arg2));

        /// <summary>The node moving to the target's world place (as the target stands now) over the time given (milliseconds).</summary>
        public static AbstractIntervalAction GetMoveAction(this global::Monosyne.Scene.V3.ControlNode node, global::Monosyne.Scene.V3.AbstractNode target, float duration)
        {
            target.TransformModel.CalculateWorldParams();
            return new global::BRITEVEX.AnimationActions.Transform.MoveAction(node, target.TransformModel.WorldTransform.Position, duration);
        }
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction GetMoveConstantSpeedAction(global::Monosyne.Scene.V3.ControlNode multiplierFlyer, global::Monosyne.Scene.V3.AbstractNode targetFlyPinCenter, int multiplierFlySpeed) => default;
    }
}
