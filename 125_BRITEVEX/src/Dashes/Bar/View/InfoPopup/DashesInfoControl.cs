/*
 * Base for clickable page controls in the info popup. Each control carries a type and a page
 * number and raises Clicked with both when its button is pressed. Subclasses supply the button and
 * define what Activate and Deactivate look like.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Dashes.Bar.View.InfoPopup
{
    public abstract class DashesInfoControl : UIControlV3
    {
        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event Action<DashesInfoControlType, int> Clicked = (a, b) => { }; 

        protected DashesInfoControlType _type;
        protected int _page;
        
        public int PageNumber => _page;
        public DashesInfoControlType Type => _type;
        
        /// <summary>
        /// The base constructor subscribes to this button, so subclasses must return a non-null
        /// node once base initialisation has run.
        /// </summary>
        protected abstract ButtonNode Button { get; }

        protected DashesInfoControl(Monosyne.Scene.V3.ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            Button.Clicked += OnClick;
        }

        private void OnClick()
        {
            // _page stays 0 unless a subclass sets it, so arrows always report page 0.
            Clicked.Invoke(_type, _page);
        }
        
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
