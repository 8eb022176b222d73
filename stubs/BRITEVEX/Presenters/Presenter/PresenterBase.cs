// Stand-in for the framework's presenter base (BRITEVEX.Presenters.Presenter.PresenterBase<TView>): a presenter over
// the view its parameters carry; the view's container is the view's node, and disposing it lets the presenter go of
// the view (OnViewDispose).
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.Presenters.Presenter
{
    public abstract class PresenterBase<TView> : IPresenterViewOwner where TView : class
    {
        protected PresenterBase(PresenterParameters parameters)
        {
            View = (TView)parameters.View;
            ViewContainer = View as ContainerNode;
            ViewContainer?.AddOwnership(new ViewRelease(OnViewDispose));
        }

        public TView View { get; }

        /// <summary>The view's node, as its owner holds it: disposing it disposes the view, and the presenter lets go of it (OnViewDispose).</summary>
        public ContainerNode ViewContainer { get; }

        /// <summary>The highlighting over the view's nodes, where the presenter's view has one.</summary>
        public virtual SF.Common.UI.Controls.V3.Factory.IHighlightingNodesComponent HighlightingComponent => null;

        /// <summary>Whether the view's node has been disposed.</summary>
        protected bool IsDisposed => ViewContainer?.IsDisposed ?? false;

        /// <summary>The view is being disposed.</summary>
        protected virtual void OnViewDispose()
        {
        }

        /// <summary>Runs the presenter's release once, when the view that owns it is disposed.</summary>
        private sealed class ViewRelease : IDisposable
        {
            private Action _release;

            public ViewRelease(Action release)
            {
                _release = release;
            }

            public void Dispose()
            {
                var release = _release;
                _release = null;
                release?.Invoke();
            }
        }
    }
}
