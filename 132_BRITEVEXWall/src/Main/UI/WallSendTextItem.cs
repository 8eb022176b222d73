/*
 * Binds the sent-message scene resource to a scroll item, like the received item but without the
 * user name and admin star. InitializeComponents resolves the widget tree by ID under each parent
 * node, after which the properties forward text, markup, layout geometry and draw order to the
 * matching nodes. A caller can set the text, measure it through LayoutElementInfo and
 * MessageBlockLayout, and push geometry back through SetMainLayoutBoundingRect and ViewItemSize.
 * Disposing fires before the base teardown.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Glyph;
using Monosyne.Layouts;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Logging;
using SF.Common.Logging.Levels;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.Utilities;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI.Contract;

namespace BRITEVEX.Wall.Main.UI
{
    [SceneResource("Wall/MainVer2/sceneSentTextItem.object", ScreenConstructor.ResourceName, ScreenVersion.Unknown)]
    public class WallSendTextItem : ScrollItemNode, IWallTextItem
    {
        public WidgetNode _sentItemWidget;
        public LinearLayoutGroupNode _mainLayout;
        public SpriteLayoutElementNode _bubble;
        public BitmapTextNode _dispatchTimeTxt;
        public ControlNode _texts;
        public TextBlockLayoutElementNode _messageBlockLayout;
        public BitmapTextNode _dispatchTimeTxt_dAgo;
        public BitmapTextNode _dispatchTimeTxt_yesterday;
        public MultilineBitmapTextNode _messageTxt;

        /// <summary>
        /// The empty default handler lets Dispose raise it unconditionally.
        /// </summary>
        public event Action Disposing = () => {};

        public WallSendTextItem(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        /// <summary>
        /// Forwards to the base ItemSize, so the scroll list and this interface read and write the
        /// same value.
        /// </summary>
        public Size ViewItemSize{ get { return this.ItemSize; } set { ItemSize = value; } }
        public void SetSetMarkup(AbstractMarkupCreator value) { _messageTxt.TextBlockRenderer.MarkupCreator = value; }
        public string MessageText { get { return _messageTxt.TextRenderer.Text; } set { _messageTxt.TextRenderer.Text = value; } }
        /// <summary>
        /// Fills a fresh ElementInfo from the main layout group's out parameter on every read, so
        /// each read queries the layout again.
        /// </summary>
        public ElementInfo LayoutElementInfo { get { ElementInfo info; _mainLayout.AbstractLayoutGroup.GetElementInfo(out info); return info; } }
        public void SetMainLayoutBoundingRect(Rectangle value) { _mainLayout.BoundingRect = value; }
        public TextBlockLayoutElement MessageBlockLayout { get { return _messageBlockLayout.LayoutElement; } }
        public string MessageTime { get { return _dispatchTimeTxt.TextRenderer.Text; } set { _dispatchTimeTxt.TextRenderer.Text = value; } }
        public WidgetNode BubbleWidget { get { return _sentItemWidget; } }
        /// <summary>
        /// Uses the parent of the sent widget for draw order, not the widget itself.
        /// </summary>
        public int DrawOrder { get { return _sentItemWidget.Parent.DrawOrder; } set { _sentItemWidget.Parent.DrawOrder = value; } }

        public override void Dispose()
        {
            // Handlers run first, before base.Dispose has run.
            Disposing();
            base.Dispose();
        }

        protected override void InitializeComponents()
        {
            #pragma warning disable
            // Lookups are scoped: mainLayout under sentItemWidget, the time labels under texts and
            // messageTxt under messageBlockLayout, so the scene must keep that nesting.
            _sentItemWidget = _sceneObject.FindById<WidgetNode>("sentItemWidget");
            _mainLayout = _sentItemWidget.FindById<LinearLayoutGroupNode>("mainLayout");
            _bubble = _mainLayout.FindById<SpriteLayoutElementNode>("bubble");
            _dispatchTimeTxt = _mainLayout.FindById<BitmapTextNode>("dispatchTimeTxt");
            _texts = _mainLayout.FindById<ControlNode>("texts");
            _messageBlockLayout = _mainLayout.FindById<TextBlockLayoutElementNode>("messageBlockLayout");
            _dispatchTimeTxt_dAgo = _texts.FindById<BitmapTextNode>("dispatchTimeTxt_dAgo");
            _dispatchTimeTxt_yesterday = _texts.FindById<BitmapTextNode>("dispatchTimeTxt_yesterday");
            _messageTxt = _messageBlockLayout.FindById<MultilineBitmapTextNode>("messageTxt");
            #pragma warning restore
            
            base.InitializeComponents();
        }

        /// <summary>
        /// Both read the text as actually displayed through TextHelpers.GetVisualText; with no
        /// setters, their content comes from the scene.
        /// </summary>
        public string DispatchTimeTxtDAgoText { get { return TextHelpers.GetVisualText(_dispatchTimeTxt_dAgo); } }
        public string DispatchTimeTxtYesterdayText { get { return TextHelpers.GetVisualText(_dispatchTimeTxt_yesterday); } }

    }
}
