// Stand-in for the framework's view context register (SF.Common.UI.ViewContext.IViewContextRegister): the view contexts
// a feature holds locked while its own view shows, registered while they are held and unregistered when given back.
namespace SF.Common.UI.ViewContext
{
    using System.Collections.Generic;

    public interface IViewContextRegister
    {
        /// <summary>The contexts registered now, in the order they were registered.</summary>
        IReadOnlyList<IViewContext> Registered { get; }

        void Register(IViewContext viewContext);

        void Unregister(IViewContext viewContext);
    }
}
