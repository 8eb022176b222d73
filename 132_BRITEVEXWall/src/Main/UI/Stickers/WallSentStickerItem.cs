/*
 * Builds one sent-sticker row for the list: the same layout as the received row, without the
 * sender name and admin star. InitializeComponents looks up the main layout and its children, then
 * the two relative-date labels under texts. The constructor passes those nodes, the time renderer
 * and the layout bounds to InitializeBaseLogic, which sizes the row and places the sticker image.
 */
using Monosyne.Layouts;
using Monosyne.Scene.V3.Layout;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Ext.Utils;
using SF.Common.UI;

namespace BRITEVEX.Wall.Main.UI.Stickers
{
    [SceneResource("Wall/MainVer2/sceneSentStickerItem.object")]
    public class WallSentStickerItem : WallStickerItemBase
    {
        #region Fields
        public LinearLayoutGroupNode _mainLayout;
        public ControlNode _texts;
        public BitmapTextNode _dispatchTimeTxt;
        public ControlNode _stickerHolder;
        public BitmapTextNode _dispatchTimeTxt_dAgo;
        public BitmapTextNode _dispatchTimeTxt_yesterday;
        #endregion

        #region Constructor

        public WallSentStickerItem(AbstractNode node, IHierarchicContentManager contentManager, SF.Common.Network.WebImageLoader webImageLoader)
            : base(node, contentManager, webImageLoader)
        {
            // Runs after the fields are set by InitializeComponents. ViewItemSize comes from the
            // main layout's bounding rectangle.
            InitializeBaseLogic(_stickerHolder, _dispatchTimeTxt.TextRenderer, DispatchTimeTxtDAgoText, DispatchTimeTxtYesterdayText, _mainLayout.BoundingRect);
        }

        protected override void InitializeComponents()
        {
            _mainLayout = _sceneObject.FindById<LinearLayoutGroupNode>("mainLayout");
            _texts = _mainLayout.FindById<ControlNode>("texts");
            _dispatchTimeTxt = _mainLayout.FindById<BitmapTextNode>("dispatchTimeTxt");
            _stickerHolder = _mainLayout.FindById<ControlNode>("stickerHolder");
            _dispatchTimeTxt_dAgo = _texts.FindById<BitmapTextNode>("dispatchTimeTxt_dAgo");
            _dispatchTimeTxt_yesterday = _texts.FindById<BitmapTextNode>("dispatchTimeTxt_yesterday");
            base.InitializeComponents();
        }
        /// <summary>
        /// Like its twin below, reads the label's current text and hides the base property that
        /// holds the value captured in the constructor.
        /// </summary>
        public string DispatchTimeTxtDAgoText
        {
            get
            {
                return _dispatchTimeTxt_dAgo.GetVisualText();
            }
        }
        public string DispatchTimeTxtYesterdayText
        {
            get
            {
                return _dispatchTimeTxt_yesterday.GetVisualText();
            }
        }
        #endregion
    }
}
