/*
 * Runs an animation or a child executor once for each item of a list parsed from the current
 * message. Each run gets a message that carries the item and its zero-based index. OnExec parses
 * the list, and GenerateMessages wraps each item in a composite message. Then either RunInParallel
 * starts all runs at once and ends the parent when a shared counter reaches zero, or Next starts
 * them one at a time, with each end starting the following item. With no executor set, each run
 * plays _animId through AnimationManager.PlayAnimation; otherwise it runs in a sub-context linked
 * to the parent through Parent and AnimationContextList.
 */
using Monosyne.Defaults;
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Base.ArtEngine.Builders.AnimationBuilder;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Comparers;
using Monosyne.Graphics;
using Monosyne.RenderAttributes;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Desktops;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Newtonsoft.Json.Linq;
using XLog;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class LoopExec : BaseExec
    {
        /// <summary>
        /// Key names used in each item's message when no processor and no custom index or value
        /// name are given.
        /// </summary>
        private const string DefaultIndexName = "index";
        private const string DefaultValueName = "value";
        private const string DefaultAnimationType = "parallel";

        private readonly string _condition;
        private readonly string _animType;
        private readonly IFeatureExecutor _executor;
        private readonly string _animId;
        private readonly string _listKey;
        private readonly string _processor;
        private readonly string _index;
        private readonly string _value;
        private readonly bool _isDebug;

        public LoopExec(IFeatureExecutor executor, string animType, string animId, string condition, string listKey, string processor, string index, string value,
            ExecInitContext initContext, bool isDebug = false) : base(initContext)
        {
            // The type is lowered here so "Parallel" or "SERIES" match the lower-case cases in
            // OnExec. Blank input means parallel.
            _animType = string.IsNullOrWhiteSpace(animType) ? DefaultAnimationType : animType.ToLower();
            _executor = executor;
            _animId = animId;
            _condition = condition;
            _listKey = listKey;
            _processor = processor;
            _index = index;
            _value = value;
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

            // Starts empty, so a parse failure, which is only reported, falls through to the
            // zero-length check and ends the context.
            object[] list = new object[0];
            try
            {
                list = ParseList(_listKey, context.Message);
            }
            catch (Exception e)
            {
                Sender.SendCrashLog("LoopExec", e);
            }

            // The item count also serves as the parallel countdown. An empty list ends the context
            // without running anything.
            int working = list.Length;
            if (working == 0)
            {
                context.Ended(context, this);
                return;
            }

            var messages = new List<IDataMessage>();
            GenerateMessages(context, list, messages);

            // An unknown animation type runs no item and ends the context right away.
            switch (_animType)
            {
                case DefaultAnimationType:
                    RunInParallel(context, messages, working);
                    break;
                case "series":
                    Next(context, _executor, messages, 0);
                    break;
                default:
                    context.Ended(context, this);
                    return;
            }
        }

        public override void Skip(AnimationContext context)
        {
            base.Skip(context);
            _executor?.Skip(context);
        }

        private void RunInParallel(AnimationContext context, List<IDataMessage> messages, int working)
        {
            // Copies the Ended delegate now, so the final end call uses only the handlers attached
            // at this point.
            var end = context.Ended;

            foreach (var message in messages)
            {
                // Every onEnd shares the captured working variable, which CheckEnd decrements by
                // ref. With three items the count goes 3, 2, 1, 0, and only the third end fires
                // the parent's Ended.
                Action<AnimationContext, IFeatureExecutor> onEnd = (animContext, exec) => CheckEnd(context, end, ref working);
                if (_executor == null)
                {
                    // Without an executor, the named animation plays with the item message, and
                    // its completion callback counts down the same way a sub-context end does.
                    AnimationManager.PlayAnimation(context.FeatureId, _animId, context.Trigger, message, () => onEnd(context, this));
                    continue;
                }

                // Each item gets its own sub-context. It shares the parent's feature, trigger,
                // cancellation and Executing collection but carries the item message.
                var subContext = new AnimationContext(context.FeatureId, context.AnimId, context.Trigger, context.RanAnimationHash,
                    context.CancellationContext, message, context.Executing, context.ArtEngineVersion);

                subContext.Parent = context;
                context.AnimationContextList.Add(subContext);
                // On end, the handler detaches the sub-context from the parent and removes the
                // reported executor from Executing before counting down, undoing the two Add calls
                // around it.
                subContext.Ended += (animContext, exec) =>
                {
                    context.AnimationContextList.Remove(subContext);
                    animContext.Executing.Remove(exec);
                    onEnd(animContext, exec);
                };
                subContext.Executing.Add(_executor);
                _executor.Exec(subContext);
            }
        }

        private int GenerateMessages(AnimationContext context, object[] list, List<IDataMessage> messages)
        {
            int i = 0;
            foreach (var item in list)
            {
                IDataMessage indexMessage;
                if (string.IsNullOrWhiteSpace(_processor))
                {
                    var indexName = string.IsNullOrWhiteSpace(_index) ? DefaultIndexName : _index;
                    var valueName = string.IsNullOrWhiteSpace(_value) ? DefaultValueName : _value;
                    indexMessage = IndexMessage(i++, item, indexName, valueName);
                }
                else
                {
                    // A processor is a delegate fetched from the message under that name. It
                    // receives the index and the item and builds the item message itself, so the
                    // index and value names are not used.
                    indexMessage = context.Message.GetMessage<Func<int, object, IDataMessage>>(_processor).Invoke(i++, item);
                }

                // The item message is listed ahead of the outer message, and the outer message
                // stays part of every run's message.
                var compositeMessage = new CompositeMessage(new List<IDataMessage> { indexMessage, context.Message });
                messages.Add(compositeMessage);
            }

            return i;
        }

        /// <summary>
        /// Each run's end calls Next with i + 1. With two messages, Next(0) runs item 0 and its end
        /// calls Next(1); after item 1 ends, Next(2) reaches the count and ends the parent.
        /// </summary>
        private void Next(AnimationContext context, IFeatureExecutor container, List<IDataMessage> messages, int i)
        {
            // A skipped context stops the series at the next step and ends the parent instead of
            // starting further items.
            if (i >= messages.Count || context.IsSkip)
            {
                context.Ended(context, this);
                return;
            }

            Action<AnimationContext, IFeatureExecutor> onEnd = (animContext, exec) => Next(context, container, messages, i + 1);
            if (container == null)
            {
                AnimationManager.PlayAnimation(context.FeatureId, _animId, context.Trigger, messages[i], () => onEnd(context, this));
                return;
            }

            AnimationContext subContext = new AnimationContext(context.FeatureId, context.AnimId, context.Trigger, context.RanAnimationHash,
                context.CancellationContext, messages[i], context.Executing, context.ArtEngineVersion);

            subContext.Parent = context;
            context.AnimationContextList.Add(subContext);
            subContext.Ended += (animContext, exec) =>
            {
                context.AnimationContextList.Remove(subContext);
                onEnd(animContext, exec);
            };

            _executor.Exec(subContext);
        }

        /// <summary>
        /// index is the caller's captured counter, passed by ref so that every item's end
        /// decrements the same value. ended runs only on the step that reaches zero.
        /// </summary>
        private void CheckEnd(AnimationContext context, Action<AnimationContext, IFeatureExecutor> ended, ref int index)
        {
            index--;
            if (index == 0)
            {
                ended(context, this);
            }
        }

        private static IDataMessage IndexMessage(int index, object value, string indexName, string valueName)
        {
            return new Message(new Dictionary<string, object> { { indexName, index }, { valueName, value } });
        }

        public override void Dispose()
        {
            _executor?.Dispose();
            base.Dispose();
        }

        public override string ToString()
        {
            return "LoopExec " +
                "_animId:" + _animId + ", " +
                "_animType:" + _animType + ", " +
                "condition:" + _condition + ", " +
                "_listKey:" + _listKey + ", " +
                "_processor:" + _processor + ", " +
                $"_index:{_index}, _value:{_value}, isDebug:{_isDebug}";
        }

        public override string Graph()
        {
            // Emits a state line for this exec keyed by its hash code, followed by the child
            // executor's own graph.
            var result = "state \"" + ToString() + $"\" as {GetHashCode()} \n";
            if (_executor != null)
            {
                result += _executor.Graph();
                result += $"{_executor.GetHashCode()} -down-> {_executor.GetHashCode()}\n";
            }

            return result;
        }

        public override string GraphDescendant(string deep)
        {
            // Each nesting level adds one "*" to the prefix passed down, so the prefix length
            // tracks depth.
            string result = deep + $" \"{ToString()}\"" + "\n";
            if (_executor != null)
            {
                result += _executor.GraphDescendant(deep + "*");
            }

            return result;
        }
    }
}
