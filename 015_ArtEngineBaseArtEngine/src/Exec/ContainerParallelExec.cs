/*
 * Runs a list of child executors side by side and ends its own context once every child has ended.
 * Each child gets a fresh AnimationContext whose Parent is the current one; it shares the
 * Executing list, message and cancellation context, and is registered in AnimationContextList
 * while it runs. A per-run copy of the list tracks which children are still pending. CheckEnd
 * fires the caller's original Ended callback when that copy empties.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using SF.Common.Utils;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class ContainerParallelExec : BaseExec
    {
        private readonly List<IFeatureExecutor> _list;
        private readonly string _condition;
        private readonly string _tag;
        /// <summary>
        /// Once Dispose has set this, OnExec returns at once without ending the context.
        /// </summary>
        private bool _isDispose;

        public ContainerParallelExec(List<IFeatureExecutor> list, string condition, string tag, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _tag = tag;
            _list = list;
        }

        private readonly List<Action> _currentExecutionEndings = new List<Action>();

        protected override void OnExec(AnimationContext context)
        {
            if (_isDispose)
            {
                return;
            }

            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }
            base.OnExec(context);
            // An empty list would leave nothing to call CheckEnd, so the context is ended here.
            if (_list.Count == 0)
            {
                context.Ended(context, this);
                return;
            }
            // Holds the children still running in this call; each call gets its own copy, so
            // separate runs do not share pending state.
            List<IFeatureExecutor> needToEnd = new List<IFeatureExecutor>(_list);
            foreach (IFeatureExecutor exec in _list)
            {

                // The caller's callback is captured before the children start, and it is what
                // CheckEnd finally calls.
                var contextEnded = context.Ended;
                var lockItem = exec;
                var animationTimelineContext = new AnimationContext(context.FeatureId, context.AnimId, context.Trigger, context.RanAnimationHash, context.CancellationContext, context.Message, context.Executing, context.ArtEngineVersion)
                {
                    Parent = context
                };
                context.AnimationContextList.Add(animationTimelineContext);
                // When a child ends, it leaves Executing, its child context leaves
                // AnimationContextList, and it is struck from needToEnd.
                Action<AnimationContext, IFeatureExecutor> ended = new Action<AnimationContext, IFeatureExecutor>(
                    (animContext, exec1) =>
                    {
                        animContext.Executing.Remove(exec1);
                        context.AnimationContextList.Remove(animContext);
                        CheckEnd(context, contextEnded, needToEnd, lockItem);
                    });
                animationTimelineContext.Ended = ended;
                animationTimelineContext.EndedCollection.Add(exec, animationTimelineContext.Ended);
                animationTimelineContext.Executing.Add(exec);
                exec.Exec(animationTimelineContext);
            }
        }

        /// <summary>
        /// Example with children A and B: when A ends, needToEnd still holds B. When B ends,
        /// needToEnd is empty, and ended is called with the parent context and this container.
        /// </summary>
        private void CheckEnd(AnimationContext context, Action<AnimationContext, IFeatureExecutor> ended, ICollection<IFeatureExecutor> needToEnd, IFeatureExecutor endedItem)
        {
            needToEnd.Remove(endedItem);
            if (needToEnd.Count == 0)
            {
                ended(context, this);
            }
        }

        public override void Dispose()
        {
            _isDispose = true;
            _list.Each(x => x.Dispose());
            base.Dispose();
        }

        public override string ToString()
        {
            return $"ContainerParallelExec _tag:{_tag}, condition:{_condition}, _isDispose:{_isDispose}";
        }

        /// <summary>
        /// Lists each child's state and chains the children with down arrows, starting from the
        /// container's own alias, so the diagram shows list order even though the children run
        /// together.
        /// </summary>
        public override string Graph()
        {
            string graph = "state \"" + this + "\" as " + GetHashCode() + "{\n";
            var previous = (IFeatureExecutor)this;
            foreach (var current in _list)
            {
                graph += current.Graph();
                graph += previous.GetHashCode() + " -down-> " + current.GetHashCode() + "\n";
                previous = current;
            }
            graph += "}\n";
            return graph;
        }

        public override string GraphDescendant(string deep)
        {
            var graph = deep + " \"" + this + "\"\n";
            foreach (var current in _list)
            {
                graph += current.GraphDescendant(deep + "*");
            }

            return graph;
        }
    }
}
