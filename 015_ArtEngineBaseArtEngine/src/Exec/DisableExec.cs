/*
 * Sets the Disabled flag of a widget node from an expression. When the condition holds, the node
 * named by resId is fetched. The disabled text is resolved with ModifyName, evaluated with
 * ProcessIf, and the result is written to the node. A missing node is reported as a crash log, and
 * the context still ends.
 */
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Ext.Exceptions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class DisableExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly string _disabled;

        public DisableExec(string condition, string resId, string disabled, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _disabled = disabled;
        }

        protected override async void OnExec(AnimationContext context)
        {
            // A false condition leaves the node unchanged.
            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }
            base.OnExec(context);
            var node = await GetResource<WidgetNode>(_resId, context.Message);

            // Sending the crash log and then ending keeps the surrounding sequence running even
            // without the node.
            if (node == null)
            {
                Sender.SendCrashLog(ToString(), new NodeNotFoundException("Resource " + _resId + " is not found!"));
                Ended(context);
                return;
            }

            var modifyName = ModifyName(_disabled, context.Message);
            node.Disabled = ProcessIf(modifyName);
            Ended(context);
        }

        private void Ended(AnimationContext context)
        {
            context.Ended(context, this);
        }

        public override string ToString()
        {
            return "DisableExec resId:" + _resId + ", condition:" + _condition + ", _disabled:" + _disabled;
        }
    }
}
