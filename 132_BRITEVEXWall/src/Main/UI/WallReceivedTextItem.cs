/*
 * Binds the received-message scene resource to a scroll list item and exposes its parts as plain
 * properties. InitializeComponents resolves each node by ID, searching under its parent node, and
 * the constructor then hides the admin star by default. Most members forward to a node's text
 * renderer or layout, so callers can fill and measure the bubble without walking the scene graph.
 * Disposing is raised before the base teardown runs, so its handlers can still reach the nodes.
 */
using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Glyph;
using Monosyne.Layouts;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.Utilities;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI.Contract;

namespace BRITEVEX.Wall.Main.UI
{
    /// <summary>
    /// The attribute ties the class to its scene file, and every ID looked up in
    /// InitializeComponents must exist in that file.
    /// </summary>
    [SceneResource("Wall/MainVer2/sceneReceivedTextItem.object", ScreenConstructor.ResourceName, ScreenVersion.Unknown)]
    public class WallReceivedTextItem : ScrollItemNode, IWallReceivedTextItem
    {
        public WidgetNode _receivedItemWidget;
        public LinearLayoutGroupNode _mainLayout;
        public SpriteLayoutElementNode _bubble;
        public BitmapTextNode _dispatchTimeTxt;
        public ControlNode _texts;
        public TextBlockLayoutElementNode _messageBlockLayout;
        public BitmapTextNode _userNameTxt;
        public SpriteLayoutElementNode _adminStar;
        public BitmapTextNode _dispatchTimeTxt_dAgo;
        public BitmapTextNode _dispatchTimeTxt_yesterday;
        public MultilineBitmapTextNode _messageTxt;

        /// <summary>
        /// Starts with an empty handler so Dispose can raise it without a null check.
        /// </summary>
        public event Action Disposing = () => {};

        public WallReceivedTextItem(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The setter dereferences _adminStar, so this line depends on the field already being
            // found when the base constructor returns.
            AdminIconVisible = false;
        }
        public Size ViewItemSize { get { return this.ItemSize; } set { ItemSize = value; } }
        public void SetSetMarkup(AbstractMarkupCreator value) { _messageTxt.TextBlockRenderer.MarkupCreator = value; }
        public string MessageText { get { return _messageTxt.TextRenderer.Text; } set { _messageTxt.TextRenderer.Text = value; } }
        /// <summary>
        /// Asks the main layout group to fill an ElementInfo through its out parameter and returns
        /// it, querying the layout again on every read.
        /// </summary>
        public ElementInfo LayoutElementInfo { get { ElementInfo info; _mainLayout.AbstractLayoutGroup.GetElementInfo(out info); return info; } }
        public void SetMainLayoutBoundingRect(Rectangle value) { _mainLayout.BoundingRect = value; }
        public TextBlockLayoutElement MessageBlockLayout { get { return _messageBlockLayout.LayoutElement; } }
        public string UserName { get { return _userNameTxt.TextRenderer.Text; } set { _userNameTxt.TextRenderer.Text = value; } }
        public string MessageTime { get { return _dispatchTimeTxt.TextRenderer.Text; } set { _dispatchTimeTxt.TextRenderer.Text = value; } }
        /// <summary>
        /// Hidden and the layout element's Ignore flag are always written together, so the star's
        /// visibility and whether the layout counts it never disagree.
        /// </summary>
        public bool AdminIconVisible { get { return !_adminStar.Hidden; } set { _adminStar.Hidden = !value; _adminStar.LayoutElement.Ignore = !value; } }
        /// <summary>
        /// Reads and writes the draw order of the widget's parent node, not of the widget itself.
        /// </summary>
        public int DrawOrder { get { return _receivedItemWidget.Parent.DrawOrder; } set { _receivedItemWidget.Parent.DrawOrder = value; } }
        public WidgetNode BubbleWidget { get { return _receivedItemWidget; } }

        public override void Dispose()
        {
            // Handlers run before base.Dispose, while the nodes are still attached to this item.
            Disposing();
            base.Dispose();
        }

        protected override void InitializeComponents()
        {
            #pragma warning disable
            // Each lookup searches under the previously found parent, so the scene must nest these
            // IDs the same way; the admin star's ID is capitalised as AdminStar.
            _receivedItemWidget = _sceneObject.FindById<WidgetNode>("receivedItemWidget");
            _mainLayout = _receivedItemWidget.FindById<LinearLayoutGroupNode>("mainLayout");
            _bubble = _mainLayout.FindById<SpriteLayoutElementNode>("bubble");
            _dispatchTimeTxt = _mainLayout.FindById<BitmapTextNode>("dispatchTimeTxt");
            _texts = _mainLayout.FindById<ControlNode>("texts");
            _messageBlockLayout = _mainLayout.FindById<TextBlockLayoutElementNode>("messageBlockLayout");
            _userNameTxt = _mainLayout.FindById<BitmapTextNode>("userNameTxt");
            _adminStar = _mainLayout.FindById<SpriteLayoutElementNode>("AdminStar");
            _dispatchTimeTxt_dAgo = _texts.FindById<BitmapTextNode>("dispatchTimeTxt_dAgo");
            _dispatchTimeTxt_yesterday = _texts.FindById<BitmapTextNode>("dispatchTimeTxt_yesterday");
            _messageTxt = _messageBlockLayout.FindById<MultilineBitmapTextNode>("messageTxt");
            #pragma warning restore
            
            // The base step runs only after every field has been resolved.
            base.InitializeComponents();
        }
        /// <summary>
        /// Both return the text as actually displayed, through TextHelpers.GetVisualText, rather
        /// than reading TextRenderer.Text as the other properties do; there are no setters, so
        /// their content comes from the scene.
        /// </summary>
        public string DispatchTimeTxtDAgoText { get { return TextHelpers.GetVisualText(_dispatchTimeTxt_dAgo); } }
        public string DispatchTimeTxtYesterdayText { get { return TextHelpers.GetVisualText(_dispatchTimeTxt_yesterday); } }

    }
}
