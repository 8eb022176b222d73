/*
 * Drops a resource from the resource manager by key and ends the chain at once; a false condition
 * only ends the chain.
 */
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class RemoveResourceExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _resKey;
        private readonly bool _isDebug;

        public RemoveResourceExec(string condition, string resKey, ExecInitContext initContext, bool isDebug) : base(initContext)
        {
            _condition = condition;
            _resKey = resKey;
            _isDebug = isDebug;
        }
        
        protected override void OnExec(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            base.OnExec(context);

            // The key is used as given, without ModifyName substitution.
            ResourceManager.RemoveResource(_resKey);
            context.Ended(context, this);
        }

        public override void Skip(AnimationContext context)
        {
            // A skipped run still removes the resource; this override calls neither base.Skip nor
            // an ended callback.
            ResourceManager.RemoveResource(_resKey);
        }
    }
}
