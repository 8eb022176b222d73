/*
 * Starts either a named animation or a function stored in the message. The type defaults to
 * "animation" and is compared in lower case, so "Function" selects the function branch; any other
 * value is crash-logged and throws ArtEngineException. For animations, _isWait decides whether the
 * chain ends when the animation finishes or right after it starts.
 */
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class RunExec : BaseExec
    {
        public const string DefaultVariant = "animation";

        private readonly string _condition;
        private readonly string _name;
        private readonly string _type;
        private readonly bool _isWait;
        private readonly bool _isDebug;

        public RunExec(string condition, string name, string type, bool isWait, ExecInitContext initContext, bool isDebug = false) : base(initContext)
        {
            _condition = condition;
            _name = name;
            _isWait = isWait;
            _isDebug = isDebug;
            _type = string.IsNullOrEmpty(type) ? DefaultVariant : type.ToLower();
        }

        protected override void OnExec(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            base.OnExec(context);

            // Ending is left out while skipping, since Skip has its own route that invokes the
            // callback stored for this exec.
            var endedRun = new System.Action(() =>
            {
                if (!context.IsSkip)
                {
                    context.Ended(context, this);
                }
            });

            // Exactly one of the two runs endedRun. With _isWait true, it goes to PlayAnimation as
            // the completion callback and falseEnded does nothing. With false, the animation gets
            // a no-op and endedRun runs right after PlayAnimation returns.
            var trueEnded = _isWait ? endedRun : (() => { });
            var falseEnded = _isWait ? (() => { }) : endedRun;

            switch (_type)
            {
                case DefaultVariant:
                    AnimationManager.PlayAnimation(context.FeatureId, _name, context.Trigger, context.Message, trueEnded, context);
                    falseEnded();
                    break;
                case "function":
                    // The message must hold an Action under _name; it runs synchronously, and the
                    // chain ends right after.
                    context.Message.GetMessage<System.Action>(_name)();
                    context.Ended(context, this);
                    break;
                default:
                    Sender.SendCrashLog("Exec:" + ToString() + " is not need params _type:" + _type, null, null);
                    throw new ArtEngineException("Exec:" + ToString() + " is not need params _type:" + _type);
            }
        }
        
        public override void Skip(AnimationContext context)
        {
            base.Skip(context);
            if (context.EndedCollection.ContainsKey(this))
            {
                context.EndedCollection[this](context, this);
            }
        }

        public override string ToString()
        {
            return $"RunExec _name:{_name}, _type:{_type}, condition:{_condition}, _isWait:{_isWait}, isDebug:{_isDebug}";
        }
    }
}
