/*
 * Builds one received-sticker row of a scrolling list from its scene resource.
 * InitializeComponents finds each child node under mainLayout, and the two relative-date labels
 * under texts, before the base lookups run. The constructor then hands the sticker holder, the
 * time label's renderer, the two label texts and the layout bounds to the shared base setup. On
 * top of the base sticker and time handling, it adds a sender name and an admin star.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Drawing;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Play.UI.StarItem;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.Extentions;
using SF.Common.UI.TouchRegion;
using BRITEVEX.Shared.UserInfoModel;
using Monosyne.Scene;

namespace BRITEVEX.Wall.Main.UI.Stickers
{
    [SceneResource("Wall/MainVer2/sceneReceivedStickerItem.object")]
    public class WallReceivedStickerItem : WallStickerItemBase, Contract.IWallReceivedStickerItem
    {
        #region Fields
        public LinearLayoutGroupNode _mainLayout;
        public ControlNode _texts;
        public BitmapTextNode _dispatchTimeTxt;
        public ControlNode _stickerHolder;
        public BitmapTextNode _userNameTxt;
        public SpriteLayoutElementNode _adminStar;
        public BitmapTextNode _dispatchTimeTxt_dAgo;
        public BitmapTextNode _dispatchTimeTxt_yesterday;
        #endregion

        #region Constructor

        public WallReceivedStickerItem(AbstractNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader)
            : base(node, contentManager, webImageLoader)
        {
            // Relies on InitializeComponents having filled these fields already. The two text
            // properties named here are this class's own, so the base stores the label texts as
            // read from the scene at construction.
            InitializeBaseLogic(_stickerHolder, _dispatchTimeTxt.TextRenderer, DispatchTimeTxtDAgoText, DispatchTimeTxtYesterdayText, _mainLayout.BoundingRect);
        }

        #endregion

        #region Public Methods

        public void SetUserName(string name)
        {
            _userNameTxt.TextRenderer.Text = name;
        }

        public void SetAdminIcon(bool isAdminVisible)
        {
            // Hidden and Ignore are set together so a hidden star is also flagged for the layout.
            // Passing false hides and ignores it; passing true shows and includes it.
            _adminStar.Hidden = !isAdminVisible;
            _adminStar.LayoutElement.Ignore = !isAdminVisible;
        }

        protected override void InitializeComponents()
        {
            _mainLayout = _sceneObject.FindById<LinearLayoutGroupNode>("mainLayout");
            _texts = _mainLayout.FindById<ControlNode>("texts");
            _dispatchTimeTxt = _mainLayout.FindById<BitmapTextNode>("dispatchTimeTxt");
            _stickerHolder = _mainLayout.FindById<ControlNode>("stickerHolder");
            _userNameTxt = _mainLayout.FindById<BitmapTextNode>("userNameTxt");
            _adminStar = _mainLayout.FindById<SpriteLayoutElementNode>("AdminStar");
            _dispatchTimeTxt_dAgo = _texts.FindById<BitmapTextNode>("dispatchTimeTxt_dAgo");
            _dispatchTimeTxt_yesterday = _texts.FindById<BitmapTextNode>("dispatchTimeTxt_yesterday");
            base.InitializeComponents();
        }
        /// <summary>
        /// Hides the base property of the same name. This one rereads the label on every call,
        /// while the base returns the copy it stored at construction.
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
