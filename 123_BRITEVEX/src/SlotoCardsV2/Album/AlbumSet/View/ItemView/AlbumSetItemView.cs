/*
 * Shows one card slot of an album set. It has a card view taken from a per-type cache and a
 * trading panel whose look is set by posting named events to the scene's state machines. SetData
 * must run first: it picks and fills the card view and stores the item data that SetTradingState
 * and the click handlers read. SetTradingState maps the trade state onto one panel event and,
 * through the shared _showTimer flag, onto which of the two ask buttons is visible. Button clicks
 * are raised again as CardClicked and AskButtonClicked with the card id, and Dispose detaches
 * those handlers.
 */
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.AlbumSetView;
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Client.Core.ContentSystem.SceneResource.Extensions;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.View;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using BRITEVEX.Viper.Extensions;
using System.Linq;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemView
{
	[MultiSceneResource(
		"SlotoCardsVer2/Album/SetContainer/sceneSCSetContainerItem.object",
		"SlotoCardsVer2/Album/Set/sceneSCAlbumContainerItem.object")]
	[SceneResource("SlotoCardsVer2/Album/SetContainer/sceneSCSetContainerItem.object")]
	public class AlbumSetItemView : UIControlV3, ILayoutElementHolder
	{
		private readonly ICardsViewFactory _cardsViewFactory;
		/// <summary>
		/// Holds one card view per card type, created on first use and then reused. All of them
		/// stay children of _cardViewContainer, and only the one set last is active.
		/// </summary>
		private readonly Dictionary<SlotoCardType, IIndicatedCardView> _cardViews;
		private readonly ContainerNode _cardViewContainer;
		private readonly IAlbumSkin _skin;

		private AlbumSetItemViewData _viewData;
		/// <summary>
		/// Picks the visible ask button: true shows the timer button and false the plain ask
		/// button. It only takes effect when UpdateAskBtnState runs.
		/// </summary>
		private bool _showTimer;

		public BoundsLayoutElementNode _cardItem;
		public ControlNode _cardItemHolder;
		public ButtonNode _cardIconBtn;
		public ControlNode _cardPanel;
		public ButtonNode _btnAsk;
		public ButtonNode _btnAskTimer;
		public BitmapTextNode _request_sent_txt;
		public BitmapTextNode _askBtnTxt;
		public BitmapTextNode _askBtnTimer;

		/// <summary>
		/// Each event starts with an empty handler, so the click handlers can invoke it without a
		/// null check.
		/// </summary>
		public event Action<int> CardClicked = _ => { };
		public event Action<int> AskButtonClicked = _ => { };

		/// <summary>
		/// The body reads _cardItemHolder and the buttons, so it relies on InitializeComponents
		/// having filled them by the time the base constructor returns. The slot then starts with
		/// the plain ask button shown and the panel hidden.
		/// </summary>
		public AlbumSetItemView(
			[NotNull] ContainerNode rootNode,
			[NotNull] IHierarchicContentManager contentManager, 
			[NotNull] IAlbumSkin skin,
			[NotNull] ICardsViewFactory cardsViewFactory) : base(rootNode, contentManager)
		{
			_cardViews = new Dictionary<SlotoCardType, IIndicatedCardView>();
			_skin = skin;
			_cardsViewFactory = cardsViewFactory;
			_cardViewContainer = new ContainerNode(Game);
			_cardItemHolder.AddChild(_cardViewContainer);

			UpdateAskBtnState();
			CardPanel_HideCardPanel();
			Subscribe();
		}

		public ContainerNode RootNode => _cardItemHolder;

		public ILayoutElement LayoutElementInterface => _cardItem.LayoutElementInterface;

		public void SetData(AlbumSetItemViewData itemData)
		{
			IndicatedCardViewData cardViewData = itemData.CardViewData;
			IIndicatedCardView cardView;
			if (!_cardViews.TryGetValue(cardViewData.CardViewData.CardType, out cardView))
			{
				// Example: under the Worldwide skin, a Worldwide card gets a Big view and any
				// other type gets a Small one. Under every other skin, all types get Small.
				var cardViewType = CardViewType.Small;
				if (_skin.AlbumSetSkin == AlbumSetSkinType.Worldwide)
				{
					cardViewType = cardViewData.CardViewData.CardType == SlotoCardType.Worldwide ? CardViewType.Big : CardViewType.Small;
				}

				cardView = _cardsViewFactory.CreateIndicatedCardView(cardViewData.CardViewData.CardType, cardViewType, CardViewVersion.New);
				_cardViewContainer.AddChild(cardView.Node);
				_cardViews.Add(cardViewData.CardViewData.CardType, cardView);
			}

			cardView.SetActive(true);
			cardView.SetData(cardViewData);
			// Earlier views are never removed, only deactivated here, so the slot shows just the
			// current card type.
			_cardViews.Values.Where(v => v != cardView).Each(v => v.SetActive(false));

			_viewData = itemData;
			// The flag is reset without calling UpdateAskBtnState, so the button swap waits for
			// the next SetTradingState.
			_showTimer = false;
		}

		public void SetTradingState(AlbumSetItemTradeViewData tradeViewData)
		{
			// The checks run in order, and missing data, a non-tradable card or an already open
			// card hides the panel. These early returns skip UpdateAskBtnState and leave the
			// buttons as they were.
			if (_viewData == null || _viewData.IsTradable == false || _viewData.CardViewData.CardViewData.Availability == CardAvailability.Open)
			{
				_showTimer = false;
				CardPanel_HideCardPanel();
				return;
			}

			// A card already in the requested list shows the sent panel, whatever the overall
			// trade state is.
			if (tradeViewData.RequestedCardIds.Contains(_viewData.CardViewData.CardId))
			{
				_showTimer = false;
				CardPanel_ShowCardPanelSent();
				return;
			}

			switch (tradeViewData.TradeViewState)
			{
				case TradeViewState.AskAvailable:
					_showTimer = false;
					CardPanel_ShowCardPanelAsk();
					break;
				case TradeViewState.RequestSent:
					_showTimer = false;
					CardPanel_ShowCardPanelSent();
					break;
				// This is the only branch that keeps _showTimer as it is. The timer button appears
				// only if the ask button was clicked since the last SetData; otherwise the plain
				// ask button stays over the disabled panel.
				case TradeViewState.AskNotAvailable:
					_askBtnTimer.TextLineRenderer.Text = tradeViewData.Cooldown;
					CardPanel_ShowCardPanelAskDisable();
					break;
				default:
					_showTimer = false;
					CardPanel_HideCardPanel();
					break;
			}

			UpdateAskBtnState();
		}

		protected override void Dispose(bool disposing)
		{
			// Unsubscribe runs on both dispose paths, but the view detaches from its parent only
			// when disposing is true.
			Unsubscribe();
			if (disposing)
			{
			    this.DetachFromParent();
			}

			base.Dispose(disposing);
		}

		private void Subscribe()
		{
			_cardIconBtn.Clicked += OnCardClicked;
			_btnAsk.Clicked += OnAskButtonClicked;
			_btnAskTimer.Clicked += OnAskButtonTimerClicked;
		}

		private void Unsubscribe()
		{
			_cardIconBtn.Clicked -= OnCardClicked;
			_btnAsk.Clicked -= OnAskButtonClicked;
			_btnAskTimer.Clicked -= OnAskButtonTimerClicked;
		}
		
		private void OnCardClicked()
		{
			// Clicks that come before SetData are ignored.
			if (_viewData == null)
			{
				return;
			}

			CardClicked(_viewData.CardViewData.CardId);
		}

		/// <summary>
		/// There is no null check here, so this handler assumes SetData has already run. Each click
		/// selects the timer button; the visible buttons change on the next SetTradingState, which
		/// the presenter's ask handler runs for an unavailable state.
		/// </summary>
		private void OnAskButtonClicked()
		{
			_showTimer = true;
			AskButtonClicked(_viewData.CardViewData.CardId);
		}

		private void OnAskButtonTimerClicked()
		{
			_showTimer = false;
			// Switches straight back to the plain ask button without raising any event.
			UpdateAskBtnState();
		}

		/// <summary>
		/// Keeps exactly one of the two ask buttons visible.
		/// </summary>
		private void UpdateAskBtnState()
		{
			_btnAsk.Hidden = _showTimer;
			_btnAskTimer.Hidden = !_showTimer;
		}

		/// <summary>
		/// These public methods and the ones below post fixed event names to the state machines of
		/// the card icon, the panel and the two ask buttons.
		/// </summary>
		public void CardIconBtn_NoSoundHover()
		{
			_cardIconBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CardIconBtn_YesSoundHover()
		{
			_cardIconBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CardIconBtn_Up()
		{
			_cardIconBtn.PostStateMachineEvent("up");
		}

        public void CardPanel_HideCardPanel()
		{
			_cardPanel.PostStateMachineEvent("hideCardPanel");
		}

		public void CardPanel_ShowCardPanelAsk()
		{
			_cardPanel.PostStateMachineEvent("showCardPanelAsk");
		}

		public void CardPanel_ShowCardPanelAskDisable()
		{
			_cardPanel.PostStateMachineEvent("showCardPanelAskDisable");
		}

		public void CardPanel_ShowCardPanelSent()
		{
			_cardPanel.PostStateMachineEvent("showCardPanelSent");
		}

		public void BtnAsk_NoSoundHover()
		{
			_btnAsk.PostStateMachineEvent("noSoundHover");
		}

		public void BtnAsk_YesSoundHover()
		{
			_btnAsk.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnAsk_Up()
		{
			_btnAsk.PostStateMachineEvent("up");
		}

		public void BtnAskTimer_NoSoundHover()
		{
			_btnAskTimer.PostStateMachineEvent("noSoundHover");
		}

		public void BtnAskTimer_YesSoundHover()
		{
			_btnAskTimer.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnAskTimer_Up()
		{
			_btnAskTimer.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents()
		{
			// The lookups are scoped: the ask buttons and the sent text are searched under
			// CardPanel, and each button text under its own button, so those ids must sit under
			// those parents. base.InitializeComponents runs only after every field is set.
			_cardItem = _sceneObject.FindById<BoundsLayoutElementNode>("CardItem");
			_cardItemHolder = _cardItem.FindById<ControlNode>("CardItemHolder");
			_cardIconBtn = _cardItem.FindById<ButtonNode>("CardIconBtn");
			_cardPanel = _cardItem.FindById<ControlNode>("CardPanel");
			_btnAsk = _cardPanel.FindById<ButtonNode>("BtnAsk");
			_btnAskTimer = _cardPanel.FindById<ButtonNode>("BtnAskTimer");
			_request_sent_txt = _cardPanel.FindById<BitmapTextNode>("request_sent_txt");
			_askBtnTxt = _btnAsk.FindById<BitmapTextNode>("askBtnTxt");
			_askBtnTimer = _btnAskTimer.FindById<BitmapTextNode>("askBtnTimer");

			base.InitializeComponents();
		}
	}

	/// <summary>
	/// Holds the card's display data and whether it can be traded, both fixed at construction;
	/// SetTradingState reads both.
	/// </summary>
	public class AlbumSetItemViewData
	{
		public AlbumSetItemViewData(
			IndicatedCardViewData cardViewData,
			bool isTradable)
		{
			CardViewData = cardViewData;
			IsTradable = isTradable;
		}

		public IndicatedCardViewData CardViewData { get; }
		public bool IsTradable { get; }
	}
}
