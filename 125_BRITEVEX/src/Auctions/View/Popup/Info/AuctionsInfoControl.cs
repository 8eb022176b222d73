/*
 * Base class for the clickable controls of the auction info pager. Each control wraps one button
 * supplied by a subclass and, when that button is clicked, raises Clicked with the control's type
 * and page. This lets one handler serve every kind of control.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Auctions.View.Popup.Info
{
    public abstract class AuctionsInfoControl : UIControlV3
    {
        protected AuctionsInfoControlType _type;
        protected int _page;

        protected abstract ButtonNode Button { get; }

        public event Action<AuctionsInfoControlType, int> Clicked = delegate { };

        protected AuctionsInfoControl(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Button is read here inside the base constructor, before any derived constructor body
            // runs, so the subclass's button must already resolve at this point.
            Button.Clicked += OnClick;
        }

        public int PageNumber
        {
            get { return _page; }
        }

        public AuctionsInfoControlType Type
        {
            get { return _type; }
        }

        public abstract void Activate();
        public abstract void Deactivate();

        private void OnClick()
        {
            // Type and page are read at click time, so changes made after construction (AsLast,
            // ForPage) are what the handler receives.
            Clicked(_type, _page);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Button.Clicked -= OnClick;
            }

            base.Dispose(disposing);
        }
    }
}
