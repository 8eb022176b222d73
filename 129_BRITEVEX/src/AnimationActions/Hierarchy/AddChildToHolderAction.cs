using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.Logging;

namespace BRITEVEX.AnimationActions.Hierarchy
{
    /// <summary>
    /// Reparents a child into a holder, either at Begin or at End, depending on doActionsOnEnd.
    /// </summary>
    public class AddChildToHolderAction : AbstractIntervalAction
    {
        private readonly ContainerNode _holder;
        private readonly AbstractNode _child;
        private readonly bool _doActionsOnEnd;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("AddChildToHolderAction");


        public AddChildToHolderAction(ContainerNode holder, AbstractNode child, bool doActionsOnEnd = true)
        {
            _holder = holder;
            _child = child;
            _doActionsOnEnd = doActionsOnEnd;
        }

        /// <summary>
        /// The form 125's callers use (resetPosition: true). How the child's position is reset isn't shown in the tree, so the
        /// flag is only kept for the caller to read; the child is reparented as by the other constructor.
        /// </summary>
        public AddChildToHolderAction(ContainerNode holder, AbstractNode child, bool resetPosition, bool doActionsOnEnd = true)
            : this(holder, child, doActionsOnEnd)
        {
            ResetPosition = resetPosition;
        }

        public bool ResetPosition { get; }

        public override void Begin()
        {
            base.Begin();
            // When doActionsOnEnd is false the work happens at Begin; otherwise at End.
            if(!_doActionsOnEnd)
            {
                ExecuteWithVerify();
            }
        }

        private bool VerifyAssets()
        {
            if (_child == null)
            {
                Log.Debug(LogCategory.Machine, $"AddChildToHolderAction. Child is null. Holder id {_holder?.Id}");
                return false;
            }

            if (_holder == null)
            {
                Log.Debug(LogCategory.Machine, $"AddChildToHolderAction. Holder is null. Child id {_child?.Id}");
                return false;
            }

            return true;
        }

        public override void End()
        {
            base.End();
            if(_doActionsOnEnd)
            {
                ExecuteWithVerify();
            }
        }

        /// <summary>
        /// Detaches the child from its current parent before adding it, so it never has two
        /// parents. This assumes the current parent is a ContainerNode.
        /// </summary>
        private void ExecuteWithVerify()
        {
            if(VerifyAssets())
            {
                if (_child.Parent != null)
                {
                    ((ContainerNode) _child.Parent).RemoveChild(_child);
                }
                _holder.AddChild(_child);
            }
        }
    }
}
