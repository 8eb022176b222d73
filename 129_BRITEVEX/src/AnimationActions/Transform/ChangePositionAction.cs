/*
 * Moves one node so that it sits at the world position of a reference node, with both nodes
 * fetched lazily through delegates. The move is attempted on the first Update, which then reports
 * finished, or in End when Update never ran and the on-end flag is set. Each node must exist, not
 * be disposed and have a parent. Otherwise the move is skipped with an info log, and the attempt
 * still counts, so the action never stalls.
 */
using System;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using XLog;
using AbstractLogCategory = SF.Common.Logging.LogCategory;

namespace BRITEVEX.AnimationActions.Transform
{
    public class ChangePositionAction : AbstractIntervalAction
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ChangePositionAction");

        private Func<AbstractNode> _nodeSource;
        private Func<AbstractNode> _worldPositionSource;

        private readonly bool _changePositionOnEnd;
        private bool _isPositionChanged;

        public ChangePositionAction(Func<AbstractNode> nodeSource, Func<AbstractNode> worldPositionSource, bool changePositionOnEnd = false)
        {
            if (nodeSource == null)
            {
                throw new InvalidOperationException("ChangePositionAction - NodeSourceFunc is null.");
            }

            if (worldPositionSource == null)
            {
                throw new InvalidOperationException("ChangePositionAction - WorldPositionSourceFunc is null.");
            }

            _nodeSource = nodeSource;
            _worldPositionSource = worldPositionSource;
            _changePositionOnEnd = changePositionOnEnd;
        }

        public override void End()
        {
            if (!_isPositionChanged && _changePositionOnEnd)
            {
                ChangePosition();
            }
            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            ChangePosition();
            return _isPositionChanged;
        }

        private void ChangePosition()
        {
            var node = _nodeSource();
            var worldPosition = _worldPositionSource();

            // Both checks run before the &&, so each node with a problem gets its own log line;
            // the key only labels the message.
            var nodeIdExist = CheckIfSceneObjectNull("sceneObject", node);
            var idWorldPositionExist = CheckIfSceneObjectNull("worldPosition", worldPosition);

            if (nodeIdExist && idWorldPositionExist)
            {
                node.SetLocalFromWorldPosition(worldPosition);
            }

            // The sources are dropped after the first attempt and Begin is not overridden, so one
            // instance moves its node at most once.
            _nodeSource = null;
            _worldPositionSource = null;
            _isPositionChanged = true;
        }

        private bool CheckIfSceneObjectNull(string key, AbstractNode node)
        {
            if (node == null)
            {
                Log.Info(AbstractLogCategory.Machine, $"Skip action. {key} Node is null. ChangePositionOnEnd = {_changePositionOnEnd}");
                return false;
            }

            if (node.IsDisposed)
            {
                Log.Info(AbstractLogCategory.Machine, $"Skip action. {key} Node '{node.Id}' is disposed. ChangePositionOnEnd = {_changePositionOnEnd}");
                return false;
            }
            // The checks go in the order null, disposed, no parent, and the first one that fails
            // decides the logged message.
            if (node.Parent == null)
            {
                Log.Info(AbstractLogCategory.Machine, $"Skip action. Parent is null for {key} Node '{node.Id}'. ChangePositionOnEnd = {_changePositionOnEnd}");
                return false;
            }
            return true;
        }
    }
}
