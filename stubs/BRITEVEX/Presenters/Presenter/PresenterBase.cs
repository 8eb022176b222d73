// Stand-in for the framework's presenter base (BRITEVEX.Presenters.Presenter.PresenterBase<TView>): a presenter over
// the view its parameters carry, and the view's container, which disposes the view once the presenter let go of it.
using System;

namespace BRITEVEX.Presenters.Presenter
{
    public abstract class PresenterBase<TView> where TView : class
    {
        protected PresenterBase(PresenterParameters parameters)
        {
            View = (TView)parameters.View;
            ViewContainer = new PresenterViewContainer(DisposeView);
        }

        public TView View { get; }

        /// <summary>The view as its owner holds it: disposing it lets the presenter go of the view (OnViewDispose), then disposes the view.</summary>
        public PresenterViewContainer ViewContainer { get; }

        /// <summary>The view is about to be disposed.</summary>
        protected virtual void OnViewDispose()
        {
        }

        private void DisposeView()
        {
            OnViewDispose();
            (View as IDisposable)?.Dispose();
        }
    }

    /// <summary>Holds a presenter's view for its owner; disposed once.</summary>
    public sealed class PresenterViewContainer : IDisposable
    {
        private Action _dispose;

        public PresenterViewContainer(Action dispose)
        {
            _dispose = dispose;
        }

        public void Dispose()
        {
            var dispose = _dispose;
            _dispose = null;
            dispose?.Invoke();
        }
    }
}
