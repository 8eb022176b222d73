/*
 * Produces a timed action that removes a resource node from its holder. CreateAction resolves the
 * node for the message and wraps it in a RemoveChildFromHolderAction. A false condition returns a
 * zero-length EmptyIntervalAction and leaves the node in place.
 */
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Hierarchy;
using XLog;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class RemoveExec : BaseActionExec
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RemoveExec");

        private readonly string _condition;

        private readonly string _resId;
        private readonly bool _isDebug;

        public RemoveExec(string condition, string resId, ExecInitContext initContext, bool isDebug = false) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _isDebug = isDebug;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                return new EmptyIntervalAction(0);
            }
            var action = await GetResource<AbstractNode>(_resId, context.Message);
            return new RemoveChildFromHolderAction(action, true);
        }

        public override string ToString()
        {
            return $"RemoveExec resId:{_resId}, condition:{_condition}, isDebug:{_isDebug}";
        }
    }
}
