/*
 * Stops a sound when its condition holds: CreateAction resolves the SoundPlayerNode by resource id
 * and returns an action whose only work is calling Stop on it.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Base.ArtEngine.Implementation;
using System.Threading.Tasks;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class StopSoundExec : BaseActionExec
    {
        private readonly string _resId;
        private readonly string _condition;

        public StopSoundExec(string condition, string resId, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                // A failed condition returns a zero-length empty action instead of ending the exec
                // directly, so the exec still goes through its normal action path.
                return new EmptyIntervalAction(0);
            }

            // The node is resolved when the action is created, not when it runs, and the lambda
            // keeps that node.
            var soundResourceNode = await GetResource<SoundPlayerNode>(_resId, context.Message);

            var act = new FuncIntervalAction(() => { soundResourceNode.Stop(); }, true);
            return act;
        }

        public override string ToString()
        {
            return $"StopSoundExec _resId:{_resId}, condition:{_condition}";
        }
    }

}
