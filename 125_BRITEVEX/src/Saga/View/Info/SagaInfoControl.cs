/*
 * Base class for clickable saga info controls. A subclass supplies its button, and each click is
 * passed on through Clicked with the control's type and page number. Subclasses set _type and
 * _page, and decide in Activate and Deactivate how the active state looks.
 */
using System;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Saga.View.Info
{
    public abstract class SagaInfoControl : UIControlV3
    {
        protected SagaInfoControlType _type;

        protected int _page;

        protected abstract ButtonNode Button { get; }

        protected SagaInfoControl([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Button is read while this constructor runs, so the subclass's button must already be
            // found by then. Dispose removes the handler again.
            Button.Clicked += OnClick;
        }

        public int PageNumber => _page;

        public SagaInfoControlType Type => _type;

        private void OnClick()
        {
            Clicked(Type, _page);
        }

        /// <summary>
        /// Starts with an empty handler, so OnClick can raise it without a null check when nobody
        /// has subscribed.
        /// </summary>
        public event Action<SagaInfoControlType, int> Clicked = delegate {};

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Button.Clicked -= OnClick;
            }

            base.Dispose(disposing);
        }

        public abstract void Activate();

        public abstract void Deactivate();
    }
}
