// Stand-in for the framework's presenter view disposal (BRITEVEX.Presenters.Presenter): a presenter disposes its view
// (the view's node) through the view's contract.
using System;

namespace BRITEVEX.Presenters.Presenter
{
    public static class PresenterViewExtensions
    {
        public static void Dispose(this IPresenterView view) => (view as IDisposable)?.Dispose();
    }
}
