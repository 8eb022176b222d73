/*
 * Builds a MoveFromToObjectAction for a node, taking an optional start node, a target node, an
 * interpolation function and a parsed duration. CreateAction resolves all three nodes through
 * GetResource with the current message, then chains WithInterpolateFunction and WithDuration onto
 * the action.
 */
using ArtEngine.Base.ArtEngine.Builders.AnimationBuilder;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using JsonParser;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Comparers;
using Monosyne.Ext.Events;
using static Monosyne.Functions;
using Monosyne.Graphics;
using Monosyne.RenderAttributes;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Desktops;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;
using XLog;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class MoveExec : BaseActionExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly string _fromId;
        private readonly string _toId;
        private readonly string _duration;
        private readonly string _func;
        private readonly bool _isDebug;

        public MoveExec(string condition, string resId, string toId, string duration, string fromId, string func,
            ExecInitContext initContext, bool isDebug = false) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _fromId = fromId;
            _toId = toId;
            _duration = duration;
            _func = func;
            _isDebug = isDebug;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            // A false condition still returns an action, an empty one with zero duration, rather
            // than null.
            if (!GetCondition(_condition, context.Message))
                return new EmptyIntervalAction(0.0f);

            // A blank fromId skips the lookup, and the moved node itself is then used as the start
            // node in the action below.
            AbstractNode fromNode = string.IsNullOrWhiteSpace(_fromId) ? null : await GetResource<AbstractNode>(_fromId, context.Message);
            AbstractNode toNode = await GetResource<AbstractNode>(_toId, context.Message);

            // Only the moved node's id goes through ModifyName here; fromId and toId are passed to
            // GetResource as written.
            var resName = ModifyName(_resId, context.Message);
            AbstractNode res = await GetResource<AbstractNode>(resName, context.Message);

            // The duration must be an integer string. Int32.Parse throws FormatException on
            // anything else, such as "1.5".
            var duration = Int32.Parse(_duration);

            // Default linear interpolation: with a = (0, 0), b = (10, 20) and t = 0.5, the result
            // is (0, 0) + (10, 20) * 0.5 = (5, 10).
            Func<Vector2D, Vector2D, float, Vector2D> function = (a, b, t) => a + (b - a) * t;
            if (!string.IsNullOrEmpty(_func))
            {
                // A named function taken from the message replaces the default entirely.
                function = context.Message.GetMessage<Func<Vector2D, Vector2D, float, Vector2D>>(_func);
            }

            return new MoveFromToObjectAction(res, fromNode ?? res, toNode).WithInterpolateFunction(function).WithDuration(duration);
        }

        public override string ToString()
        {
            return $"MoveExec resId:{_resId}, condition:{_condition}, _fromId:{_fromId}, _toId:{_toId}, _duration:{_duration}, _func:{_func}, isDebug:{_isDebug}";
        }
    }
}
