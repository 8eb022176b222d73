/*
 * Wraps an AlbumSetItemView as a scroll list item. The constructor creates the inner view through
 * the UI factory, places it under the SetItemHolder node and relays its clicks as Clicked. SetData
 * stores the data and passes it on. The list sizes the item by the inner view's bounds, and
 * OnDestroy reports disposal to its subscribers, such as the destroy callback that
 * AlbumSetsBindingFactory attaches.
 */
using System;
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    [SceneResource("SlotoCardsVer2/Album/SetItem/sceneSCAlbumSetItemContainer.object", ScreenConstructor.SceneScreenContext,
        SceneVersion.ShortAspectRatioMirrored)]
    public class AlbumSetItemContainerView : ScrollItemNode, IDataView<AlbumSetViewData>
    {
        private readonly SF.Common.View.IUIFactory _uiFactory;
        private readonly AlbumSetItemView _content;

        public event Action<AlbumSetItemContainerView> OnDestroy = _ => { };

        /// <summary>
        /// The size comes from the inner view's bounding rectangle and not from this node, so it
        /// follows the content's bounds.
        /// </summary>
        public override Monosyne.Size ItemSize =>
            _content.BoundingRect.Size();

        public AbstractNode Container => _setItemHolder;

        public AbstractNode Content => _content;

        public event Action<SetState> Clicked = _ => { };

        /// <summary>
        /// OnDestroy fires before base disposal, so subscribers still receive a view that has not
        /// been disposed.
        /// </summary>
        public override void Dispose()
        {
            OnDestroy(this);
            base.Dispose();
        }

        public AlbumSetViewData ViewData { get; private set; }

        /// <summary>
        /// The body reads _setItemHolder, so the scene fields must already be set when the base
        /// constructor returns.
        /// </summary>
        public AlbumSetItemContainerView(ContainerNode rootNode, IHierarchicContentManager contentManager,
            SF.Common.View.IUIFactory uiFactory)
            : base(rootNode, contentManager)
        {
            _uiFactory = uiFactory;
            _content = _uiFactory.CreateAndInitialize<AlbumSetItemView>();
            _setItemHolder.AddChild(_content);

            _content.ItemClicked += s => Clicked(s);
        }
        
        /// <summary>
        /// tag is ignored. ViewData holds the most recent data for anyone who reads it from the
        /// container.
        /// </summary>
        public void SetData(AlbumSetViewData data, int tag)
        {
            ViewData = data;
            _content.SetData(data);
        }

        public void SetShinableState()
        {
            _content.SetShinableState();
        }

        public void SetRegularState()
        {
            _content.SetRegularState();
        }

        #region SceneReferences

        public BoundsLayoutElementNode _setItem;
        public ControlNode _setItemHolder;

        protected override void InitializeComponents()
        {
            _setItem = _sceneObject.FindById<BoundsLayoutElementNode>("SetItem");
            _setItemHolder = _setItem.FindById<ControlNode>("SetItemHolder");
            base.InitializeComponents();
        }

        #endregion
    }
}
