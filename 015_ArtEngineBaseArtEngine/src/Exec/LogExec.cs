/*
 * Writes one message to the LogExec logger at a level chosen by the configured action, then ends
 * the animation context so the sequence moves on. A cancelled context or a false condition skips
 * both the log and base.OnExec but still ends the context.
 */
using ArtEngine.Base.ArtEngine.Builders.AnimationBuilder;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne;
using Monosyne.Defaults;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Comparers;
using Monosyne.Ext.Exceptions;
using Monosyne.Graphics;
using Monosyne.RenderAttributes;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Desktops;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Newtonsoft.Json.Linq;
using XLog;
using Monosyne.Scene.V3.Builders.V3.NodeFunctions;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class LogExec : BaseExec
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("LogExec");
        private readonly string _condition;
        private readonly string _action;
        private readonly string _value;

        public LogExec(string condition, string action, string value, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _action = action;
            _value = value;
        }

        protected override void OnExec(AnimationContext context)
        {
            if (context.CancellationContext.IsCancelled || !GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            base.OnExec(context);
            // The text is passed through ModifyName with the current message on every run, not
            // once at construction.
            var message = ModifyName(_value, context.Message);
            // Matching is exact and case-sensitive. Any other action, including null, logs nothing
            // but still reaches context.Ended below.
            switch (_action)
            {
                case "debug":
                    Log.Debug(message);
                    break;
                case "info":
                    Log.Info(message);
                    break;
                case "warn":
                    Log.Warn(message);
                    break;
                case "error":
                    Log.Error(message);
                    break;
            }

            context.Ended(context, this);
        }

        public override string ToString()
        {
            return "LogExec " +
                "condition:" + _condition + ", " +
                "_action:" + _action + ", " +
                "_value:" + _value;
        }
    }
}
