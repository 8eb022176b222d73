/*
 * Shows a news-feed item's background image together with a blurred copy, both placed under the
 * scene's "BgItems" control. Model data arrives through SetData and is only forwarded to
 * ModelUpdated subscribers. The image is set or cleared separately through SetImage and
 * CleanImage, which keep the blur's visibility in step with whether a sprite sheet is assigned.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using SF.Common.UI;
using SF.Common.UI.Controls.Blur;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using System;

namespace BRITEVEX.NewsFeed.View
{
    [SceneResource("NewsFeed/sceneBgItems.object", ScreenConstructor.V3, SceneVersion.V3)]
    public class NewsFeedBackgroundItem : ScrollItemNode, IDataView<NewsFeedItemModelBase>, INewsFeedImageContentView, INewsFeedItemPresenterView
    {
        private const int BlurRadius = 6;
        private const float BlurMultiplier = 1.5f;
        private readonly SpriteReferenceNode _imageNode;
        private readonly BlurReferenceNode _blurNode;

        public ControlNode _bgItems;

        public event Action<NewsFeedItemModelBase> ModelUpdated = delegate { };

        /// <summary>
        /// This body reads _bgItems, so InitializeComponents must already have assigned it by the
        /// time it runs; the sprite node is created for BgItems first and the blur node is then
        /// added as a child of BgItems.
        /// </summary>
        public NewsFeedBackgroundItem(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _imageNode = NewsFeedSpriteReferenceNodeFactory.Create(_bgItems);

            _blurNode = new BlurReferenceNode(node.Game, new BlurParameters(BlurRadius, BlurMultiplier));
            _bgItems.AddChild(_blurNode);
        }
     
        /// <summary>
        /// The tag is ignored; the empty default handler on ModelUpdated lets this call run even
        /// with no subscribers.
        /// </summary>
        public void SetData(NewsFeedItemModelBase model, int tag)
        {
            ModelUpdated(model);
        }

        public override void Dispose()
        {
            // Raised before the image node is disposed, so handlers still see a live node; the
            // null check covers the case of no subscribers.
            Disposing?.Invoke();

            _imageNode.Dispose();

            base.Dispose();
        }

        public void CleanImage()
        {
            _blurNode.Visible = false;
            _imageNode.SpriteFrameSheetReference = null;
        }

        public void SetImage(SpriteFrameSheet spriteSheet)
        {
            _blurNode.Visible = true;

            _imageNode.SpriteFrameSheetReference = spriteSheet;
            // The blur is fed from the node's property after the assignment, so the blur and the
            // image show the same sheet.
            _blurNode.UpdateSprite(_imageNode.SpriteFrameSheetReference);
        }

        public event Action Disposing;

        #region Node initialization

        protected override void InitializeComponents()
        {
            _bgItems = _sceneObject.FindById<ControlNode>("BgItems");

            base.InitializeComponents();
        }
        #endregion
    }
}
