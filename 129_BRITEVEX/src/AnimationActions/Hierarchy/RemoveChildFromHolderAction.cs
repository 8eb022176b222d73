/*
 * Detaches a node from its current parent. The removal is performed on the first Update; End does
 * it only when no Update has already finished the work.
 */
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.Logging;

namespace BRITEVEX.AnimationActions.Hierarchy
{
    public class RemoveChildFromHolderAction : AbstractIntervalAction
    {
        private readonly AbstractNode _child;
        private readonly bool _doActionsOnEnd;
        private bool _isFinished;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("RemoveChildFromHolderAction");

        public RemoveChildFromHolderAction(AbstractNode child, bool doActionsOnEnd = true)
        {
            // A null child is logged but still accepted; Process then treats it as finished
            // without doing anything.
            if (child == null)
            {
                Log.Error(LogCategory.Machine, "RemoveChildFromHolderAction. Child can't be 'NULL'.");
            }
            _child = child;
            _doActionsOnEnd = doActionsOnEnd;
        }

        public override void Begin()
        {
            base.Begin();
            // Resetting the flag here lets the same action instance run again after an earlier
            // run.
            _isFinished = false;
        }

        public override void End()
        {
            // The doActionsOnEnd flag only matters when End is reached before any Update; in that
            // case false means the child is left attached.
            if (!_isFinished && _doActionsOnEnd)
            {
                Process();
            }
            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            // Update removes the child regardless of doActionsOnEnd and reports completion at
            // once, so the action ends after a single update.
            Process();
            return _isFinished;
        }

        private void Process()
        {
            if (_child == null)
            {
                _isFinished = true;
                return;
            }
            // A child without a parent is logged and the action still completes.
            if(_child.Parent == null)
            {
                Log.Error(LogCategory.Machine, $"Parent of the child can't be 'NULL'. Node Id: {_child.Id}");
            }
            else
            {
                ((ContainerNode)_child.Parent).RemoveChild(_child);
            }
            _isFinished = true;
        }
    }
}
