using System;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;

namespace BRITEVEX.Widgets.API
{
    /// <summary>
    /// A widget's view in the panel's scroll: shows its model, reports clicks and its requests to be focused (the work to
    /// run while it is, and the panel of the feature it must not cover), and is told when it can be scrolled to.
    /// </summary>
    public abstract class WidgetViewBase<TModel> : UIControlV3, IDataView<TModel> where TModel : WidgetModelBase
    {
        protected WidgetViewBase(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        public TModel Model { get; private set; }

        /// <summary>The scene's views (its root's children).</summary>
        public System.Collections.Generic.IEnumerable<AbstractNode> Views =>
            _sceneObject?.Children ?? (System.Collections.Generic.IReadOnlyList<AbstractNode>)new AbstractNode[0];

        public Action WidgetClicked { get; set; } = () => { };

        public WidgetFocusRequest WidgetAskForFocus { get; set; } = (focused, feature) => { };

        public WidgetFocusRequest WidgetAskForPermanentFocus { get; set; } = (focused, feature) => { };

        /// <summary>The size the widget takes in the panel (125/Auctions' widget grows it to show its spins limit).</summary>
        public Monosyne.Size ItemSize { get; protected set; }

        /// <summary>True once the panel's scroll holds the widget.</summary>
        public bool IsReadyForFocusing { get; private set; }

        public void SetData(TModel model, int tag)
        {
            Model = model;
            UpdateView();
        }

        public virtual void WidgetReadyForFocusing()
        {
            IsReadyForFocusing = true;
        }

        protected virtual void UpdateView()
        {
        }
    }
}
