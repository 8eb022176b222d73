/*
 * Waits for a delay read from the message before ending its context, using the action handling of
 * BaseActionExec. When the condition is false, an empty interval action of length 0 is used
 * instead.
 */
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class DelayExec : BaseActionExec
    {
        private readonly string _delay;
        private readonly string _condition;

        public DelayExec(string condition, string delay, ExecInitContext initContext)
            : base(initContext)
        {
            _delay = delay;
            _condition = condition;
        }

        protected override async System.Threading.Tasks.Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                return new EmptyIntervalAction(0);
            }
            // The delay text goes through ModifyName and then int.Parse; a result such as 250
            // gives DelayAction(250). Text that is not an integer throws, and BaseActionExec
            // catches that, logs it and ends the context.
            return new DelayAction(int.Parse(ModifyName(_delay, context.Message)));
        }

        public override string ToString()
        {
            return "DelayExec _delay:" + _delay + ", condition:" + _condition;
        }
    }
}
