/*
 * Shows one card's large info popup: the card art, its number, title, description or how-to-get
 * text, a shiny badge and a trade button area whose look is driven by state-machine events.
 * InitializeComponents resolves every scene node by id. The constructor then sets the button area
 * to hidden, makes the empty button close the popup and builds dynamic fonts. SetData rebuilds the
 * card view from a CardInfoViewData, fills the texts and turns the trade state into one
 * button-area event, while SetTimer only rewrites the countdown text. The read-only text
 * properties expose localized strings from scene nodes so callers can compose messages from them.
 */
using Unit = Monosyne.Unit;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Fonts;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Components;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.UI.Vip;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.Localization.API;
using BRITEVEX.MiniGame.SlotoCardsV2.Core.Timers;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presentation;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.Viper.Extensions;
using System;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.View
{
	/// <summary>
	/// Binds this view to its V2 scene object; every id looked up in InitializeComponents must
	/// exist in that scene.
	/// </summary>
	[SceneResource("SlotoCardsVer2/CardBigInfo/sceneSCBigCardInfo.object", ScreenConstructor.SceneObject, SceneVersion.V2)]
	public class CardInfoView : PopupV3<Unit>, ICardInfoView, IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable, ITimerView, ICardInfoTexts
	{
		/// <summary>
		/// Builds a fresh card view on each SetData call.
		/// </summary>
		private readonly ICardsViewFactory _cardsViewFactory;

		/// <summary>
		/// Card currently shown in _cardItemHolder; null until the first SetData, then replaced on
		/// every call.
		/// </summary>
		private IIndicatedCardView _cardView;

		/// <summary>
		/// The public node fields below are filled by id lookup in InitializeComponents, not by
		/// this class's constructor.
		/// </summary>
		public ControlNode _cardContainer;

		public ControlNode _setPopUpCardInfo;

		public ContainerNode _cardItemHolder;

		public ContainerNode _shinyBadge;

		public MultilineBitmapTextNode _txtInformation;

		public ContainerNode _txtInformationHowToGet_loc;

		public ContainerNode _txtTitle_loc;

		public BitmapTextNode _numberTxt;

		public ButtonNode _emptyBtn;

		public ControlNode _cardInfoBtn;

		public BitmapTextNode _timer_coolDowned;

		public MultilineBitmapTextNode _txtInformationHowToGet;

		public BitmapTextNode _txtTitle;

		public ContainerNode _txtCanNotSend_loc;

		public ButtonNode _btn_canSend;

		public ButtonNode _btn_ask;

		public ButtonNode _btn_canSendShinyState;

		/// <summary>
		/// Distinct from _txtTitle_loctexts and _texts even though all three have the id "texts",
		/// because each is looked up under a different parent.
		/// </summary>
		public ContainerNode _txtInformationHowToGet_loctexts;

		public ContainerNode _txtTitle_loctexts;

		public MultilineBitmapTextNode _txtInformationHowToGet_get_star_ase;

		public BitmapTextNode _txtTitle_how_to_get_it;

		/// <summary>
		/// The "texts" container under txtCanNotSend_loc, which holds the five can-not-send text
		/// variants.
		/// </summary>
		public ContainerNode _texts;

		public MultilineBitmapTextNode _txtCanNotSend;

		public BitmapTextNode _request_sent_txt;

		public BitmapTextNode _txt_send_to_a_friend;

		public BitmapTextNode _askBtnTxt;

		public BitmapTextNode _txt_send_ordinary_card;

		public MultilineBitmapTextNode _txtCanNotSend_duplicate;

		public MultilineBitmapTextNode _txtCanNotSend_trad_an;

		public MultilineBitmapTextNode _txtCanNotSend_trad;

		public MultilineBitmapTextNode _txtCanNotSend_sent;

		public MultilineBitmapTextNode _txtCanNotSend_sent_an;

		/// <summary>
		/// Subscriptions go straight to the ask button's Clicked event; this class keeps no handler
		/// list of its own.
		/// </summary>
		public event Action AskButtonClicked
		{
			add
			{
				_btn_ask.Clicked += value;
			}
			remove
			{
				_btn_ask.Clicked -= value;
			}
		}

		/// <summary>
		/// One handler is attached to both the normal and the shiny send buttons, so it fires from
		/// either. Removing it detaches it from both.
		/// </summary>
		public event Action SendGiftClicked
		{
			add
			{
				_btn_canSend.Clicked += value;
				_btn_canSendShinyState.Clicked += value;
			}
			remove
			{
				_btn_canSend.Clicked -= value;
				_btn_canSendShinyState.Clicked -= value;
			}
		}

		/// <summary>
		/// The body uses node fields that InitializeComponents fills, so it depends on those being
		/// resolved before it runs.
		/// </summary>
		public CardInfoView(ContainerNode node, IHierarchicContentManager contentManager, ICardsViewFactory cardsViewFactory, IDynamicFontBuilder fontBuilder)
			: base(node, contentManager)
		{
			_cardsViewFactory = cardsViewFactory;
			// Starting state of the button area is hidden until SetData picks a trade state.
			CardInfoBtn_BtnHide();
			HandleCloseButton(_emptyBtn);
			// Only the description and how-to-get text nodes get the Galdeano dynamic font; other
			// text nodes keep their scene fonts.
			fontBuilder.BuildMany(new AbstractTextRendererNode[2] { _txtInformation, _txtInformationHowToGet }, DynamicFontType.Galdeano);
		}

		public void SetData(CardInfoViewData viewData)
		{
			// A previous card view is deactivated and removed with Detach mode before the new one
			// is added, so repeated calls leave one card from this method in the holder.
			if (_cardView != null)
			{
				_cardView.SetActive(active: false);
				_cardItemHolder.RemoveChild(_cardView.Node, ComponentRemoveMode.Detach);
			}
			// Card type comes from the nested view data
			// (viewData.CardViewData.CardViewData.CardType); size and version are fixed to Big and
			// New.
			_cardView = _cardsViewFactory.CreateIndicatedCardView(viewData.CardViewData.CardViewData.CardType, CardViewType.Big, CardViewVersion.New);
			_cardItemHolder.AddChild(_cardView.Node);
			_cardView.SetData(viewData.CardViewData);
			// Passes the formatted id, for example card id 42 becomes "#42".
			SetCardId(viewData.CardId);
			SetTitle(viewData.CardInfoTitle);
			SetCardDescription(viewData.Description);
			SetHowToGet(viewData.HowToGetInfo);
			SetNonTradableText(viewData.CardTradeText);
			SetShinyBadgeVisible(viewData.CardViewData.IndicationViewData.PossibleShinyIndication);
			// ShowTimer is passed on because it decides the fallback for trade states without
			// their own case.
			SetTradeViewState(viewData.TradeViewState, viewData.ShowTimer);
			// The countdown text is visible only when ShowTimer is true; SetTimer does not change
			// visibility.
			_timer_coolDowned.Hidden = !viewData.ShowTimer;
			// Exactly one of the two text blocks is shown: with HowToGetAvailable true the
			// how-to-get text shows and the description hides, and with false the reverse.
			_txtInformationHowToGet.Hidden = !viewData.HowToGetAvailable;
			_txtInformation.Hidden = viewData.HowToGetAvailable;
		}

		/// <summary>
		/// Only replaces the text; the caller supplies the already formatted countdown.
		/// </summary>
		public void SetTimer(string timerString)
		{
			_timer_coolDowned.TextLineRenderer.Text = timerString;
		}

		/// <summary>
		/// On managed disposal the view is detached from its parent before base cleanup runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ViewUtilities.DetachFromParent(this);
			}
			base.Dispose(disposing);
		}

		private void SetCardId(string cardId)
		{
			_numberTxt.TextLineRenderer.Text = cardId;
		}

		private void SetTitle(string title)
		{
			_txtTitle.TextRenderer.Text = title;
		}

		private void SetCardDescription(string description)
		{
			_txtInformation.TextBlockRenderer.Text = description;
		}

		private void SetHowToGet(string howToGet)
		{
			_txtInformationHowToGet.TextBlockRenderer.Text = howToGet;
		}

		private void SetNonTradableText(string nonTradableText)
		{
			_txtCanNotSend.TextBlockRenderer.Text = nonTradableText;
		}

		private void SetShinyBadgeVisible(bool visible)
		{
			_shinyBadge.Hidden = !visible;
		}

		/// <summary>
		/// Maps each trade state to one button-area event. Any value without its own case falls to
		/// default: with showTimer true it posts btn_askDisable, otherwise btn_hide. For example,
		/// an unlisted state with ShowTimer true shows the disabled ask button.
		/// </summary>
		private void SetTradeViewState(CardTradeViewState tradeViewState, bool showTimer)
		{
			switch (tradeViewState)
			{
			case CardTradeViewState.AskClan:
				CardInfoBtn_BtnAsk();
				break;
			case CardTradeViewState.CanNotSend:
				CardInfoBtn_BtnCanNotSend();
				break;
			case CardTradeViewState.CanNotSendShiny:
				CardInfoBtn_BtnCanNotSendShiny();
				break;
			case CardTradeViewState.CanSend:
				CardInfoBtn_BtnCanSend();
				break;
			case CardTradeViewState.CanSendShiny:
				CardInfoBtn_BtnCanSendShiny();
				break;
			case CardTradeViewState.RequestSent:
				CardInfoBtn_BtnCoolDown();
				break;
			default:
				if (showTimer)
				{
					CardInfoBtn_BtnAskDisable();
				}
				else
				{
					CardInfoBtn_BtnHide();
				}
				break;
			}
		}

		/// <summary>
		/// Event names are plain strings and must match the states defined in the scene's state
		/// machine, or the post has no matching transition.
		/// </summary>
		public void SetPopUpCardInfo_AppearCardInfo()
		{
			_setPopUpCardInfo.PostStateMachineEvent("appearCardInfo");
		}

		public void SetPopUpCardInfo_DisappearCardInfo()
		{
			_setPopUpCardInfo.PostStateMachineEvent("disappearCardInfo");
		}

		/// <summary>
		/// Same "up" event name as the send and ask buttons, posted here to the empty close button.
		/// </summary>
		public void EmptyBtn_Up()
		{
			_emptyBtn.PostStateMachineEvent("up");
		}

		public void EmptyBtn_Dis()
		{
			_emptyBtn.PostStateMachineEvent("dis");
		}

		/// <summary>
		/// Also used by the constructor to set the initial hidden state.
		/// </summary>
		public void CardInfoBtn_BtnHide()
		{
			_cardInfoBtn.PostStateMachineEvent("btn_hide");
		}

		public void CardInfoBtn_BtnCanNotSend()
		{
			_cardInfoBtn.PostStateMachineEvent("btn_canNotSend");
		}

		public void CardInfoBtn_BtnCanSend()
		{
			_cardInfoBtn.PostStateMachineEvent("btn_canSend");
		}

		public void CardInfoBtn_BtnAsk()
		{
			_cardInfoBtn.PostStateMachineEvent("btn_ask");
		}

		public void CardInfoBtn_BtnAskDisable()
		{
			_cardInfoBtn.PostStateMachineEvent("btn_askDisable");
		}

		public void CardInfoBtn_BtnCoolDown()
		{
			_cardInfoBtn.PostStateMachineEvent("btn_coolDown");
		}

		public void CardInfoBtn_BtnCanNotSendShiny()
		{
			_cardInfoBtn.PostStateMachineEvent("btn_canNotSendShiny");
		}

		public void CardInfoBtn_BtnCanSendShiny()
		{
			_cardInfoBtn.PostStateMachineEvent("btn_canSendShiny");
		}

		/// <summary>
		/// The noSoundHover and yesSoundHover events switch the hover state of the send button
		/// between silent and sounding variants.
		/// </summary>
		public void Btn_canSend_NoSoundHover()
		{
			_btn_canSend.PostStateMachineEvent("noSoundHover");
		}

		public void Btn_canSend_YesSoundHover()
		{
			_btn_canSend.PostStateMachineEvent("yesSoundHover");
		}

		public void Btn_canSend_Up()
		{
			_btn_canSend.PostStateMachineEvent("up");
		}

		public void Btn_canSend_Disable()
		{
			_btn_canSend.PostStateMachineEvent("disable");
		}

		/// <summary>
		/// Ask button counterpart of the send button events, without a disable event.
		/// </summary>
		public void Btn_ask_NoSoundHover()
		{
			_btn_ask.PostStateMachineEvent("noSoundHover");
		}

		public void Btn_ask_YesSoundHover()
		{
			_btn_ask.PostStateMachineEvent("yesSoundHover");
		}

		public void Btn_ask_Up()
		{
			_btn_ask.PostStateMachineEvent("up");
		}

		/// <summary>
		/// Shiny send button counterpart, including its own disable event.
		/// </summary>
		public void Btn_canSendShinyState_NoSoundHover()
		{
			_btn_canSendShinyState.PostStateMachineEvent("noSoundHover");
		}

		public void Btn_canSendShinyState_YesSoundHover()
		{
			_btn_canSendShinyState.PostStateMachineEvent("yesSoundHover");
		}

		public void Btn_canSendShinyState_Up()
		{
			_btn_canSendShinyState.PostStateMachineEvent("up");
		}

		public void Btn_canSendShinyState_Disable()
		{
			_btn_canSendShinyState.PostStateMachineEvent("disable");
		}

		/// <summary>
		/// Lookups are nested, so each parent node must be resolved before its children. Reordering
		/// these lines would read a still-null parent. The base call comes after all fields are
		/// set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_cardContainer = _sceneObject.FindById<ControlNode>("CardContainer");
			_setPopUpCardInfo = _cardContainer.FindById<ControlNode>("SetPopUpCardInfo");
			_cardItemHolder = _setPopUpCardInfo.FindById<ContainerNode>("CardItemHolder");
			_shinyBadge = _setPopUpCardInfo.FindById<ContainerNode>("shinyBadge");
			_txtInformation = _setPopUpCardInfo.FindById<MultilineBitmapTextNode>("txtInformation");
			_txtInformationHowToGet_loc = _setPopUpCardInfo.FindById<ContainerNode>("txtInformationHowToGet_loc");
			_txtTitle_loc = _setPopUpCardInfo.FindById<ContainerNode>("txtTitle_loc");
			_numberTxt = _setPopUpCardInfo.FindById<BitmapTextNode>("NumberTxt");
			_emptyBtn = _setPopUpCardInfo.FindById<ButtonNode>("EmptyBtn");
			_cardInfoBtn = _setPopUpCardInfo.FindById<ControlNode>("CardInfoBtn");
			_timer_coolDowned = _setPopUpCardInfo.FindById<BitmapTextNode>("timer_coolDowned");
			// How-to-get and title text are found under their _loc containers, not directly under
			// _setPopUpCardInfo.
			_txtInformationHowToGet = _txtInformationHowToGet_loc.FindById<MultilineBitmapTextNode>("txtInformationHowToGet");
			_txtTitle = _txtTitle_loc.FindById<BitmapTextNode>("txtTitle");
			_txtCanNotSend_loc = _cardInfoBtn.FindById<ContainerNode>("txtCanNotSend_loc");
			_btn_canSend = _cardInfoBtn.FindById<ButtonNode>("btn_canSend");
			_btn_ask = _cardInfoBtn.FindById<ButtonNode>("btn_ask");
			_btn_canSendShinyState = _cardInfoBtn.FindById<ButtonNode>("btn_canSendShinyState");
			_txtInformationHowToGet_loctexts = _txtInformationHowToGet_loc.FindById<ContainerNode>("texts");
			_txtTitle_loctexts = _txtTitle_loc.FindById<ContainerNode>("texts");
			_txtInformationHowToGet_get_star_ase = _txtInformationHowToGet_loctexts.FindById<MultilineBitmapTextNode>("txtInformationHowToGet_get_star_ase");
			_txtTitle_how_to_get_it = _txtTitle_loctexts.FindById<BitmapTextNode>("txtTitle_how_to_get_it");
			_texts = _txtCanNotSend_loc.FindById<ContainerNode>("texts");
			_txtCanNotSend = _txtCanNotSend_loc.FindById<MultilineBitmapTextNode>("txtCanNotSend");
			_request_sent_txt = _txtCanNotSend_loc.FindById<BitmapTextNode>("request_sent_txt");
			_txt_send_to_a_friend = _btn_canSend.FindById<BitmapTextNode>("txt_send_to_a_friend");
			_askBtnTxt = _btn_ask.FindById<BitmapTextNode>("askBtnTxt");
			_txt_send_ordinary_card = _btn_canSendShinyState.FindById<BitmapTextNode>("txt_send_ordinary_card");
			_txtCanNotSend_duplicate = _texts.FindById<MultilineBitmapTextNode>("txtCanNotSend_duplicate");
			_txtCanNotSend_trad_an = _texts.FindById<MultilineBitmapTextNode>("txtCanNotSend_trad_an");
			_txtCanNotSend_trad = _texts.FindById<MultilineBitmapTextNode>("txtCanNotSend_trad");
			_txtCanNotSend_sent = _texts.FindById<MultilineBitmapTextNode>("txtCanNotSend_sent");
			_txtCanNotSend_sent_an = _texts.FindById<MultilineBitmapTextNode>("txtCanNotSend_sent_an");
			base.InitializeComponents();
		}

		/// <summary>
		/// These properties read the rendered text of localized nodes that this class never writes,
		/// so they return whatever text the scene shows for them.
		/// </summary>
		public string TxtInformationHowToGetGetStarAseText => _txtInformationHowToGet_get_star_ase.GetVisualText();

		public string TxtTitleHowToGetItText => _txtTitle_how_to_get_it.GetVisualText();

		public string TxtCanNotSendDuplicateText => _txtCanNotSend_duplicate.GetVisualText();

		public string TxtCanNotSendTradAnText => _txtCanNotSend_trad_an.GetVisualText();

		public string TxtCanNotSendTradText => _txtCanNotSend_trad.GetVisualText();

		public string TxtCanNotSendSentText => _txtCanNotSend_sent.GetVisualText();

		public string TxtCanNotSendSentAnText => _txtCanNotSend_sent_an.GetVisualText();
	}
	/// <summary>
	/// Immutable bundle of everything SetData needs; all values are set once in the constructor.
	/// </summary>
	public class CardInfoViewData
	{
		/// <summary>
		/// Derived from the nested card data on each read, so CardViewData must be non-null when Id
		/// or CardId is read.
		/// </summary>
		public int Id => CardViewData.CardId;

		/// <summary>
		/// Prefixes the number with '#', for example Id 7 gives "#7".
		/// </summary>
		public string CardId => $"#{Id}";

		public IndicatedCardViewData CardViewData { get; }

		public bool ShowTimer { get; }

		public bool HowToGetAvailable { get; }

		public string CardInfoTitle { get; }

		public string CardTradeText { get; }

		public string HowToGetInfo { get; }

		public string Description { get; }

		public CardTradeViewState TradeViewState { get; }

		/// <summary>
		/// Stores the arguments as given, with no null checks or validation.
		/// </summary>
		public CardInfoViewData(IndicatedCardViewData cardViewData,bool showTimer, bool howToGetAvailable, string cardInfoTitle, string cardTradeText, string howToGetInfo, string description, CardTradeViewState tradeViewState)
		{
			CardViewData = cardViewData;
			ShowTimer = showTimer;
			HowToGetAvailable = howToGetAvailable;
			CardInfoTitle = cardInfoTitle;
			CardTradeText = cardTradeText;
			HowToGetInfo = howToGetInfo;
			Description = description;
			TradeViewState = tradeViewState;
		}
	}
}
