// Stand-in for the framework's disposable action as the UI extensions' callers see it (125/Auctions' popup base imports
// SF.Common.UI.Extensions): Monosyne.MVC.DisposableSource under this namespace.
using System;

namespace SF.Common.UI.Extensions
{
    public class DisposableSource : Monosyne.MVC.DisposableSource
    {
        public DisposableSource(Action action) : base(action)
        {
        }
    }
}
