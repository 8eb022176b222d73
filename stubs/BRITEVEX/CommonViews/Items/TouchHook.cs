// Stand-in for the framework's touch hook (BRITEVEX.CommonViews.Items.TouchHook): a hook on the screen's input that,
// while added, is told of every touch on the screen and reports it as Canceled (the player touched away from what
// put the hook there). TouchHooks is the screen's input as the hooks see it: a touch on the screen (Touch) cancels
// each hook added at that moment. The hooks are made through TouchHook.Factory from the container.
using System;
using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne.Scene.V3;

namespace BRITEVEX.CommonViews.Items
{
    public class TouchHook : IDisposable
    {
        private readonly TouchHooks _hooks;
        private bool _disposed;
        private readonly List<AbstractNode> _ignored = new List<AbstractNode>();

        /// <summary>The id names the hook and the root node (if any) is where it is laid; neither changes what it catches here.</summary>
        public TouchHook(string id, AbstractNode rootNode, TouchHooks hooks, AbstractNode[] ignoredObjects = null)
        {
            _hooks = hooks;
            if (ignoredObjects != null)
                _ignored.AddRange(ignoredObjects);
        }

        /// <summary>A hook by its id and root node; touches on the ignored objects do not cancel it.</summary>
        public delegate TouchHook Factory(string id, AbstractNode rootNode = null, AbstractNode[] ignoredObjects = null);

        /// <summary>A hook made and added at once; the task completes (and the hook goes) on the first touch it is told of.</summary>
        public static System.Threading.Tasks.Task Apply(string id, Factory factory, SF.Common.ExclusivityState exclusivity = default)
        {
            var hook = factory(id);
            var done = new System.Threading.Tasks.TaskCompletionSource<bool>();
            hook.Canceled += () =>
            {
                hook.Dispose();
                done.TrySetResult(true);
            };
            hook.Add();
            return done.Task;
        }

        public event Action Canceled;

        /// <summary>Puts the hook on the screen's input (once, however often it is added); a disposed hook stays off.</summary>
        public void Add()
        {
            if (!_disposed)
                _hooks.Add(this);
        }

        /// <summary>Puts the hook on the screen's input for the nodes given (none: the whole screen): a touch on them lets the
        /// hook be, a touch elsewhere cancels it (the exclusivity names how the real input ranks the hook; here every hook is
        /// told alike).</summary>
        public void Add(SF.Common.ExclusivityState exclusivity, params AbstractNode[] nodes)
        {
            AddIgnoredObjects(nodes);
            Add();
        }

        /// <summary>Puts the hook on the screen's input (the exclusivity names how the real input ranks the hook).</summary>
        public void Add(SF.Common.ExclusivityState exclusivity)
        {
            Add();
        }

        /// <summary>Puts the hook on the screen's input; touches on these nodes do not cancel it.</summary>
        public void Add(params AbstractNode[] ignoredObjects)
        {
            AddIgnoredObjects(ignoredObjects);
            Add();
        }

        public void Remove()
        {
            _hooks.Remove(this);
        }

        /// <summary>Touches on these nodes do not cancel the hook.</summary>
        public void AddIgnoredObjects(params AbstractNode[] nodes)
        {
            _ignored.AddRange(nodes);
        }

        /// <summary>Touches inside this node count as part of what the hook guards: they do not cancel it.</summary>
        public void AddCumulative(AbstractNode node)
        {
            _ignored.Add(node);
        }

        /// <summary>Cancels the hook (for a touch on the node given, unless the hook lets that node through).</summary>
        public void Cancel(AbstractNode touched = null)
        {
            for (var node = touched; node != null; node = node.Parent)
            {
                if (_ignored.Contains(node))
                    return;
            }
            Canceled?.Invoke();
        }

        public void Dispose()
        {
            Remove();
            _disposed = true;
        }
    }

    public class TouchHooks
    {
        private readonly List<TouchHook> _added = new List<TouchHook>();

        /// <summary>A touch on the screen: each hook added at that moment is canceled, in the order they were added.</summary>
        public void Touch() => Touch(null);

        /// <summary>A touch on the node: as Touch, but a hook that lets the node through is not canceled.</summary>
        public void Touch(AbstractNode touched)
        {
            TouchHook[] hooks;
            lock (_added)
                hooks = _added.ToArray();
            foreach (var hook in hooks)
                hook.Cancel(touched);
        }

        internal void Add(TouchHook hook)
        {
            lock (_added)
            {
                if (!_added.Contains(hook))
                    _added.Add(hook);
            }
        }

        internal void Remove(TouchHook hook)
        {
            lock (_added)
                _added.Remove(hook);
        }
    }

    public class TouchHookModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TouchHooks>().SingleInstance();
            // Whoever makes a hook disposes it.
            builder.RegisterType<TouchHook>().ExternallyOwned();
        }
    }
}
