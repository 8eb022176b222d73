/*
 * Shows a popup with up to three archived iterations of an album. Item views are created lazily in
 * three fixed holders and are used again on later calls. InitializeView counts the iterations, and
 * EnsureItems creates, shows or hides items for that count, limited to three. EnsureItems then
 * posts the popup layout state for the count, and the iterations fill the items in order. Clicks
 * on any item go out through AlbumIterationClicked.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View;
using System;
using System.Collections.Generic;
using Monosyne.Ext;
using SF.Common.UI.ModelView;
using System.Linq;
using Monosyne.Content;
using BRITEVEX.Viper.Extensions;

namespace  BRITEVEX.SlotoCardsV2.Album.Archive.View
{
    [SceneResource("SlotoCardsVer2/AlbumMenu/Archive/sceneArchiveAddPupup@.object", ScreenConstructor.BaseUi)]
    public class ArchivedAlbumIterationSelectionView : PopupV3<Monosyne.Unit>, IArchivedAlbumIterationSelectionView
    {
        private readonly IUIFactory _uiFactory;
        /// <summary>
        /// Keys 0 to 3 cover every count that EnsureItems can produce, because it limits the count
        /// to the number of containers.
        /// </summary>
        private readonly Dictionary<int, Action> _statesMap;
        private readonly ContainerNode[] _containers;
        private readonly ArchivedAlbumItemView[] _items;

        public event Action<ArchivedIterationViewData> AlbumIterationClicked = album => {};
        public ControlNode _addedPopup;
        public ContainerNode _itemAlbum02Holder;
        public ContainerNode _itemAlbum01Holder;
        public BitmapTextNode _albumsLine3Txt;
        public ButtonNode _closeBtn;
        public ContainerNode _itemAlbum03Holder;

        /// <summary>
        /// _closeBtn and the holder fields are read here, so InitializeComponents must already have
        /// assigned them during base construction.
        /// </summary>
        public ArchivedAlbumIterationSelectionView(ContainerNode node, IHierarchicContentManager contentManager, IUIFactory uiFactory)
            : base(node, contentManager)
        {
            _statesMap = new Dictionary<int, Action>
            {
                { 0, AddedPopup_Hide },
                { 1, AddedPopup_TwoAppear },
                { 2, AddedPopup_TwoAppear },
                { 3, AddedPopup_ThreeAppear }
            };

            HandleCloseButton(_closeBtn);

            _uiFactory = uiFactory;
            _containers = new[]
            {
                _itemAlbum01Holder,
                _itemAlbum02Holder,
                _itemAlbum03Holder
            };

            // The array is sized to match _containers. Slots stay null until EnsureItems first
            // needs them.
            _items = new ArchivedAlbumItemView[3];
        }

        public void InitializeView(ArchivedAlbumIterationsViewData viewData)
        {
            // Counting walks the sequence once before it is walked again to fill the items.
            int itemCount = viewData.Iterations.Count();

            EnsureItems(itemCount);

            var itemIndex = 0;
            // With five iterations, EnsureItems(5) prepares three items, the first three
            // iterations are assigned and the loop stops at index 3.
            foreach (var iteration in viewData.Iterations)
            {
                if (itemIndex >= _containers.Length)
                {
                    break;
                }

                _items[itemIndex++].SetData(iteration);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Left empty, so the back button does not close this popup through this override.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        private void EnsureItems(int count)
        {
            // Negative counts cannot reach this point, because the count comes from Count().
            count = Math.Min(_containers.Length, count);

            // Each created item is added to its holder once and kept, so repeat calls only show it
            // again. Its click is forwarded to this popup's event.
            for (var i = 0; i < count; i++)
            {
                if (_items[i] == null)
                {
                    var item = _uiFactory.Create<ArchivedAlbumItemView>();
                    item.ItemClicked += data =>
                    {
                        AlbumIterationClicked(data);
                    };

                    _items[i] = item;

                    _containers[i].AddChild(item);
                }

                _items[i].SetActive(true);
            }

            // Slots past the count that were created before are hidden, not removed, so they can
            // be used again.
            for (int i = count; i < _items.Length; i++)
            {
                if (_items[i] != null)
                {
                    _items[i].SetActive(false);
                }
            }

            // This runs after the items are made visible. For example, a count of 3 posts
            // "threeAppear".
            _statesMap[count]();
        }

        public void AddedPopup_Hide()
        {
            _addedPopup.PostStateMachineEvent("hide");
        }

        public void AddedPopup_TwoAppear()
        {
            _addedPopup.PostStateMachineEvent("twoAppear");
        }

        public void AddedPopup_ThreeAppear()
        {
            _addedPopup.PostStateMachineEvent("threeAppear");
        }


        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The holders, the text and the close button are all searched inside _addedPopup, so it
        /// has to be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _addedPopup = _sceneObject.FindById<ControlNode>("addedPopup");
            _itemAlbum02Holder = _addedPopup.FindById<ContainerNode>("itemAlbum02Holder");
            _itemAlbum01Holder = _addedPopup.FindById<ContainerNode>("itemAlbum01Holder");
            _albumsLine3Txt = _addedPopup.FindById<BitmapTextNode>("albumsLine3Txt");
            _closeBtn = _addedPopup.FindById<ButtonNode>("CloseBtn");
            _itemAlbum03Holder = _addedPopup.FindById<ContainerNode>("itemAlbum03Holder");
            base.InitializeComponents();
        }
    }
}
