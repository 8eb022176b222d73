// Stand-in for the framework's view context lookup (SF.Common.UI.ViewContext.ViewContextProvider): every view context
// the container makes (ViewContext.Factory) is kept under its id, the latest of one id first; a context stays found
// after it ends, and its callers check IsAlive.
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
                return _contexts.TryGetValue(viewContextId, out viewContext);
        }
    }
}
