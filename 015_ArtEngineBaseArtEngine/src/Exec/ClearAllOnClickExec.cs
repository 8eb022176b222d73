/*
 * When its condition holds on the message, clears every OnClickExec still executing in the
 * animation tree that the current context belongs to, then ends the context. The tree's root is
 * found by walking Parent links upward. From the root, each context that DeepestAnimationContext
 * yields is visited.
 */
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class ClearAllOnClickExec : BaseExec
    {
        private readonly string _condition;

        public ClearAllOnClickExec(string condition, ExecInitContext initContext)
            : base(initContext)
        {
            _condition = condition;
        }

        protected override void OnExec(AnimationContext context)
        {
            // A false condition ends the context without clearing anything.
            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }
            ClearOnClick(context);
            context.Ended(context, this);
        }

        private void ClearOnClick(AnimationContext context)
        {
            var curContext = context;
            while (curContext.Parent != null)
            {
                curContext = curContext.Parent;
            }

            foreach (var current in curContext.DeepestAnimationContext())
            {
                SkipFeatureExecute(current);
            }
        }

        private void SkipFeatureExecute(AnimationContext context)
        {
            // Takes a snapshot of Executing in reverse order, so the newest exec is cleared first
            // and Clear can change the live list during the loop.
            var execList = new System.Collections.Generic.List<IFeatureExecutor>();
            for (int execIndex = context.Executing.Count - 1; execIndex >= 0; execIndex--)
            {
                execList.Add(context.Executing[execIndex]);
            }


            foreach (var exec in execList)
            {
                // The Contains check skips execs that an earlier Clear already removed from
                // Executing.
                if (exec is OnClickExec && context.Executing.Contains(exec))
                {
                    ((OnClickExec)exec).Clear(context);
                }
            }
        }

        public override string ToString()
        {
            return "ClearAllOnClickExec condition:" + _condition;
        }
    }
}
