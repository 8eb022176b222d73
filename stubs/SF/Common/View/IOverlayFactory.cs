// Stand-in for the framework's overlay factory contract (SF.Common.View.IOverlayFactory): shows the waiting overlay on
// a view context until the returned token is disposed.
using System;
using SF.Common.UI;

namespace SF.Common.View
{
    public interface IOverlayFactory
    {
        IDisposable Show(IViewContext viewContext);
    }
}
