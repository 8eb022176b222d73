// Stand-in for the Monosyne engine's disposable action (Monosyne.MVC.DisposableSource): runs the action once, when
// disposed. Monosyne.Ext.Scene.DisposableSource derives from it.
using System;
using System.Threading;

namespace Monosyne.MVC
{
    public class DisposableSource : IDisposable
    {
        private Action _action;

        public DisposableSource(Action action)
        {
            _action = action;
        }

        public void Dispose() => Interlocked.Exchange(ref _action, null)?.Invoke();
    }
}
