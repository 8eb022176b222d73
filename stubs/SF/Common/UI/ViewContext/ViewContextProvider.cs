// Stand-in for the framework's view context registry (SF.Common.UI.ViewContext.ViewContextProvider, which is also its
// IViewContextRegister): every view context the container makes (ViewContext.Factory) is kept under its id, the latest
// of one id first; a context stays found after it ends, and its callers check IsAlive. A context that registers itself
// (125's MachinesViewContext) is found under its id until it unregisters. A locked context is found under its own id
// while it holds its context.
using System.Collections.Generic;

namespace SF.Common.UI.ViewContext
{
    public class ViewContextProvider : IViewContextProvider, IViewContextRegister
    {
        private readonly Dictionary<string, IViewContext> _contexts = new Dictionary<string, IViewContext>();
        private readonly List<IViewContext> _registered = new List<IViewContext>();

        public void Add(IViewContext viewContext)
        {
            if (viewContext?.Id == null)
                return;
            lock (_contexts)
                _contexts[viewContext.Id] = viewContext;
        }

        public IReadOnlyList<IViewContext> Registered
        {
            get { lock (_contexts) return _registered.ToArray(); }
        }

        public void Register(IViewContext viewContext)
        {
            lock (_contexts)
                if (!_registered.Contains(viewContext))
                    _registered.Add(viewContext);
        }

        public void Unregister(IViewContext viewContext)
        {
            lock (_contexts)
                _registered.Remove(viewContext);
        }

        public bool TryGet(string viewContextId, out IViewContext viewContext)
        {
            viewContext = null;
            if (viewContextId == null)
                return false;
            lock (_contexts)
            {
                for (var i = _registered.Count - 1; i >= 0; i--)
                    if (_registered[i].Id == viewContextId)
                    {
                        viewContext = _registered[i];
                        return true;
                    }
                if (_contexts.TryGetValue(viewContextId, out viewContext))
                    return true;
                foreach (var context in _contexts.Values)
                    for (var held = (context as global::SF.Common.View.ViewContext)?.Holder; held != null; held = held.Holder)
                        if (held.Id == viewContextId)
                        {
                            viewContext = held;
                            return true;
                        }
                return false;
            }
        }
    }
}
