/*
 * Shows up to three archived-album entries side by side as one scroll row. The constructor creates
 * three child item views, one in each holder, and places each under its holder. SetData then
 * switches on as many as the data has iterations and switches off the rest. EnsureItems finishes
 * by posting the container's state event for the visible count. A click on any child raises
 * Clicked with the row's current ViewData.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Archive.View
{
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using SF.Common.UI.ModelView;
    using Monosyne.Ext;
    using System.Linq;
    using SF.Common.View;
    using System;
    using System.Collections.Generic;
    using SF.Common.UI.ModelView.V3;
    using Monosyne.MVC;

    [SceneResource("SlotoCardsVer2/AlbumMenu/Archive/sceneItemArchiveHolder@.object", ScreenConstructor.Scene3,
        SceneVersion.Version_0_1)]
    public class ArchivedAlbumItemContainerView : ScrollItemNode, IArchivedAlbumItemView, IDataView<ArchivedAlbumViewData>
    {
        /// <summary>
        /// Both events start with a no-op handler, so they are raised without a null check.
        /// </summary>
        public event Action<IArchivedAlbumItemView> OnDestroy = _ => { };
        public event Action<ArchivedAlbumViewData> Clicked = _ => { };
        private readonly IUIFactory _uiFactory;
        private readonly ContainerNode[] _containers;
        private readonly ArchivedAlbumItemView[] _items;
        private readonly Dictionary<int, Action> _statesMap;
        public ControlNode _albumArchaiveContainer;
        public ContainerNode _itemAlbum01Holder;
        public ContainerNode _itemAlbum02Holder;
        public ContainerNode _itemAlbum03Holder;

        #region Constructors
        public ArchivedAlbumItemContainerView(ContainerNode rootNode, IHierarchicContentManager contentManager,
            IUIFactory uiFactory, Game game) : base(rootNode, contentManager)
        {
            // The key is the number of visible items after clamping in EnsureItems, so only 0 to 3
            // are valid keys.
            _statesMap = new Dictionary<int, Action>
            {
                {0, AlbumArchaiveContainer_Hide},
                {1, AlbumArchaiveContainer_OneStatic},
                {2, AlbumArchaiveContainer_TwoStatic},
                {3, AlbumArchaiveContainer_ThreeStatic}
            };
            _uiFactory = uiFactory;
            // This reads the holder fields, so they must already be assigned here. Later
            // reassignment of the fields does not change the references stored in the array.
            _containers = new[] {_itemAlbum01Holder, _itemAlbum02Holder, _itemAlbum03Holder};
            _items = new ArchivedAlbumItemView[3];
            // Creating all three items now means later calls to EnsureItems only toggle visibility
            // and never create items.
            EnsureItems(3);
        }
        #endregion

        public override Size ItemSize
        {
            get { return _albumArchaiveContainer.BoundingRect.Size(); }
        }
        public AbstractNode Container
        {
            get { return _albumArchaiveContainer; }
        }

        public override void Dispose()
        {
            // Listeners are told before base disposal, while the view is still intact.
            OnDestroy(this);
            base.Dispose();
        }
        public ArchivedAlbumViewData ViewData { get; private set; }

        public void SetData(ArchivedAlbumViewData data, int tag)
        {
            ViewData = data;
            EnsureItems(data.Iterations.Count);
            // Iterations past the third are ignored. For example, 5 iterations fill items 0 to 2
            // only.
            for (var i = 0; i < Math.Min(_items.Length, data.Iterations.Count); i++)
            {
                _items[i].SetData(data.Iterations[i]);
            }
        }

        public void EnsureItems(int count)
        {
            // The clamp keeps the index inside the three holders. A negative count still reaches
            // _statesMap, which has no matching key, so the lookup throws.
            count = Math.Min(_containers.Length, count);
            for (var i = 0; i < count; i++)
            {
                if (_items[i] == null)
                {
                    var item = _uiFactory.Create<ArchivedAlbumItemView>();
                    // The lambda reads ViewData when the click happens, so it reports whatever
                    // data SetData stored most recently.
                    item.ItemClicked += s => Clicked(ViewData);
                    _items[i] = item;
                    _containers[i].AddChild(item);
                }
                _items[i].SetActive(true);
            }
            // For example, with a count of 1, items 1 and 2 are deactivated but kept for reuse,
            // and "oneStatic" is then posted.
            for (var i = count; i < _items.Length; i++)
            {
                if (_items[i] != null)
                {
                    _items[i].SetActive(false);
                }
            }
            _statesMap[count]();
        }

        public void AlbumArchaiveContainer_Hide()
        {
            _albumArchaiveContainer.PostStateMachineEvent("hide");
        }
        public void AlbumArchaiveContainer_OneStatic()
        {
            _albumArchaiveContainer.PostStateMachineEvent("oneStatic");
        }
        public void AlbumArchaiveContainer_TwoStatic()
        {
            _albumArchaiveContainer.PostStateMachineEvent("twoStatic");
        }
        public void AlbumArchaiveContainer_ThreeStatic()
        {
            _albumArchaiveContainer.PostStateMachineEvent("threeStatic");
        }

        protected override void InitializeComponents()
        {
            // The container is found first because the holders are searched inside it.
            _albumArchaiveContainer = _sceneObject.FindById<ControlNode>("AlbumArchaiveContainer");
            _itemAlbum01Holder = _albumArchaiveContainer.FindById<ContainerNode>("itemAlbum01Holder");
            _itemAlbum02Holder = _albumArchaiveContainer.FindById<ContainerNode>("itemAlbum02Holder");
            _itemAlbum03Holder = _albumArchaiveContainer.FindById<ContainerNode>("itemAlbum03Holder");

            base.InitializeComponents();
        }
    }
}
