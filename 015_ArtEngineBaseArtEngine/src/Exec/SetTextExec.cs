/*
 * Builds an interval action that sets the text of a bitmap text node, or of every node that shares
 * its id when multi mode is on. Non-empty text is expanded against the animation message, then
 * formatted. The target is looked up as either a multiline or a single-line text node. Multi mode
 * searches from the node's root and chains one text change per match into a sequence.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using XLog;
using BRITEVEX.AnimationActions.Text;
using System.Threading.Tasks;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class SetTextExec : BaseActionExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly string _text;
        private readonly string _formatter;
        private readonly bool _multi;
        private readonly bool _isDebug;
        private readonly bool _multilineTextNode;

        private static readonly Logger Log = LogManager.Default.GetLogger("SetTextExec");

        public SetTextExec(string condition, string resId, string text,
            string formatter, bool multi, ExecInitContext initContext, bool isDebug = false, bool multilineTextNode = false)
            : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _text = text;
            _formatter = formatter;
            _multi = multi;
            _isDebug = isDebug;
            _multilineTextNode = multilineTextNode;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                return new EmptyIntervalAction();
            }

            // Empty text skips expansion and goes to the formatter unchanged.
            var text = (_text == string.Empty) ? _text : ModifyName(_text, context.Message);
            text = StrToFormat(text, _formatter);

            AbstractNode res;
            if (_multilineTextNode)
            {
                var node = await GetResource<MultilineBitmapTextNode>(_resId, context.Message);
                res = node;
            }
            else
            {
                var node = await GetResource<BitmapTextNode>(_resId, context.Message);
                res = node;
            }

            // Single mode wraps the found node in a getter and returns without searching for other
            // nodes with the same id.
            if (!_multi) return new ChangeTextAction(text, () => res);
            if (res == null) return new EmptyIntervalAction();
            if (_multilineTextNode)
            {
                // FindAllById runs from res.Root, so nodes with the same id anywhere under that
                // root are changed, not only res.
                var listResToChange = res.Root.FindAllById<MultilineBitmapTextNode>(res.Id);
                List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

                foreach (var resCopy in listResToChange)
                {
                    // Each lambda captures its own foreach variable resCopy, so every action
                    // targets a different node.
                    actions.Add(new ChangeTextAction(text, () => resCopy));
                }
                // The per-node changes run one after another in a SequenceInterval; with no
                // matches the sequence is built from an empty list.
                return new SequenceInterval(actions);
            }
            else
            {
                var listResToChange = res.Root.FindAllById<BitmapTextNode>(res.Id);
                List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

                foreach (var resCopy in listResToChange)
                {
                    actions.Add(new ChangeTextAction(text, () => resCopy));
                }
                return new SequenceInterval(actions);
            }
        }

        public override string ToString()
        {
            return
                $"SetTextExec _resId:{_resId}, condition:{_condition}, _text:{_text}, _formatter:{_formatter}, _multi:{_multi}, _multilineTextNode:{_multilineTextNode}, _isDebug:{_isDebug}";
        }
    }
}
