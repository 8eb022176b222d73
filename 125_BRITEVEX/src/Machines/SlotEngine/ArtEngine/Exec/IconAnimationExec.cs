/*
 * Builds an action that starts or stops a named animation on the icon at one reel and line. The
 * action word is lowercased once in the constructor. After the condition passes, CreateAction
 * resolves the reel and line, takes the reel engine from the Lazy and switches on that word.
 */
#define PROFILER_TIMING
using System;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Actions;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class IconAnimationExec : BaseActionExec
    {
        private readonly Lazy<ReelEngine> _engine;
        private readonly string _reel;
        private readonly string _line;
        private readonly string _anim;
        private readonly string _action;
        private readonly string _condition;

        public IconAnimationExec(string condition, Lazy<ReelEngine> engine, string reel, string line, string anim, string action, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _engine = engine;
            _reel = reel;
            _line = line;
            _anim = anim;
            // Lowercasing makes Start, START and start all match the switch; a null action throws
            // here, when the exec is constructed.
            _action = action.ToLower();
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            bool condition = GetCondition(_condition, context.Message);
            if (!condition)
            {
                return new EmptyIntervalAction(0);
            }

            int reel = int.Parse(ModifyName(_reel, context.Message));
            int line = int.Parse(ModifyName(_line, context.Message));
            // The Lazy engine is only resolved once the condition passes and both numbers parse.
            var engine = _engine.Value;

            switch (_action)
            {
                case "start":
                    return new StartIconAnimationAction(engine, reel, line, _anim, true);
                case "stop":
                    return new StopIconAnimationAction(engine, reel, line, _anim, true);
                default:
                    // Any word other than start or stop throws NotSupportedException when the
                    // action is built, but only if the condition is true.
                    throw new NotSupportedException();
            }
        }
    }
}
