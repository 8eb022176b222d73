/*
 * Builds an interval action that attaches one scene node under a container node, with both nodes
 * looked up by resource id against the current message. When the condition is false, a zero-length
 * empty action is returned instead, so the surrounding sequence still receives an action to run.
 */
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Hierarchy;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class AddExec : BaseActionExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly string _holderId;
        private readonly bool _isDebug;

        public AddExec(string condition, string resId, string holderId, ExecInitContext initContext,
            bool isDebug = false) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _holderId = holderId;
            _isDebug = isDebug;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                return new EmptyIntervalAction(0);
            }

            // The holder is resolved and awaited before the content, so the two lookups run one
            // after the other.
            var node = await GetResource<ContainerNode>(_holderId, context.Message);
            var content = await GetResource<AbstractNode>(_resId, context.Message);
            return new AddChildToHolderAction(node, content);
        }

        public override string ToString()
        {
            return $"AddExec resId:{_resId}, holderId:{_holderId} condition:{_condition} isDebug:{_isDebug}";
        }
    }
}
