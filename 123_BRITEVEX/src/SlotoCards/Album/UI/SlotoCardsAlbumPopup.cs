/*
 * Album popup: it shows one album's background, cover, header and a scrolling list of its sets,
 * and offers next and previous paging between albums. A caller attaches a header with WithHeader
 * and paging with WithPaginator, then calls UpdateAlbumView, which sets the background URL,
 * updates the header and rebuilds the scroll data. A page switch sets _pendingLoad and raises
 * ChangedCurrentAlbum; the paginator's extra allow check then refuses further switches until the
 * background's Loaded event clears the flag. Scrolling the table also moves the puzzle "flight"
 * node vertically, so it stays in step with the list.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Linq.Extras;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.Popup;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.Model;
using BRITEVEX.Shared.Collectibles.Settings;
using BRITEVEX.Shared.Collectibles.ViewModel;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.Set.UI;
using BRITEVEX.SlotoCards.UI;
using Monosyne.Utils.Extensions;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCards.Album.UI
{
    [SceneResource("SlotoCards/Album/sceneSlotoCardsAlbum@.object", ScreenConstructor.CreateInQueue)]
    public class SlotoCardsAlbumPopup : PopupV3<CollectiblesPopupResult>
    {
        /// <summary>
        /// Both events start with empty handlers, so they can be raised without a null check.
        /// </summary>
        public event Action<AlbumModel, int, bool> SetClicked = (a, b, c) => { };
        public event Action<int> ChangedCurrentAlbum = a => { };

        private readonly IHierarchicContentManager _contentManager;
        private readonly AlbumScrollModelBuilder _scrollModelBuilder;
        private readonly WebImageNode _backgroundImage;
        private readonly WebImageNode _coverImage;
        private readonly UIFactory _uiFactory;
        private readonly SlotoCardsPaginator<int>.Builder _paginatorBuilder;

        private WrappedListModel<SetViewModelBase> _dataModel;
        public ControlNode _album;
        public ControlNode _introSoundOpenAlbum;
        public ContainerNode _albumBackgroundHolder;
        public MultiMaskTextureNode _holder;
        public MultiMaskTextureNode _holderPuzzle;
        public ContainerNode _scrollBarContainer;
        public ButtonNode _closeBtn;
        public ContainerNode _headerPlace;
        public ContainerNode _finishBenefitPlace;
        public ButtonNode _nextBtn;
        public ButtonNode _previousBtn;
        public ContainerNode _ribbonHolder;
        public ContainerNode _outside_cover_holder;
        public ControlNode _cornerFold;
        public ContainerNode _placeItem;
        public ControlNode _placeFlight;
        public ContainerNode _placePuzzleItem;
        public BitmapTextNode _nextAlbumTxt;
        public BitmapTextNode _previousAlbumTxt;
        
        private TableNode _scroll;
        private bool _pendingLoad;
        private ISlotoCardsAlbumHeader _albumHeader;
        private SlotoCardsAlbumCraftingBenefit _craftingBenefit;
        private SlotoCardsPaginator<int> _paginatorComponent;
        /// <summary>
        /// Holds the absolute value of placeFlight's PositionY as read in the constructor; OnScroll
        /// uses it as the base offset.
        /// </summary>
        private readonly int _animationStartYPosition;
        private SlotoCardsUrlResolver _imageResolver;
        private AlbumModel _albumModel;
        private ContainerNode _scrollContainer;

        public SlotoCardsAlbumPopup(
            ContainerNode rootNode,
            UIFactory uiFactory,
            IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader,
            AlbumScrollModelBuilder scrollModelBuilder,
            SlotoCardsPaginator<int>.Builder paginatorBuilder,
            SlotoCardsUrlResolver imageResolver)
            : base(rootNode, contentManager)
        {
            _contentManager = contentManager;
            _scrollModelBuilder = scrollModelBuilder;
            _paginatorBuilder = paginatorBuilder;
            _imageResolver = imageResolver;
            _uiFactory = uiFactory;

            HandleCloseButton(_closeBtn, CollectiblesPopupResult.CloseAll);

            // Both paging buttons start hidden; they are passed to the paginator in WithPaginator.
            _nextBtn.Hidden = true;
            _previousBtn.Hidden = true;

            _coverImage = new WebImageNode(Game, webImageLoader, true) { SuppressEarlyClean = true };
            _outside_cover_holder.AddChild(_coverImage);

            _backgroundImage = new WebImageNode(Game, webImageLoader, true) { SuppressEarlyClean = true };
            _albumBackgroundHolder.AddChild(_backgroundImage);

            // PositionY is read through the node's property map as an object, converted to int,
            // and made positive. For example, a scene value of -40 stores 40.
            _animationStartYPosition = Math.Abs(
                Convert.ToInt32(
                    _placeFlight.GetPropertyMap().GetPropertyHolder("PositionY").
                    GetObject(_placeFlight)));
        }

        public ContainerNode RibbonPlace { get { return _ribbonHolder;} }

        public void WithPaginator(int[] albumIds, int initialAlbumIndex)
        {
            // The extra allow condition makes the paginator refuse album switches while a
            // background load is pending.
            _paginatorComponent = _paginatorBuilder.WithAdditionalAllow(() => !_pendingLoad).Build(
                albumIds,
                initialAlbumIndex,
                _previousBtn,
                _nextBtn);

            _paginatorComponent.SwitchClicked += OnAlbumChangeAlbumClicked;
        }

        private void OnAlbumChangeAlbumClicked(int albumId)
        { 
            // The flag is set before raising the event, so any further paging click is refused
            // until OnBackgroundLoaded runs for the new background.
            _pendingLoad = true; 
            ChangedCurrentAlbum(albumId);
        }

        public SlotoCardsAlbumPopup WithHeader(ISlotoCardsAlbumHeader albumHeader)
        {
            _albumHeader = albumHeader;
            // WithHeader must come before UpdateAlbumView, because UpdateHeader dereferences
            // _albumHeader without a null check.
            _albumHeader.GoToGalleryClicked += GoToGalleryHandler;
            _albumHeader.WithPlaceHolder(_headerPlace);

            return this;
        }

        private void GoToGalleryHandler()
        {
            DoClose(CollectiblesPopupResult.ShowGallery);
        }

        public async Task OpenAlbumAnimation()
        {
            IntroSoundOpenAlbum_Play();
            // Awaits the open animation with the popup's close token. If the popup closed
            // meanwhile, the corner fold is not shown.
            await _album.PostStateMachineEventAsync("ShowOpenAlbum", CloseToken);
            if (CloseToken.IsCancellationRequested) 
                return;
           
            CornerFold_ShowCornerFold();
        }

        private void AddScroll(IDataModel dataModel)
        {
            var binding = CreateBinding();

            _scroll = CreateScroll(dataModel, binding);

            _scrollContainer.AddChild(_scroll);
        }

        private DataViewBindingEx CreateBinding()
        {
            var binding = new DataViewBindingEx();

            // Each view-model type is mapped to its list-item type, and each item type is created
            // through the UI factory. Set items and empty items are pre-cached in the counts
            // given.
            binding.Bind<SetViewModel, SetsListItem>();
            binding.Bind<PuzzleSetViewModel, PuzzleSetsListItem>();
            binding.Bind<PuzzleSantaSetViewModel, PuzzleSantaSetsListItem>();
            binding.Bind<EmptySetViewModel, EmptySetListItem>();

            binding.RegisterViewFactory(CreateSetListItem<SetsListItem>);
            binding.RegisterViewFactory(CreateSetListItem<PuzzleSetsListItem>);
            binding.RegisterViewFactory(CreateSetListItem<PuzzleSantaSetsListItem>);
            binding.RegisterViewFactory(CreateSetListItem<EmptySetListItem>);
            binding.PreCacheItem<SetsListItem>(12);
            binding.PreCacheItem<EmptySetListItem>(2);

            return binding;
        }

        private T CreateSetListItem<T>() where T : ScrollItemNode
        {
            return _uiFactory.CreateAndInitialize<T>();
        }

        private TableNode CreateScroll(IDataModel dataModel, DataViewBindingEx binding)
        {
            // The table and the slider are sized from their containers' bounding rectangles, so
            // _scrollContainer must already have been chosen by DecorateWithPuzzle.
            var table = ModelViewUtils.CreateTableNode(_scrollContainer.Game, binding, _scrollContainer.BoundingRect.Size(), 3);

            var slider = MvcUtils.CreateSliderForScroll<CollectiblesSliderContainer, CollectiblesSlider>(
                _uiFactory, table, _scrollBarContainer.BoundingRect.Size(), _contentManager);

            // The data model and the Scroll handler are attached before Initialize, and the slider
            // is initialized before being added to the scroll-bar container.
            table.DataModel = dataModel;
            table.Scroll += OnScroll;

            table.Initialize();
            slider.Initialize();
           
            _scrollBarContainer.AddChild(slider);

            return table;
        }

        private void OnScroll(Vector2D offset)
        {
            // Moves placeFlight opposite to the scroll offset from the stored base. With a base of
            // 40 and offset.Y of 100, PositionY becomes -140; at offset 0 it is -40.
            _placeFlight.GetPropertyMap().GetPropertyHolder("PositionY").
                         SetObject(_placeFlight, -offset.Y - _animationStartYPosition);
        }

        public void UpdateAlbumView(AlbumModel albumModel)
        {
            // The model is stored first because the three steps below all read _albumModel rather
            // than taking a parameter.
            _albumModel = albumModel;

            SetBackgroundImageUrl();
            UpdateHeader();
            UpdateDataModelInScroll();
        }

        public void UpdateCraftingBenefitPercent(AlbumModel albumModel, int craftingBenefitPecent)
        {
            // Does nothing while _craftingBenefit is null.
            _craftingBenefit?.UpdateData(albumModel, craftingBenefitPecent);
        }

        private void UpdateHeader()
        {
            _albumHeader.UpdateData(_albumModel);
        }

        private void UpdateDataModelInScroll()
        {
            // SetClicked is passed as its current delegate value, so the built items carry only
            // the handlers subscribed at the time of this call.
            var items = _scrollModelBuilder.BuildScroll(
                _albumModel,
                GetBadgeLinkForSetLogo,
                Core.Utils.Array<UserMessageModel>.Empty,
                SetClicked);


            _dataModel = new WrappedListModel<SetViewModelBase>(items, 3);

            // Must run before the scroll is created, because it chooses _scrollContainer, which
            // AddScroll and CreateScroll use.
            DecorateWithPuzzle();

            // The first call builds the table in the chosen container; later calls keep the
            // existing table and only replace its data model.
            if (_scroll != null)
            {
                _scroll.DataModel = _dataModel;
            }
            else
            {
                AddScroll(_dataModel);
            }
        }

        private void DecorateWithPuzzle()
        {
            // The third album of the second collection gets the "majestic" flight and the fourth
            // gets "santa"; both use the puzzle item place with placeFlight visible. Any other
            // album uses the regular place, and placeFlight is moved to "majestic" but hidden.
            var isPuzzle = CollectiblesSettings.SecondCollection.ThirdAlbum.IsThisAlbum(_albumModel.Id);
            var isPuzzleSanta = CollectiblesSettings.SecondCollection.FourthAlbum.IsThisAlbum(_albumModel.Id);
            var isSpecialPuzzle = isPuzzle || isPuzzleSanta;
            
            _scrollContainer = isSpecialPuzzle ? _placePuzzleItem : _placeItem;

            if (isPuzzleSanta)
            {
                PlaceFlight_Santa();
            }
            else
            {
                PlaceFlight_Majestic();
            }

            _placeFlight.Hidden = !isSpecialPuzzle;
        }

        private void SetBackgroundImageUrl()
        {
            // The handler is detached before being attached, so only one is ever subscribed;
            // it only clears _pendingLoad.
            _backgroundImage.Loaded -= OnBackgroundLoaded;
            _backgroundImage.Loaded += OnBackgroundLoaded;
            _backgroundImage.Url = _imageResolver.GetBackgroundOfAlbum(_albumModel.BackgroundAndCoverUrlTemplate);
        }

        private void OnBackgroundLoaded(bool loaded)
        {
            _pendingLoad = false;
        }

        /// <summary>
        /// The resolver always gets the current album's Id and the set index; the albumId argument
        /// is not passed on.
        /// </summary>
        private string GetBadgeLinkForSetLogo(int albumId, int index)
        {
            return _imageResolver.GetBadgeLinkForSetLogo(_albumModel.Id, index);
        }

        public void ScrollInvalidate()
        {
            // Invalidates the current data model from index 0; does nothing before the first
            // scroll is built.
            _scroll?.DataModel.Invalidate(0);
        }

        public Task<bool> PrepareCover(string url)
        {
            // The task completes with the first Loaded result after the Url is set, and it never
            // completes if Loaded is not raised. TrySetResult makes later Loaded events harmless
            // once the task has a result.
            var tcs = new TaskCompletionSource<bool>();

            _coverImage.Loaded += result => tcs.TrySetResult(result);

            _coverImage.Url = url;

            return tcs.Task;
        }

        /// <summary>
        /// The device back button closes the popup with the same CloseAll result as the close
        /// button.
        /// </summary>
        protected override void OnBackButton()
        {
            DoClose(CollectiblesPopupResult.CloseAll);
        }

        protected override void Dispose(bool disposing)
        {
            // On dispose the popup unsubscribes from the header and the scroll and disposes the
            // paginator; each step is skipped if the popup was never configured with that part.
            if (disposing)
            {
                if (_albumHeader != null)
                {
                    _albumHeader.GoToGalleryClicked -= GoToGalleryHandler;
                }

                _paginatorComponent?.Dispose();

                if (_scroll != null)
                {
                    _scroll.Scroll -= OnScroll;
                }
            }

            base.Dispose(disposing);
        }

        public void Album_HideAlbum()
        {
            _album.PostStateMachineEvent("HideAlbum");
        }

        public void Album_ShowOpenAlbum()
        {
            _album.PostStateMachineEvent("ShowOpenAlbum");
        }

        public void PlaceFlight_Majestic()
        {
            _placeFlight.PostStateMachineEvent("majestic");
        }

        public void PlaceFlight_Santa()
        {
            _placeFlight.PostStateMachineEvent("santa");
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

        public void NextBtn_NoSoundHover()
        {
            _nextBtn.PostStateMachineEvent("noSoundHover");
        }

        public void NextBtn_YesSoundHover()
        {
            _nextBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void NextBtn_Up()
        {
            _nextBtn.PostStateMachineEvent("up");
        }

        public void PreviousBtn_NoSoundHover()
        {
            _previousBtn.PostStateMachineEvent("noSoundHover");
        }

        public void PreviousBtn_YesSoundHover()
        {
            _previousBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void PreviousBtn_Up()
        {
            _previousBtn.PostStateMachineEvent("up");
        }

        public void CornerFold_HideCornerFold()
        {
            _cornerFold.PostStateMachineEvent("HideCornerFold");
        }

        public void CornerFold_ShowCornerFold()
        {
            _cornerFold.PostStateMachineEvent("ShowCornerFold");
        }

        public void IntroSoundOpenAlbum_Off()
        {
            _introSoundOpenAlbum.PostStateMachineEvent("off");
        }

        public void IntroSoundOpenAlbum_Play()
        {
            _introSoundOpenAlbum.PostStateMachineEvent("play");
        }

        public void IntroSoundOpenAlbum_Sound()
        {
            _introSoundOpenAlbum.PostStateMachineEvent("sound");
        }

        /// <summary>
        /// The order matters: _album is found first and most nodes are searched inside it;
        /// _placeItem is found in _holder, placeFlight and the puzzle place in _holderPuzzle, and
        /// the paging labels in their buttons.
        /// </summary>
        protected override void InitializeComponents()
        {
            _album = _sceneObject.FindById<ControlNode>("Album");
            _introSoundOpenAlbum = _sceneObject.FindById<ControlNode>("IntroSoundOpenAlbum");
            _albumBackgroundHolder = _album.FindById<ContainerNode>("AlbumBackgroundHolder");
            _holder = _album.FindById<MultiMaskTextureNode>("Holder");
            _holderPuzzle = _album.FindById<MultiMaskTextureNode>("HolderPuzzle");
            _scrollBarContainer = _album.FindById<ContainerNode>("ScrollBarContainer");
            _closeBtn = _album.FindById<ButtonNode>("CloseBtn");
            _headerPlace = _album.FindById<ContainerNode>("HeaderPlace");
            _finishBenefitPlace = _album.FindById<ContainerNode>("FinishBenefitPlace");
            _nextBtn = _album.FindById<ButtonNode>("NextBtn");
            _previousBtn = _album.FindById<ButtonNode>("PreviousBtn");
            _ribbonHolder = _album.FindById<ContainerNode>("ribbonHolder");
            _outside_cover_holder = _album.FindById<ContainerNode>("outside_cover_holder");
            _cornerFold = _album.FindById<ControlNode>("CornerFold");
            _placeItem = _holder.FindById<ContainerNode>("PlaceItem");
            _placeFlight = _holderPuzzle.FindById<ControlNode>("placeFlight");
            _placePuzzleItem = _holderPuzzle.FindById<ContainerNode>("PlacePuzzleItem");
            _nextAlbumTxt = _nextBtn.FindById<BitmapTextNode>("NextAlbumTxt");
            _previousAlbumTxt = _previousBtn.FindById<BitmapTextNode>("PreviousAlbumTxt");
            base.InitializeComponents();
        }
    }
}
