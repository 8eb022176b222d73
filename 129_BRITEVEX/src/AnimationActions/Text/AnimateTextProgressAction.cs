using Monosyne;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.AnimationActions.Text
{
    /// <summary>
    /// Counts a number up in the text of a scene node, using that node's game frame pulse.
    /// </summary>
    public class AnimateTextProgressAction : AnimateTextProgressActionBase
    {
        private readonly AbstractNode _node;

        public AnimateTextProgressAction(AbstractNode node, double fromValue, double toValue, float duration, IValueFormatter valueFormatter = null, bool waitForProgressFinished = true, bool isAlwaysAnim = false, bool updateOnEnd = true)
            : base(fromValue, toValue, duration, valueFormatter, waitForProgressFinished, isAlwaysAnim, updateOnEnd)
        {
            // Checked here because the frame pulse and the text updates both depend on this node.
            if (node == null)
            {
                throw new System.ArgumentNullException($"Parameter '{nameof(node)}' can't be null.");
            }
            _node = node;
        }

        /// <summary>
        /// The same, under the parameter names older callers use (the flags in the same order: wait till the count ends,
        /// always animate, write the end value on end), the duration in whole milliseconds.
        /// </summary>
        public AnimateTextProgressAction(AbstractNode node, double fromValue, double toValue, int duration, IValueFormatter valueFormatter,
            bool tillFinishTimer, bool startFromEnd, bool useAbsValue)
            : this(node, fromValue, toValue, (float)duration, valueFormatter, tillFinishTimer, startFromEnd, useAbsValue)
        {
        }

        protected override IFramePulse GetFramePulse()
        {
            return _node.Game.FramePulse;
        }

        protected override void ChangeText(string stringValue)
        {
            TextHelpers.ChangeText(_node, stringValue);
        }
    }
}
