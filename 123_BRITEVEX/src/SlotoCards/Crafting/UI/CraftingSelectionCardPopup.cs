/*
 * Shows the player's duplicate cards as a four-column scrolling grid, split across up to four
 * album tabs, while a star progress bar fills toward the selected game's target. A caller sets
 * data through the With methods and then calls BuildScroll. BuildScroll assigns albums to tabs,
 * builds the active tab's grid model and creates the table and its slider. Each later tab click
 * swaps in that album's grid model, which is built once and then cached. Plus and minus clicks
 * from every grid are re-raised through the popup's own events, and the caller pushes results back
 * through UpdateStarsInfo, InvalidateProgressInfo and UpdateMaxWinInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.Shared.Collectibles.UI.Card;
using BRITEVEX.Shared.Collectibles.ViewModel;
using BRITEVEX.Shared.Gifts.View.FriendsPicker;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.Crafting.Model;
using BRITEVEX.SlotoCards.Crafting.UI.Card;
using BRITEVEX.SlotoCards.UI;
using BRITEVEX.SlotoCardsV2.API.Wos;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCards.Crafting.UI
{
	/// <summary>
	/// Ties the popup to its scene: two scene paths are registered as a multi-scene resource, and
	/// one of them is also registered as a full scene.
	/// </summary>
	[MultiSceneResource(SceneVersion.Ver3_09_00, new[]
	{
		"Collectibles/Crafting/Popups/SelectionCards/sceneSelectionCards@.object",
		"SlotoCardsVer2/WoS/Popups/SelectionCards/sceneSelectionCards@.object"
	})]
	[SceneResource("Collectibles/Crafting/Popups/SelectionCards/sceneSelectionCards@.object", ScreenConstructor.FullScene, SceneVersion.Ver3_09_00)]
	public class CraftingSelectionCardPopup : PopupV3<CraftingPopupResult>
	{
		// Cards per grid row. CreateScrollDataModel also uses a literal 4 for the row width and 8
		// for a spacer row plus a card row, so those values must change together with this one.
		private const int ColumnsCount = 4;

		// Grid models cached by album id and filled by CreateScrollDataModel. Once cached, a model
		// is reused as is, so benefits, multipliers and card data read when it was built are not
		// refreshed.
		private readonly Dictionary<int, WrappedListModel<object>> _albumIdToScrollModel = new Dictionary<int, WrappedListModel<object>>();
		private readonly IHierarchicContentManager _contentManager;
		private readonly UIFactory _uiFactory;
		// Spacer placed in the first slot of the row after each card row. Its size is taken from
		// the scene's SizeObject.
		private readonly MarginListItemNode.Size _horizontalSeparator;
		// Spacer placed at index 0, so the grid opens with a spacer row before the first card row.
		// Its size is taken from FirstLineObject.
		private readonly MarginListItemNode.Size _firstSeparator;
		// Fixed slot order from first to fourth tab. Albums are assigned to these slots by
		// ascending id.
		private readonly AlbumTabComponent[] _tabs;
		// The six pick-sound nodes, played in turn by PlayPickingCardSound.
		private readonly ControlNode[] _soundPickNodes;
		// Index of the next sound node to play, kept between 0 and 5.
		private int _soundIndex;
		// Empty by default, so grid building works even when WithBenefits or WithAlbumModels was
		// not called.
		private CardBenefitModel[] _cardBenefits = Array<CardBenefitModel>.Empty;
		private AlbumModel[] _albumModels = Array<AlbumModel>.Empty;
		// Set by UpdateStarsInfo and read by UpdateGoButton.
		private bool _isShowLostStarsToolTip;
		// Keyed by card type, which is how GetStarsMultiplier reads it. Any type missing here
		// counts as 1.
		private Dictionary<SlotoCardType, int> _cardRarenessTypeMultipliers = new Dictionary<SlotoCardType, int>();
		// Created by InitScroll. OnTabClicked replaces its data model.
		private TableNode _scroll;
		private bool _hasV2Skin;
		// Used only in shiny mode. _shinyAlbumModel is the album whose id equals ShinyAlbumId, and
		// that album gets no tab of its own.
		private WosShinyAlbumInfo _shinyAlbumInfo;
		private AlbumModel _shinyAlbumModel;
		
		// Scene nodes, each assigned by an id lookup in InitializeComponents.
		public ControlNode _content;
		public ButtonNode _closeBtn;
		public ControlNode _sizeObject;
		public ControlNode _firstLineObject;
		public ControlNode _soundPickCardSix;
		public ControlNode _soundPickCardFive;
		public ControlNode _soundPickCardFour;
		public ControlNode _soundPickCardThree;
		public ControlNode _soundPickCardTwo;
		public ControlNode _soundPickCardOne;
		public ControlNode _scrollBarContainer;
		public ControlNode _pages;
		public WidgetNode _placeItemCards;
		public ControlNode _progressContainer;
		public ButtonNode _goBtn;
		public BitmapTextNode _maxWinCoinsTxt;
		public ControlNode _goldenAnimation;
		public ControlNode _tooltip;
		public BitmapTextNode _availableStarsTxt;
		public ButtonNode _fourthAlbumBtn;
		public ButtonNode _thirdAlbumBtn;
		public ButtonNode _secondAlbumBtn;
		public BitmapTextNode _firstActiveTabName;
		public ButtonNode _firstAlbumBtn;
		public BitmapTextNode _secondActiveTabName;
		public BitmapTextNode _thirdActiveTabName;
		public BitmapTextNode _fourthActiveTabName;
		public ProgressBarNode _progressBar;
		public BitmapTextNode _willBeLostTxtOne;
		public BitmapTextNode _willBeLostTxtTwo;
		public BitmapTextNode _fourthButtonTabName;
		public BitmapTextNode _thirdButtonTabName;
		public BitmapTextNode _secondButtonTabName;
		public BitmapTextNode _firstButtonTabName;
		public BitmapTextNode _amountOfStarsTxt;
		public ControlNode _aceIndication;
		public ControlNode _puzzleIndication;

		// The node fields read here are assigned only in InitializeComponents, so they must
		// already be set when the base constructor returns.
		public CraftingSelectionCardPopup(ContainerNode rootNode, IHierarchicContentManager contentManager, UIFactory uiFactory) : base(rootNode, contentManager)
		{
			_contentManager = contentManager;
			_uiFactory = uiFactory;

			_horizontalSeparator = new MarginListItemNode.Size(_sizeObject.BoundingRect.Size());
			_firstSeparator = new MarginListItemNode.Size(_firstLineObject.BoundingRect.Size());

			// Starts hidden. Only UpdateGoButton shows it.
			_tooltip.Hidden = true;
			_soundPickNodes = new ControlNode[] { _soundPickCardOne, _soundPickCardTwo, _soundPickCardThree, _soundPickCardFour, _soundPickCardFive, _soundPickCardSix };
			_closeBtn.Clicked += () => DoClose(CraftingPopupResult.BackToPrevious);
			_goBtn.Clicked += () => GoButtonClicked.Invoke();

			// Each tab receives the Pages callback that moves the pages state machine to that
			// tab's slot.
			_tabs = new[]
			{
				new AlbumTabComponent(_firstAlbumBtn, _firstActiveTabName, _firstButtonTabName, Pages_FirstAlbum),
				new AlbumTabComponent(_secondAlbumBtn, _secondActiveTabName, _secondButtonTabName, Pages_SecondAlbum),
				new AlbumTabComponent(_thirdAlbumBtn, _thirdActiveTabName, _thirdButtonTabName, Pages_ThirdAlbum),
				new AlbumTabComponent(_fourthAlbumBtn, _fourthActiveTabName, _fourthButtonTabName, Pages_FourthAlbum)
			};
		}

		// Each event starts with an empty handler that can never be removed, so Invoke never meets
		// a null delegate.
		public event Action GoButtonClicked = () => { };
		public event Action<CraftingCardViewModel> PlusCardEvent = (a) => { };
		public event Action<CraftingCardViewModel> MinusCardEvent = (a) => { };

		// These builder methods return this so calls can be chained. WithAlbumModels,
		// WithShinyAlbum, WithBenefits and WithStarsMultipliers must run before BuildScroll,
		// because the first grid model reads them once and is then cached.
		public CraftingSelectionCardPopup WithAlbumModels(AlbumModel[] albumModels)
		{
			_albumModels = albumModels;
			return this;
		}

		public CraftingSelectionCardPopup WithShinyAlbum(WosShinyAlbumInfo shinyAlbumInfo)
		{
			_shinyAlbumInfo = shinyAlbumInfo;
			return this;
		}

		public CraftingSelectionCardPopup WithV2Skin(bool hasV2Skin)
		{
			_hasV2Skin = hasV2Skin;
			return this;
		}

		// Shiny mode is chosen whenever shiny info was set. Either tab setup marks the last
		// visible tab active, and GetScrollModelForTab relies on that to pick the album for the
		// first grid.
		public void BuildScroll()
		{
			if (_shinyAlbumInfo != null)
			{
				InitShinyTab(_albumModels, _shinyAlbumInfo);
			}
			else
			{
				InitTabs(_albumModels);
			}

			var model = GetScrollModelForTab();
			InitScroll(model);
		}

		public CraftingSelectionCardPopup WithBenefits(CardBenefitModel[] cardBenefits)
		{
			_cardBenefits = cardBenefits;
			return this;
		}

		public CraftingSelectionCardPopup WithStarsMultipliers(Dictionary<SlotoCardType, int> cardRarenessTypeMultipliers)
		{
			_cardRarenessTypeMultipliers = cardRarenessTypeMultipliers;
			return this;
		}

		// Sorts albums by id and gives the i-th album to the i-th tab, so albumModels may hold at
		// most four entries. Tabs without an album are not initialized. The last visible tab in
		// slot order is then made active, and the others refresh their state. Example: ids 7, 3
		// and 5 land on tabs one to three as 3, 5 and 7, so if those tabs are visible, tab three
		// (id 7) opens first.
		private void InitTabs([NotNull] AlbumModel[] albumModels)
		{
			var sortedModels = albumModels.OrderBy(album => album.Id).ToArray();
			for (var i = 0; i < sortedModels.Length; i++)
			{
				var tabComponent = _tabs[i];
				if (tabComponent != null)
				{
					tabComponent.Clicked += OnTabClicked;
					var albumModel = sortedModels[i];
					tabComponent
						.WithAlbumModel(albumModel)
						.InitTab();
				}
			}

			var lastActiveTab = _tabs.LastOrDefault(tab => tab.IsVisible);
			lastActiveTab?.SetActive(true);

			_tabs
				.Where(tab => !tab.IsActive)
				.Each(tab => tab.RefreshState());
		}

		// Works like InitTabs, except that First throws InvalidOperationException when no album
		// has ShinyAlbumId. The shiny album is kept in _shinyAlbumModel, the other albums fill the
		// tabs by ascending id, and each tab also receives the shiny info so its grid can mix in
		// shiny cards.
		private void InitShinyTab(AlbumModel[] albumModels, [NotNull] WosShinyAlbumInfo shinyAlbumInfo)
		{
			// find shiny album and albums without shiny one
			_shinyAlbumModel = albumModels.First(a => a.Id == shinyAlbumInfo.ShinyAlbumId);
			var sortedModels = albumModels
				.Where(album => album.Id != shinyAlbumInfo.ShinyAlbumId)
				.OrderBy(album => album.Id)
				.ToArray();

			for (var i = 0; i < sortedModels.Length; i++)
			{
				var tabComponent = _tabs[i];
				if (tabComponent != null)
				{
					tabComponent.Clicked += OnTabClicked;
					var albumModel = sortedModels[i];
					tabComponent.WithShinyAlbum(shinyAlbumInfo);
					tabComponent
						.WithAlbumModel(albumModel)
						.InitTab();
				}
			}

			var lastActiveTab = _tabs.LastOrDefault(tab => tab.IsVisible);
			lastActiveTab?.SetActive(true);

			_tabs
				.Where(tab => !tab.IsActive)
				.Each(tab => tab.RefreshState());
		}

		// Only the clicked tab ends up active, so GetActiveTab resolves to it. The table then gets
		// that album's cached or newly built model, is invalidated and scrolls back to the top.
		private void OnTabClicked(AlbumTabComponent tab)
		{
			foreach (var t in _tabs)
			{
				t.SetActive(t == tab);
			}

			_scroll.DataModel = GetScrollModelForTab();
			_scroll.DataModel.Invalidate();
			_scroll.ContentOffset = new Vector2D(0, 0);
		}

		// Needs an active or visible tab. CreateScrollDataModel adds its result to the cache
		// itself.
		private WrappedListModel<object> GetScrollModelForTab()
		{
			var albumId = GetActiveTab.GetAlbumModel.Id;
			return _albumIdToScrollModel.TryGetValue(albumId, out var model) ? model : CreateScrollDataModel();
		}

		// Builds the flat item array behind the grid for the active tab. It first orders the
		// cards, mixing in shiny ones when present, and then lays them out so each row of four
		// cards sits between spacer rows.
		private WrappedListModel<object> CreateScrollDataModel()
		{
			// Sorting by set and then by card id keeps each set's cards together in the grid.
			var duplicateCards = GetActiveTab.GetAlbumModel.GetDuplicateCards()
				.OrderBy(card => card.SetId)
				.ThenBy(card => card.Id)
				.ToArray();
			var cards = duplicateCards;

			var shinyInfo = GetActiveTab.GetShinyAlbumInfo;
			// Mixing in shiny cards needs both the tab's shiny info and the shiny album found in
			// InitShinyTab.
			if (shinyInfo != null && _shinyAlbumModel != null)
			{
				// make a dictionary of cards where key is the original card and value is shiny card
				var shinyMap = shinyInfo.CardsMap.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
				var shinyCards = new List<CardModel>();
				// Each duplicate is followed directly by its shiny counterpart when that shiny
				// card's Count is above 1. The map entry is removed either way, so the pair is not
				// handled again below. Example: duplicates A1 and A2 with map A1→S1 and A3→S3,
				// where S1 and S3 are shiny duplicates, produce A1, S1, A2 here and then S3 is
				// added below.
				foreach (var card in duplicateCards)
				{
					shinyCards.Add(card);
					if (shinyMap.TryGetValue(card.Id, out var shinyCardId))
					{
						var shinyCard = _shinyAlbumModel.FindCard(shinyCardId);
						if (shinyCard.Count > 1)
						{
							shinyCard.LinkedCard = card;
							shinyCards.Add(shinyCard);
						}

						shinyMap.Remove(card.Id);
					}
				}

				// The remaining entries are originals with no duplicate here, inverted to map
				// shiny id to original id. Shiny duplicates among them are appended after all
				// other cards, sorted by set and id, and each is linked to its original found in
				// the active album.
				var shinyMapInverted = shinyMap.ToDictionary(kvp => kvp.Value, kvp => kvp.Key);
				var rawUnsortedShinyCards = _shinyAlbumModel.GetDuplicateCards().Where(c => shinyMapInverted.ContainsKey(c.Id));
				var rawShinyCards = rawUnsortedShinyCards.OrderBy(c => c.SetId).ThenBy(c => c.Id).ToArray();
				var album = GetActiveTab.GetAlbumModel;
				foreach (var shinyCard in rawShinyCards)
				{
					shinyMapInverted.TryGetValue(shinyCard.Id, out var originalCardId);
					shinyCard.LinkedCard = album.FindCard(originalCardId);
					shinyCards.Add(shinyCard);
				}

				cards = shinyCards.ToArray();
			}

			var i = 0;
			// Sizes the array so that every card row has a spacer row before it, with one spacer
			// row after the last card row. Example with 6 cards: Ceiling(6/4) is 2, (2+1)*4 is 12,
			// minus 6%4 = 2 gives 10, plus 1 gives 11, so the length is 17. With 0 cards the
			// length is 5, which holds only the first spacer.
			var numberOfPlaceHolders = (int)(Math.Ceiling(cards.Length / 4d) + 1) * 4 - (cards.Length % 4) + 1;
			var length = cards.Length + numberOfPlaceHolders;
			var objects = new object[length];
			objects[0] = _firstSeparator;

			// Each pass fills one card row at outer to outer+3 and puts a spacer at outer+4, which
			// starts the next row; a step of 8 covers one card row and one spacer row. With 6
			// cards the slots are 0 spacer, 4–7 cards, 8 spacer, 12–13 cards, 16 spacer, and every
			// other slot is null.
			for (var outer = ColumnsCount; outer < length; outer += 8)
			{
				for (var inner = 0; inner < ColumnsCount && i < cards.Length; i++, inner++)
				{
					var card = cards[i];
					var benefitPercent = GetBenefitsPercent(card);

					// Each view model gets the card from ShallowClone, the benefit percent matched
					// in _cardBenefits and the star multiplier for the card's type.
					var cardModel = CraftingCardViewModel.Build(card.ShallowClone(), benefitPercent, GetStarsMultiplier(card));

					// The popup event is read when a click happens, so handlers subscribed after
					// the grid was built still receive card clicks.
					cardModel.PlusCardEvent += model => PlusCardEvent.Invoke(model);
					cardModel.MinusCardEvent += model => MinusCardEvent.Invoke(model);

					objects[outer + inner] = cardModel;
				}

				// Skipped when the spacer would fall past the end. Example with 4 cards: the
				// length is 13, so slot 8 gets a spacer but slot 16 does not.
				if (outer + 4 < length)
				{
					objects[outer + 4] = _horizontalSeparator;
				}
			}

			// Four columns, matching ColumnsCount.
			var dataModel = new WrappedListModel<object>(objects, 4);
			_albumIdToScrollModel[GetActiveTab.GetAlbumModel.Id] = dataModel;
			return dataModel;
		}

		// The first benefit that matches card type, rareness and album id is used. No match gives
		// 0 percent.
		private int GetBenefitsPercent(CardModel card)
		{
			var benefit = _cardBenefits.FirstOrDefault(benefit => benefit.CardType == card.CardType &&
																  benefit.CardRareness == card.Rareness &&
																  benefit.AlbumId == card.AlbumId);
			return benefit?.BenefitPercent ?? 0;
		}

		// Returns the task from posting the show event so callers can await it.
		// ShowPuzzleIndication does the same for the puzzle node.
		public Task ShowAceIndication()
		{
			return _aceIndication.PostStateMachineEventAsync("show");
		}

		public Task ShowPuzzleIndication()
		{
			return _puzzleIndication.PostStateMachineEventAsync("show");
		}

		/// <summary>
		/// Initialize data and actions for scroll, data should be manually invalidated
		/// </summary>
		private void InitScroll(AbstractModel dataModel)
		{
			// Releases any table from an earlier call before a new one is built.
			_scroll?.Release();

			// Make bindings for cards
			var bindings = new DataViewBindingEx();
			// Each view model type is bound to its own list item wrapper, and spacer sizes are
			// bound to margin items. Each binding has a matching factory below.
			bindings.Bind<CraftingCardViewModel, UIControlListItemWrapper<CraftingCard, CraftingCardViewModel>>();
			bindings.Bind<CraftingPuzzleCardViewModel, UIControlListItemWrapper<CraftingPuzzleCard, CraftingPuzzleCardViewModel>>();
			bindings.Bind<CraftingV2CardViewModel, UIControlListItemWrapper<CraftingV2Card, CraftingV2CardViewModel>>();
			bindings.Bind<MarginListItemNode.Size, MarginListItemNode>();

			bindings.RegisterViewFactory(() => new UIControlListItemWrapper<CraftingCard, CraftingCardViewModel>(new CraftingCard(Game, _uiFactory)));
			bindings.RegisterViewFactory(() => new UIControlListItemWrapper<CraftingPuzzleCard, CraftingPuzzleCardViewModel>(new CraftingPuzzleCard(Game, _uiFactory)));
			bindings.RegisterViewFactory(() => new UIControlListItemWrapper<CraftingV2Card, CraftingV2CardViewModel>(new CraftingV2Card(Game, _uiFactory)));
			bindings.RegisterViewFactory(() => new MarginListItemNode(new ContainerNode(Game, 0), null));

			// Creates twelve views of each card kind ahead of time, enough for three rows of four,
			// plus four margin items.
			bindings.PreCacheItem<UIControlListItemWrapper<CraftingCard, CraftingCardViewModel>>(12);
			bindings.PreCacheItem<UIControlListItemWrapper<CraftingPuzzleCard, CraftingPuzzleCardViewModel>>(12);
			bindings.PreCacheItem<UIControlListItemWrapper<CraftingV2Card, CraftingV2CardViewModel>>(12);
			bindings.PreCacheItem<MarginListItemNode>(4);

			const float gap = 4;
			// The table fills PlaceItemCards with a gap of 4 between items. The slider is sized to
			// ScrollBarContainer and tied to this table.
			_scroll = ModelViewUtils.CreateTableNode(_placeItemCards.Game, bindings, _placeItemCards.BoundingRect.Size(), gap);

			var sliderContainer = MvcUtils.CreateSliderForScroll<CraftingSliderContainer, CraftingSlider>(_uiFactory, _scroll, _scrollBarContainer.BoundingRect.Size(), _contentManager);

			_scroll.DataModel = dataModel;
			_scroll.Initialize();
			sliderContainer.Initialize();

			_placeItemCards.AddChild(_scroll);
			_scrollBarContainer.AddChild(sliderContainer);
		}

		// Progress is compared against the Max set in WithSelectedGame. Call UpdateStarsInfo first
		// so the tooltip flag that UpdateGoButton reads is current.
		public void InvalidateProgressInfo(double progress)
		{
			_progressBar.Numeric.Value = (float) progress;
			UpdateGoButton();
		}

		// The V2 skin shows only the number. Otherwise the number is put into the localized win-up
		// text.
		public void UpdateMaxWinInfo(double maxWinValue)
		{
			var text = _hasV2Skin ? maxWinValue.ToCommaSeparatedString() : string.Format(AppResources.Crafting_SelectedCart_WinUp, maxWinValue.ToCommaSeparatedString());
			_maxWinCoinsTxt.TextLineRenderer.Text = text;
		}

		// The V2 skin puts a plus sign before both counts. Example: 12 stars selected against 10
		// needed means 2 lost stars and the plural text, while 11 means 1 lost star and the
		// singular text. When the selection is not over the target, the tooltip lines keep their
		// old text, but UpdateGoButton then hides the tooltip.
		public void UpdateStarsInfo(int selectedStars, int gameStars, int availableStars)
		{
			var s = _hasV2Skin ? "+" : string.Empty;
			_availableStarsTxt.TextLineRenderer.Text = s + availableStars.ToCommaSeparatedString();
			_amountOfStarsTxt.TextLineRenderer.Text = s + selectedStars.ToCommaSeparatedString() + "/" + gameStars.ToCommaSeparatedString();
			_isShowLostStarsToolTip = selectedStars > gameStars;
			if (_isShowLostStarsToolTip)
			{
				var lostStars = selectedStars - gameStars;
				var lostStarsText = lostStars > 1
					? string.Format(AppResources.Crafting_PluralStars, lostStars.ToCommaSeparatedString())
					: string.Format(AppResources.Crafting_SingularStar, lostStars.ToCommaSeparatedString());

				_willBeLostTxtOne.TextLineRenderer.Text = _hasV2Skin
					? string.Format(AppResources.Crafting_ToolTipFirstLineSkinV2, gameStars.ToCommaSeparatedString())
					: string.Format(AppResources.Crafting_ToolTipFirstLine, gameStars.ToCommaSeparatedString());

				_willBeLostTxtTwo.TextLineRenderer.Text = _hasV2Skin
					? string.Format(AppResources.Crafting_ToolTipSecondLineSkinV2, lostStarsText)
					: string.Format(AppResources.Crafting_ToolTipSecondLine, lostStarsText);
			}
		}

		// Below Max the button is disabled and the tooltip is hidden. At or above Max the button
		// is enabled, and the tooltip shows only when stars would be lost. The state-machine event
		// sets the look, and the Disabled flag is set alongside it.
		private void UpdateGoButton()
		{
			if (_progressBar.Numeric.Value < _progressBar.Numeric.Max)
			{
				GoBtn_Dis();
				_goBtn.Disabled = true;
				_tooltip.Hidden = true;
			}
			else
			{
				GoBtn_Up();
				_goBtn.Disabled = false;
				_tooltip.Hidden = !_isShowLostStarsToolTip;
			}
		}

		// Writes the max win in the non-V2 format and sets the star count needed to enable the go
		// button.
		public CraftingSelectionCardPopup WithSelectedGame(CraftingPreviewModel craftingGame)
		{
			_maxWinCoinsTxt.TextLineRenderer.Text = string.Format(AppResources.Crafting_SelectedCart_WinUp, craftingGame.MaxWin.ToCommaSeparatedString());
			_progressBar.Numeric.Max = craftingGame.StarsCount;
			return this;
		}

		// Posts off and then play to restart the current node, then moves to the next of the six
		// nodes, wrapping from the last back to the first. Picks made in quick succession
		// therefore play on different nodes.
		public void PlayPickingCardSound()
		{
			_soundPickNodes[_soundIndex].PostStateMachineEvent("off");
			_soundPickNodes[_soundIndex].PostStateMachineEvent("play");
			_soundIndex++;

			if (_soundIndex == _soundPickNodes.Length)
			{
				_soundIndex = 0;
			}
		}

		// Prefers the last active tab and falls back to the last visible one. Returns null when no
		// tab is either.
		private AlbumTabComponent GetActiveTab => _tabs.LastOrDefault(tab => tab.IsActive) ?? _tabs.LastOrDefault(tab => tab.IsVisible);

		private int GetStarsMultiplier(CardModel cardModel)
		{
			return _cardRarenessTypeMultipliers.TryGetValue(cardModel.CardType, out var multiplier)
				? multiplier
				: 1;
		}

		// Unsubscribes from each tab and disposes it before base disposal.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (var abstractAlbumView in _tabs)
				{
					abstractAlbumView.Clicked -= OnTabClicked;
					abstractAlbumView.Dispose();
				}
			}

			base.Dispose(disposing);
		}

#pragma warning disable

		// Passed to the matching AlbumTabComponent in the constructor. Each of the four Pages
		// methods posts that slot's event to the pages state machine.
		public void Pages_FirstAlbum()
		{
			_pages.PostStateMachineEvent("firstAlbum");
		}

		public void Pages_SecondAlbum()
		{
			_pages.PostStateMachineEvent("secondAlbum");
		}

		public void Pages_ThirdAlbum()
		{
			_pages.PostStateMachineEvent("thirdAlbum");
		}

		public void Pages_FourthAlbum()
		{
			_pages.PostStateMachineEvent("fourthAlbum");
		}

		// Each wrapper from here down posts one fixed event name to its node's state machine.
		public void FourthAlbumBtn_NoSoundHover()
		{
			_fourthAlbumBtn.PostStateMachineEvent("noSoundHover");
		}

		public void FourthAlbumBtn_YesSoundHover()
		{
			_fourthAlbumBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void FourthAlbumBtn_Up()
		{
			_fourthAlbumBtn.PostStateMachineEvent("up");
		}

		public void FourthAlbumBtn_Bg()
		{
			_fourthAlbumBtn.PostStateMachineEvent("bg");
		}

		public void ThirdAlbumBtn_NoSoundHover()
		{
			_thirdAlbumBtn.PostStateMachineEvent("noSoundHover");
		}

		public void ThirdAlbumBtn_YesSoundHover()
		{
			_thirdAlbumBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void ThirdAlbumBtn_Up()
		{
			_thirdAlbumBtn.PostStateMachineEvent("up");
		}

		public void ThirdAlbumBtn_Bg()
		{
			_thirdAlbumBtn.PostStateMachineEvent("bg");
		}

		public void SecondAlbumBtn_NoSoundHover()
		{
			_secondAlbumBtn.PostStateMachineEvent("noSoundHover");
		}

		public void SecondAlbumBtn_YesSoundHover()
		{
			_secondAlbumBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void SecondAlbumBtn_Up()
		{
			_secondAlbumBtn.PostStateMachineEvent("up");
		}

		public void SecondAlbumBtn_Bg()
		{
			_secondAlbumBtn.PostStateMachineEvent("bg");
		}

		public void FirstAlbumBtn_NoSoundHover()
		{
			_firstAlbumBtn.PostStateMachineEvent("noSoundHover");
		}

		public void FirstAlbumBtn_YesSoundHover()
		{
			_firstAlbumBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void FirstAlbumBtn_Up()
		{
			_firstAlbumBtn.PostStateMachineEvent("up");
		}

		public void FirstAlbumBtn_Bg()
		{
			_firstAlbumBtn.PostStateMachineEvent("bg");
		}

		public void AceIndication_Default()
		{
			_aceIndication.PostStateMachineEvent("default");
		}

		public void AceIndication_Show()
		{
			_aceIndication.PostStateMachineEvent("show");
		}

		public void AceIndication_Static()
		{
			_aceIndication.PostStateMachineEvent("static");
		}

		public void AceIndication_Hiden()
		{
			_aceIndication.PostStateMachineEvent("hiden");
		}

		public void PuzzleIndication_Default()
		{
			_puzzleIndication.PostStateMachineEvent("default");
		}

		public void PuzzleIndication_Show()
		{
			_puzzleIndication.PostStateMachineEvent("show");
		}

		public void PuzzleIndication_Static()
		{
			_puzzleIndication.PostStateMachineEvent("static");
		}

		public void PuzzleIndication_Hiden()
		{
			_puzzleIndication.PostStateMachineEvent("hiden");
		}

		public void GoBtn_NoSoundHover()
		{
			_goBtn.PostStateMachineEvent("noSoundHover");
		}

		public void GoBtn_YesSoundHover()
		{
			_goBtn.PostStateMachineEvent("yesSoundHover");
		}

		// UpdateGoButton uses GoBtn_Up and GoBtn_Dis to switch the button's look.
		public void GoBtn_Up()
		{
			_goBtn.PostStateMachineEvent("up");
		}

		public void GoBtn_Dis()
		{
			_goBtn.PostStateMachineEvent("dis");
		}

		public void GoldenAnimation_Default()
		{
			_goldenAnimation.PostStateMachineEvent("default");
		}

		public void GoldenAnimation_Show()
		{
			_goldenAnimation.PostStateMachineEvent("show");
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

		// PlayPickingCardSound posts these same off and play events directly to the sound nodes.
		public void SoundPickCardSix_Off()
		{
			_soundPickCardSix.PostStateMachineEvent("off");
		}

		public void SoundPickCardSix_Play()
		{
			_soundPickCardSix.PostStateMachineEvent("play");
		}

		public void SoundPickCardFive_Off()
		{
			_soundPickCardFive.PostStateMachineEvent("off");
		}

		public void SoundPickCardFive_Play()
		{
			_soundPickCardFive.PostStateMachineEvent("play");
		}

		public void SoundPickCardFour_Off()
		{
			_soundPickCardFour.PostStateMachineEvent("off");
		}

		public void SoundPickCardFour_Play()
		{
			_soundPickCardFour.PostStateMachineEvent("play");
		}

		public void SoundPickCardThree_Off()
		{
			_soundPickCardThree.PostStateMachineEvent("off");
		}

		public void SoundPickCardThree_Play()
		{
			_soundPickCardThree.PostStateMachineEvent("play");
		}

		public void SoundPickCardTwo_Off()
		{
			_soundPickCardTwo.PostStateMachineEvent("off");
		}

		public void SoundPickCardTwo_Play()
		{
			_soundPickCardTwo.PostStateMachineEvent("play");
		}

		public void SoundPickCardOne_Off()
		{
			_soundPickCardOne.PostStateMachineEvent("off");
		}

		public void SoundPickCardOne_Play()
		{
			_soundPickCardOne.PostStateMachineEvent("play");
		}

		// Looks up each node by id under a node found earlier (the scene, content, pages, tooltip,
		// the progress bar or an album button), so the order of these lines matters. The base call
		// runs after every field is set.
		protected override void InitializeComponents()
		{
			_content = this._sceneObject.FindById<ControlNode>("content");
			_closeBtn = this._sceneObject.FindById<ButtonNode>("CloseBtn");
			_sizeObject = this._sceneObject.FindById<ControlNode>("SizeObject");
			_firstLineObject = this._sceneObject.FindById<ControlNode>("FirstLineObject");
			_soundPickCardSix = this._sceneObject.FindById<ControlNode>("SoundPickCardSix");
			_soundPickCardFive = this._sceneObject.FindById<ControlNode>("SoundPickCardFive");
			_soundPickCardFour = this._sceneObject.FindById<ControlNode>("SoundPickCardFour");
			_soundPickCardThree = this._sceneObject.FindById<ControlNode>("SoundPickCardThree");
			_soundPickCardTwo = this._sceneObject.FindById<ControlNode>("SoundPickCardTwo");
			_soundPickCardOne = this._sceneObject.FindById<ControlNode>("SoundPickCardOne");
			_scrollBarContainer = this._content.FindById<ControlNode>("ScrollBarContainer");
			_pages = this._content.FindById<ControlNode>("pages");
			_placeItemCards = this._content.FindById<WidgetNode>("PlaceItemCards");
			_progressContainer = this._content.FindById<ControlNode>("ProgressContainer");
			_goBtn = this._content.FindById<ButtonNode>("GoBtn");
			_maxWinCoinsTxt = this._content.FindById<BitmapTextNode>("MaxWinCoinsTxt");
			_goldenAnimation = this._content.FindById<ControlNode>("goldenAnimation");
			_tooltip = this._content.FindById<ControlNode>("tooltip");
			_availableStarsTxt = this._content.FindById<BitmapTextNode>("AvailableStarsTxt");
			_fourthAlbumBtn = this._pages.FindById<ButtonNode>("fourthAlbumBtn");
			_thirdAlbumBtn = this._pages.FindById<ButtonNode>("thirdAlbumBtn");
			_secondAlbumBtn = this._pages.FindById<ButtonNode>("secondAlbumBtn");
			_firstActiveTabName = this._pages.FindById<BitmapTextNode>("firstActiveTabName");
			_firstAlbumBtn = this._pages.FindById<ButtonNode>("firstAlbumBtn");
			_secondActiveTabName = this._pages.FindById<BitmapTextNode>("secondActiveTabName");
			_thirdActiveTabName = this._pages.FindById<BitmapTextNode>("thirdActiveTabName");
			_fourthActiveTabName = this._pages.FindById<BitmapTextNode>("fourthActiveTabName");
			_progressBar = this._progressContainer.FindById<ProgressBarNode>("ProgressBar");
			_willBeLostTxtOne = this._tooltip.FindById<BitmapTextNode>("WillBeLostTxtOne");
			_willBeLostTxtTwo = this._tooltip.FindById<BitmapTextNode>("WillBeLostTxtTwo");
			_fourthButtonTabName = this._fourthAlbumBtn.FindById<BitmapTextNode>("fourthButtonTabName");
			_thirdButtonTabName = this._thirdAlbumBtn.FindById<BitmapTextNode>("thirdButtonTabName");
			_secondButtonTabName = this._secondAlbumBtn.FindById<BitmapTextNode>("secondButtonTabName");
			_firstButtonTabName = this._firstAlbumBtn.FindById<BitmapTextNode>("firstButtonTabName");
			_amountOfStarsTxt = this._progressBar.FindById<BitmapTextNode>("AmountOfStarsTxt");
			_aceIndication = this._progressBar.FindById<ControlNode>("aceIndication");
			_puzzleIndication = this._progressBar.FindById<ControlNode>("puzzleIndication");
			base.InitializeComponents();
		}
#pragma warning restore

	}
}
