/*
 * Defines a debug executor that ends its context as soon as it runs, plus a request type for
 * sending a snapshot of an animation context over the event bus. DebuggerEventBusRequest
 * serializes the message entries, the animation traces and the context identifiers into a
 * dictionary, converting JSON token values to plain objects along the way. RemoteDebugRequest
 * publishes such a request to the RemoteDebugger handler and returns its task.
 * DebugAnimationTraceModel flattens a trace into strings for serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Publish;
using JsonParser.Contract;
using Newtonsoft.Json;
using XLog;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class DebugExec : BaseExec
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DebugExec");
        private readonly string _condition;
        private readonly string _action;
        private readonly string _value;
        private readonly IEventBusService _eventBus;

        /// <summary>
        /// Snapshot payload that pairs a breakpoint label with the context whose state it reports.
        /// </summary>
        private sealed class DebuggerEventBusRequest : IFastSerializable
        {
            private readonly string _breakpoint;
            private readonly AnimationContext _context;

            public DebuggerEventBusRequest(string breakpoint, AnimationContext context)
            {
                _breakpoint = breakpoint;
                _context = context;
            }

            public IDictionary<string, object> Serialize()
            {
                string variables;
                // Stays empty unless serializing the variables fails.
                var error = string.Empty;
                try
                {
                    // Each message entry becomes a key/value pair whose value is converted by
                    // JsonToString, and the whole set is written as one JSON string.
                    variables = JsonConvert.SerializeObject(_context.Message.Entries.Select(e => new KeyValuePair<string, object>(e.Key, JsonToString(e))));
                }
                catch (Exception exception)
                {
                    Log.Error("Something went wrong during serializing debug variables", exception);
                    // On failure, variables still holds valid JSON: an object whose message is the
                    // full exception text. error carries the short message.
                    variables = JsonConvert.SerializeObject(new { message = exception.ToString() });
                    error = exception.Message;
                }

                var traces = JsonConvert.SerializeObject(_context.AnimationTraces.Select(t => new DebugAnimationTraceModel(t)));

                // The context object itself is included alongside the serialized strings and its
                // identifiers.
                return new Dictionary<string, object>
                    {
                        {"context", _context},
                        {"variables", variables},
                        {"traces", traces},
                        {"trigger", _context.Trigger},
                        {"animId", _context.AnimId},
                        {"featureId", _context.FeatureId},
                        {"breakpoint", _breakpoint},
                        {"error", error}

                    };
            }

            /// <summary>
            /// Null becomes an empty string and a single token becomes a plain object. An array of
            /// JSON objects becomes a lazily converted sequence, evaluated only when it is
            /// serialized. Any other value passes through unchanged.
            /// </summary>
            private static object JsonToString(KeyValuePair<string, object> e)
            {
                if (e.Value == null)
                {
                    return string.Empty;
                }
                if (e.Value is IJsonToken)
                {
                    return ToObject((IJsonToken)e.Value);
                }
                if (e.Value is IJsonObject[])
                {
                    return ((IJsonObject[])e.Value).Select(ToObject);
                }
                return e.Value;
            }

            /// <summary>
            /// A token that fails to convert is replaced by its exception message, so one bad entry
            /// does not fail the whole snapshot.
            /// </summary>
            private static object ToObject(IJsonToken jsonValue)
            {
                try
                {
                    return jsonValue.ToObject<object>();
                }
                catch (Exception exception)
                {
                    return exception.Message;
                }
            }
        }

        public DebugExec(string condition, string action, string value, ExecInitContext initContext)
            : base(initContext)
        {
            _condition = condition;
            _action = action;
            _value = value;
            _eventBus = initContext.Publisher;
        }

        /// <summary>
        /// Ends straight away; the condition, action and value fields are used only by ToString.
        /// </summary>
        protected override void OnExec(AnimationContext context)
        {
            context.Ended(context, this);
        }

        /// <summary>
        /// Exceptions thrown while publishing are logged and turned into a completed task. Failures
        /// reported through the returned task itself are not caught here.
        /// </summary>
        private Task RemoteDebugRequest(DebuggerEventBusRequest request)
        {
            try
            {
                var task = _eventBus.PublishRequest<UnitSerializable>("ConfigEvents", "RemoteDebugger", request).Task;
                return task;
            }
            catch (Exception exception)
            {
                Log.Error("Something went wrong during processing remote debug request", exception);
                return Task.CompletedTask;
            }
        }

        public override string ToString()
        {
            return "DebugExec condition:" + _condition + ", _action:" + _action + ", _value:" + _value;
        }
    }

    internal class DebugAnimationTraceModel
    {
        public string FeatureId;
        public string TriggerId;
        public string AnimId;
        public string ExecutorName;

        public DebugAnimationTraceModel(ArtEngineExecutorTraceModel trace)
        {
            FeatureId = trace.FeatureId;
            TriggerId = trace.TriggerId;
            AnimId = trace.AnimId;
            // Keeps only the runtime type name, for example DelayExec, rather than the executor
            // object.
            ExecutorName = trace.Executor.GetType().Name;
        }
    }
}
