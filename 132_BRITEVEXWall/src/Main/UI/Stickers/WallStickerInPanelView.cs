/*
 * Shows one pickable sticker in a scrolling panel. SetData stores the sticker's asset id and
 * starts loading its image into a cached web image node inside the button's holder. A click on the
 * button raises StickerClicked with the stored id. The image node is created once in the
 * constructor and reused for every SetData call.
 */
using Monosyne;
using Monosyne.Shapes;
using SF.Common.UI;
using SF.Common.UI.Controls;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.Extentions;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.TouchRegion;
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.Network;
using BRITEVEX.Wall.Model.Stickers;
using Monosyne.Ext;
using Monosyne.Scene;

namespace BRITEVEX.Wall.Main.UI.Stickers
{
    [SceneResource("Wall/MainVer2/sceneStickerItem.object")]
    public class WallStickerInPanelView : ScrollItemNode, IDataView<WallStickerImageModel>
    {
        #region Events
        public event Action<string> StickerClicked = delegate { };
        #endregion

        #region Fields
        private readonly WebImageCachedNode _imageNode;
        public ButtonNode _sticker;
        public ContainerNode _stickerHolder;
        #endregion

        private string _assetId;

        #region Constructors

        public WallStickerInPanelView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader)
            : base(rootNode, contentManager)
        {
            // Until SetData runs, a click reports the id "0".
            _assetId = "0";
            _imageNode = new WebImageCachedNode(_stickerHolder.Game, webImageLoader, true);
            _stickerHolder.AddChild(_imageNode);

            // The id is read when the click happens, not when subscribing, so a later SetData
            // changes what is reported.
            _sticker.Clicked += () => StickerClicked(_assetId);
        }

        #endregion

        #region Public Methods

        public void SetData(WallStickerImageModel stickerImageModel, int tag)
        {
            // The tag argument is not used; only the model's asset id and image URL matter here.
            _assetId = stickerImageModel.StickerAssetId;
            SetStickerUrl(stickerImageModel.ImageUrl);
        }

        #endregion

        #region Private Methods

        private void SetStickerUrl(string url)
        {
            // Passes the class name as the second argument to LoadAsync alongside the URL.
            _imageNode.LoadAsync(url, nameof(WallStickerInPanelView));
        }

        public void Sticker_Up()
        {
            _sticker.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _sticker = _sceneObject.FindById<ButtonNode>("sticker");
            _stickerHolder = _sticker.FindById<ContainerNode>("stickerHolder");
            base.InitializeComponents();
        }
        #endregion
    }
}
