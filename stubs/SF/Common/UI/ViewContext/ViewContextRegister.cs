// Stand-in for the framework's view context register (SF.Common.UI.ViewContext.ViewContextRegister): keeps the
// registered view contexts (one instance for the program).
namespace SF.Common.UI.ViewContext
{
    using System.Collections.Generic;

    public class ViewContextRegister : IViewContextRegister
    {
        private readonly List<IViewContext> _registered = new List<IViewContext>();

        public IReadOnlyList<IViewContext> Registered
        {
            get { lock (_registered) return _registered.ToArray(); }
        }

        public void Register(IViewContext viewContext)
        {
            lock (_registered)
                if (!_registered.Contains(viewContext))
                    _registered.Add(viewContext);
        }

        public void Unregister(IViewContext viewContext)
        {
            lock (_registered)
                _registered.Remove(viewContext);
        }
    }
}
