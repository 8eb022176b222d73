/*
 * Popup that shows one card set at a time. Arrow buttons page between sets, the back button
 * returns to albums, and close or the system back button closes everything. InitializeComponents
 * finds the scene nodes by id. The constructor then adds a web background image and a
 * RegularSetView, and re-raises that view's card and ask clicks as this popup's events. Paging
 * only works once WithPaginator has built the paginator. Each switch goes through UpdateSetView,
 * which starts loading the set's background and shows either the regular scroll or a puzzle view,
 * chosen by set type. While a background is loading, _pendingLoad stops the paginator from
 * switching.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.SlotoCards.Sets.PuzzleSet.View;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.UI.Card;
using BRITEVEX.Shared.Collectibles.ViewModel;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.UI;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using SF.Common.UI.ModelView.Binding;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView.Binding.V3;
using BRITEVEX.Shared.Common.UI.SetScroll;
using BRITEVEX.Shared.Common.UI.SetScroll.Models;
using BRITEVEX.SlotoCards.Common.UI;
using System;
using Monosyne.Ext;

// DO NOT CHANGE THIS FILE TO SCENE COMPILER GENERATION COMPATIBILITY!
#region SceneCompilerGenerated
namespace BRITEVEX.SlotoCards.Set.UI 
{
	using SF.Common.UI.ModelView.Binding;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Widgets;
	using SF.Common.UI.ModelView.Binding.V3;
	using SF.Common.UI;
	
	[SceneResource("SlotoCards/Set/sceneSlotoCardsSet@.object")]
    public class SlotoCardsSetPopup : PopupV3<CollectiblesPopupResult>
    {
		
		
		/// <summary>
		/// InitializeComponents fills these. All are found under _setDialog except _placeItem,
		/// which is found under _setHolder.
		/// </summary>
		public ControlNode _setDialog;
		
		public ControlNode _backgroundHolder;
		
		public ControlNode _headerPlace;
		
		public ControlNode _setHolder;
		
		public ButtonNode _closeBtn;
		
		public ButtonNode _arrowBtnBackSet;
		
		public ButtonNode _arrowBtnNextSet;
		
		public ControlNode _size_object;
		
		public ButtonNode _backBtn;
		
		public WidgetNode _placeItem;

        /// <summary>
        /// Each of these handlers posts a fixed event name to one button's state machine. They are
        /// marked as implicitly used because nothing in this code calls them.
        /// </summary>
        [UsedImplicitly] 
        public void CloseBtn_NoSoundHover()
        {
			_closeBtn.PostStateMachineEvent ("noSoundHover");
        }

        [UsedImplicitly] 
        public void CloseBtn_YesSoundHover()
        {
			_closeBtn.PostStateMachineEvent ("yesSoundHover");
        }

        [UsedImplicitly] 
        public void CloseBtn_Up()
        {
			_closeBtn.PostStateMachineEvent ("up");
        }

        [UsedImplicitly] 
        public void ArrowBtnBackSet_NoSoundHover()
        {
			_arrowBtnBackSet.PostStateMachineEvent ("noSoundHover");
        }

        [UsedImplicitly] 
        public void ArrowBtnBackSet_YesSoundHover()
        {
			_arrowBtnBackSet.PostStateMachineEvent ("yesSoundHover");
        }

        [UsedImplicitly] 
        public void ArrowBtnBackSet_Up()
        {
			_arrowBtnBackSet.PostStateMachineEvent ("up");
        }

        [UsedImplicitly] 
        public void ArrowBtnNextSet_NoSoundHover()
        {
			_arrowBtnNextSet.PostStateMachineEvent ("noSoundHover");
        }

        [UsedImplicitly] 
        public void ArrowBtnNextSet_YesSoundHover()
        {
			_arrowBtnNextSet.PostStateMachineEvent ("yesSoundHover");
        }

        [UsedImplicitly] 
        public void ArrowBtnNextSet_Up()
        {
			_arrowBtnNextSet.PostStateMachineEvent ("up");
        }

        [UsedImplicitly] 
        public void BackBtn_NoSoundHover()
        {
			_backBtn.PostStateMachineEvent ("noSoundHover");
        }

        [UsedImplicitly] 
        public void BackBtn_YesSoundHover()
        {
			_backBtn.PostStateMachineEvent ("yesSoundHover");
        }

        [UsedImplicitly] 
        public void BackBtn_Up()
        {
			_backBtn.PostStateMachineEvent ("up");
        }

        
        
		protected override void InitializeComponents()
		{
            _setDialog = _sceneObject.FindById<ControlNode>("SetDialog");
            _backgroundHolder = _setDialog.FindById<ControlNode>("BackgroundHolder");
            _headerPlace = _setDialog.FindById<ControlNode>("HeaderPlace");
            _setHolder = _setDialog.FindById<ControlNode>("SetHolder");
            _closeBtn = _setDialog.FindById<ButtonNode>("CloseBtn");
            _arrowBtnBackSet = _setDialog.FindById<ButtonNode>("ArrowBtnBackSet");
            _arrowBtnNextSet = _setDialog.FindById<ButtonNode>("ArrowBtnNextSet");
            _size_object = _setDialog.FindById<ControlNode>("size_object");
            _backBtn = _setDialog.FindById<ButtonNode>("BackBtn");
            // PlaceItem is searched within SetHolder rather than the whole dialog.
            _placeItem = _setHolder.FindById<WidgetNode>("PlaceItem");
            base.InitializeComponents();
		}

#endregion

        private readonly SlotoCardsUrlResolver _slotoCardsUrlResolver;
        private readonly PuzzleSetViewProvider _puzzleSetViewProvider;
        private readonly RegularSetView _regularSetView;
        private readonly WebImageNode _backgroundImage;
        private readonly IValueFormatter _prizeValueFormatter;
        /// <summary>
        /// Kept until WithPaginator, which needs the set list and the arrow buttons to build the
        /// paginator.
        /// </summary>
        private readonly SlotoCardsPaginator<SetViewModel>.Builder _paginatorBuilder;
        /// <summary>
        /// True from the moment a background URL is set until its Loaded callback fires; the
        /// paginator's extra allow check reads it.
        /// </summary>
        private bool _pendingLoad;

        private SlotoCardsPaginator<SetViewModel> _paginatorComponent;

        /// <summary>
        /// Both events start with empty handlers, so raising them needs no null check.
        /// </summary>
        public event Action<CardViewModel> CardClicked = a => {};
        public event Action<IAskedCardView, CardViewModel> SetCardAskClicked = (a, b) => {};

        public SlotoCardsSetPopup(
            ContainerNode rootNode,
            WebImageLoader webImageLoader,
            UIFactory uiFactory,
            IHierarchicContentManager contentManager,
            SlotoCardsPaginator<SetViewModel>.Builder paginatorBuilder,
            SlotoCardsUrlResolver slotoCardsUrlResolver, 
            PuzzleSetViewProvider puzzleSetViewProvider)
            : base(rootNode, contentManager)
        {
            _paginatorBuilder = paginatorBuilder;
            _slotoCardsUrlResolver = slotoCardsUrlResolver;
            _puzzleSetViewProvider = puzzleSetViewProvider;

            _backBtn.Clicked += OnBackToAlbumClick;

            _backgroundImage = new WebImageNode(Game, webImageLoader, true)
            {
                SuppressEarlyClean = true
            };
            _backgroundHolder.AddChild(_backgroundImage);
            // The bounding rectangle of the size_object node gives the layout size passed to
            // RegularSetView.
            var size = _size_object.BoundingRect.ToSize();
            
            _regularSetView = new RegularSetView(Game, uiFactory, contentManager, _placeItem, _setHolder, size);
            // Re-raising the inner view's events lets subscribers attach to the popup alone.
            _regularSetView.CardClicked += c => CardClicked(c);
            _regularSetView.SetCardAskClicked += (view, model) => SetCardAskClicked(view, model);

            _prizeValueFormatter = new StaticFormatterShort();
            // The close button finishes the popup with CloseAll.
            HandleCloseButton(_closeBtn, CollectiblesPopupResult.CloseAll);
        }

        public SlotoCardsSetPopup WithPaginator(SetViewModel[] setsViewModels, int initialSetIndex)
        {
            // Paging is also allowed only when no background is loading, so pressing next while
            // the current image loads is refused.
            _paginatorComponent = _paginatorBuilder
                .WithAdditionalAllow(() => !_pendingLoad)
                .Build(setsViewModels, initialSetIndex, _arrowBtnBackSet, _arrowBtnNextSet);
            // Each switch passes the newly selected set to UpdateSetView.
            _paginatorComponent.SwitchClicked += UpdateSetView;

            return this;
        }

        public SlotoCardsSetPopup WithHeader(ISlotoCardsSetHeader header)
        {
            _regularSetView.SetHeader(header, _headerPlace);

            return this;
        }

        public void ScrollInvalidate()
        {
            _regularSetView.ScrollInvalidate();
        }

        public void UpdateSetView(SetViewModel setViewModel)
        {
            UpdateBackground(setViewModel);

            // Set types other than these two get only the new background. Neither view is hidden
            // or updated.
            switch (setViewModel.Model.SetType)
            {
                case SlotoCardsSetType.Regular:
                    SetRegularViewState(setViewModel);
                    break;
                case SlotoCardsSetType.Puzzle:
                    SetPuzzleViewState(setViewModel);
                    break;
            }
        }

        private void UpdateBackground(SetViewModel setViewModel)
        {
            _pendingLoad = true;
            // Unsubscribing before subscribing keeps exactly one handler, however many times sets
            // are switched.
            _backgroundImage.Loaded -= OnBackgroundLoaded;
            _backgroundImage.Loaded += OnBackgroundLoaded;
            _backgroundImage.Url = _slotoCardsUrlResolver.GetBackgroundOfSet(setViewModel.Model.BackgroundUrlTemplate);
        }

        private void OnBackgroundLoaded(bool loaded)
        {
            // Cleared whether or not the load succeeded, so a failed image does not block paging.
            _pendingLoad = false;
        }

        private void SetPuzzleViewState(SetViewModel setViewModel)
        {
            HideAll();

            // The provider selects a view by card count and album id.
            var view = GetPuzzleSetView(setViewModel.CardViewModels.Length, setViewModel.Model.AlbumId);
            view.SetActive(true);

            // The builder turns the set's card models into the list model that the puzzle view
            // shows.
            var builder = new PuzzleSetViewDataBuilder(setViewModel);
            var listModel = builder.Build();
            view.SetCards(listModel);

            // The set reward is formatted with the short static formatter for the puzzle info
            // line.
            var prizeText = _prizeValueFormatter.Format(setViewModel.Model.Reward);
            view.SetInfo(new PuzzleSetViewData(prizeText));
        }

        private void SetRegularViewState(SetViewModel setViewModel)
        {
            // Hiding both views first ensures that only the regular view is visible after the
            // switch.
            HideAll();

            _regularSetView.SetActive(true);
            _regularSetView.UpdateScroll(setViewModel);
            _regularSetView.UpdateHeader(setViewModel.Model);
        }

        private void HideAll()
        {
            _regularSetView.SetActive(false);
            // Hides every puzzle view the provider manages.
            _puzzleSetViewProvider.SetActive(false);
        }

        private PuzzleSetView GetPuzzleSetView(int cardCount, int albumId)
        {
            var puzzleSetView = _puzzleSetViewProvider.GetView(cardCount, albumId);
            // A view returned before is already parented, so it is attached under _headerPlace
            // only the first time and reused after that.
            if (puzzleSetView.Parent == null)
            {
                _headerPlace.AddChild(puzzleSetView);
            }

            return puzzleSetView;
        }

        private void OnBackToAlbumClick()
        {
            // The back button returns BackToAlbums, unlike close and the system back button, which
            // both return CloseAll.
            DoClose(CollectiblesPopupResult.BackToAlbums);
        }

        protected override void OnBackButton()
        {
            DoClose(CollectiblesPopupResult.CloseAll);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Puzzle views were added under _headerPlace, so clearing it detaches them before
                // the views are disposed.
                _headerPlace.RemoveAllChildren();
                _regularSetView?.Dispose();
                // The paginator is null if WithPaginator was never called.
                _paginatorComponent?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
