/*
 * Runs child executors one after another on the same animation context: the main list when the
 * condition holds, the else list otherwise. Next starts the child at the current index and
 * replaces context.Ended with a callback that removes that child from Executing and starts the
 * next one. After the last child, or once the context is marked as skipped, the caller's original
 * callback is invoked. Because Ended is overwritten on the shared context, each child must end
 * through context.Ended for the sequence to move on.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using SF.Common.Utils;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class ContainerSeriesExec : BaseExec
    {
        private readonly List<IFeatureExecutor> _list;
        private readonly List<IFeatureExecutor> _listElse;
        private readonly string _condition;
        private readonly string _tag;
        /// <summary>
        /// Once Dispose has set this, OnExec returns without ending the context.
        /// </summary>
        private bool _isDispose;
        private bool _isDebug;

        public ContainerSeriesExec(List<IFeatureExecutor> list, List<IFeatureExecutor> listElse, string condition, string tag, ExecInitContext initContext, bool isDebug = false) : base(initContext)
        {
            _condition = condition;
            _tag = tag;
            _list = list;
            _listElse = listElse;
            _isDebug = isDebug;
        }

        protected override void OnExec(AnimationContext context)
        {
            if (_isDispose)
            {
                return;
            }

            var list = _list;
            if (!GetCondition(_condition, context.Message))
            {
                list = _listElse;
            }
            // A missing list, such as no else branch when the condition is false, ends the context
            // at once.
            if (list == null)
            {
                context.Ended(context, this);
                return;
            }
            base.OnExec(context);
            Next(0, list, context.Ended, context);
        }

        /// <summary>
        /// Example with three children: Next(0) runs list[0] and captures index 1, so its end calls
        /// Next(1), then Next(2), then Next(3). At Next(3) the count check fails, and ended, the
        /// caller's original callback, is called with this container.
        /// </summary>
        private void Next(int index, List<IFeatureExecutor> list, Action<AnimationContext, IFeatureExecutor> ended, AnimationContext context)
        {
            if (list != null && list.Count > index && !context.IsSkip)
            {
                IFeatureExecutor exec = list[index++];
                // The lambda captures the index after it was incremented, so it resumes at the
                // following child.
                context.Ended = new Action<AnimationContext, IFeatureExecutor>((animContext, exec1) =>
                {
                    animContext.Executing.Remove(exec1);
                    Next(index, list, ended, context);
                });
                context.EndedCollection.Add(exec, context.Ended);
                context.Executing.Add(exec);
                exec.Exec(context);
            }
            else
            {
                ended?.Invoke(context, this);
            }
        }

        public override void Dispose()
        {
            _isDispose = true;
            _list.Each(x => x.Dispose());
            _listElse?.Each(x => x.Dispose());
            base.Dispose();
        }

        public override string ToString()
        {
            return $"ContainerSeriesExec _tag:{_tag}, condition:{_condition}, _isDispose:{_isDispose}, isDebug:{_isDebug}";
        }

        /// <summary>
        /// Only the main list is drawn; the else branch does not appear in the graph.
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
