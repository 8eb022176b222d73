// Stand-in for the framework's view context lookup (SF.Common.UI.ViewContext.ViewContextProvider): every view context
// the container makes (ViewContext.Factory) is kept under its id, the latest of one id first; a context stays found
// after it ends, and its callers check IsAlive. A locked context is found under its own id while it holds its context.
using System.Collections.Generic;

namespace SF.Common.UI.ViewContext
{
    public class ViewContextProvider : IViewContextProvider
    {
        private readonly Dictionary<string, IViewContext> _contexts = new Dictionary<string, IViewContext>();

        public void Add(IViewContext viewContext)
        {
            if (viewContext?.Id == null)
                return;
            lock (_contexts)
                _contexts[viewContext.Id] = viewContext;
        }

        public bool TryGet(string viewContextId, out IViewContext viewContext)
        {
            viewContext = null;
            if (viewContextId == null)
                return false;
            lock (_contexts)
            {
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
