/*
 * Shows one collectible card enlarged and, when it closes, returns a Result telling the caller
 * what to do next. Builder-style With... calls supply the content: a single card or a paginator,
 * an ace mini-game view, send permissions and an ask-button adjuster. UpdateCardView stores the
 * card in _cardViewModel and _cardModel, state that most click handlers read later. It then sends
 * the card down available/absent and ace/simple branches, which post named state-machine events to
 * scene nodes. Button handlers check the stored card and then show a tooltip state, raise an
 * event, or close through DoClose with one of the Result factories.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using SF.Common.Model;
using SF.Common.Network;
using SF.Common.Utils;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.UI.Card;
using BRITEVEX.Shared.Collectibles.UI.Card.Tooltip;
using BRITEVEX.Shared.Collectibles.ViewModel;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.TextResources;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.SlotoCards.UI.Card
{
    /// <summary>
    /// Binds the popup to its scene file. The node fields below are resolved from that scene by id
    /// in InitializeComponents, and the constructor body already reads them.
    /// </summary>
    [SceneResource("Collectibles/BigCard/sceneSimpleBigCard.object", ScreenConstructor.RootNodeAndContentManager, SceneVersion.V3)]
    public class CollectiblesBigCardPopup : PopupV3<CollectiblesBigCardPopup.Result>, IAskedCardView, ICollectiblesBigCardAskPopup, IPresenterView
    {
        /// <summary>
        /// Immutable outcome handed back when the popup closes: the card that was on screen plus
        /// what the caller should do next. The constructor is private, so the static factories
        /// below are the only way to build one.
        /// </summary>
        public struct Result
        {
            /// <summary>
            /// The card shown at close time. A paginated popup may have moved to a different card
            /// than the one it opened with.
            /// </summary>
            public readonly CardViewModel CardViewModel;
            public readonly ResultType Type;

            /// <summary>
            /// Private so each Result is tagged by one of the named factories.
            /// </summary>
            private Result(CardViewModel cardViewModel, ResultType type)
            {
                CardViewModel = cardViewModel;
                Type = type;
            }

            /// <summary>
            /// Plain close with no follow-up action. Produced by CloseBigCard, which also handles
            /// the close button and the ace game's normal ending.
            /// </summary>
            public static Result Nothing(CardViewModel cardViewModel)
            {
                return new Result(cardViewModel, ResultType.Nothing);
            }

            /// <summary>
            /// Produced only by DoSend, when the card is tradable, more than one copy is owned and
            /// _isGiftingAllowed is true.
            /// </summary>
            public static Result SendCard(CardViewModel cardViewModel)
            {
                return new Result(cardViewModel, ResultType.SendCard);
            }

            /// <summary>
            /// Produced when paging lands on an ace card that still has games, and after an ace
            /// spin whose result is a respin reward.
            /// </summary>
            public static Result OpenAceMiniGame(CardViewModel cardViewModel)
            {
                return new Result(cardViewModel, ResultType.OpenAceMiniGame);
            }

            /// <summary>
            /// Produced when an ace spin's rewards include a BigJaxx item and no ace wild card.
            /// </summary>
            public static Result CloseAlbum(CardViewModel cardViewModel)
            {
                return new Result(cardViewModel, ResultType.CloseAlbum);
            }

            /// <summary>
            /// Produced when an ace spin's rewards include an ace wild card. This check runs first,
            /// so it wins over BigJaxx when both are present.
            /// </summary>
            public static Result CloseAllAfterWildCard(CardViewModel cardViewModel)
            {
                return new Result(cardViewModel, ResultType.CloseAllAfterWildCard);
            }

            public enum ResultType
            {
                Nothing,
                SendCard,
                OpenAceMiniGame,
                CloseAlbum,
                CloseAllAfterWildCard
            }
        }

        /// <summary>
        /// Image node for the owned card's art, parented to _bigIconContainer. Its Url is set in
        /// AdjustAvailableCard, and UpdateWayToGet shows it only while the card is available.
        /// </summary>
        private readonly WebImageNode _availableCardImage;
        /// <summary>
        /// Image node for the art of a card not yet collected, parented to
        /// _bigIconContainerDisabled. Its Url is set in AdjustAbsentSimpleCard.
        /// </summary>
        private readonly WebImageNode _webImageDisabledNode;
        private readonly UIFactory _uiFactory;

        /// <summary>
        /// Star events indexed by Rareness - 1, so rareness 3 selects index 2. SetStarsState sends
        /// these to _bigStars.
        /// </summary>
        private readonly string[] _starStates = { "ShowOneBigStar", "ShowTwoBigStars", "ShowThreeBigStars", "ShowFourBigStars", "ShowFiveBigStars" };
        /// <summary>
        /// Dimmed counterparts of _starStates, using the same Rareness - 1 indexing.
        /// SetStarDisabledState sends them to _backgroundForStars.
        /// </summary>
        private readonly string[] _starDisabledStates = { "ShowOneBigStarDis", "ShowTwoBigStarsDis", "ShowThreeBigStarsDis", "ShowFourBigStarsDis", "ShowFiveBigStarsDis" };
        /// <summary>
        /// Pages of the "ways to get" panel for tradable cards, cycled by _wayToGetCounter modulo
        /// 4.
        /// </summary>
        private readonly string[] _wayToGetTradableStates = { "ShowPlayMachine", "ShowPurchase", "ShowLvlUp", "ShowGift" };
        /// <summary>
        /// Three-page cycle used for untradable cards. The index is taken modulo this array's
        /// length of 3.
        /// </summary>
        private readonly string[] _wayToGetUnTradableStates = { "ShowPlayMachine", "ShowPurchase", "ShowLvlUp" };


        /// <summary>
        /// Null until WithPaginator runs, and it stays null in single-card mode.
        /// </summary>
        private PaginatorComponent<CardViewModel> _paginatorComponent;

        /// <summary>
        /// Checked by DoSend before closing with SendCard. Assigned by WithSendParams from its
        /// isSendingAllowed argument.
        /// </summary>
        private bool _isGiftingAllowed = false;
        /// <summary>
        /// Incremented on every up-touch on either card container, whether or not the panel is
        /// open. It is reset to 0 only by ResetInfo, so taps made while the panel is closed shift
        /// the page it reopens on.
        /// </summary>
        private int _wayToGetCounter = 0;
        private bool _wayToGetShown = false;
        private bool _informationShown = false;
        /// <summary>
        /// _cardModel and _cardViewModel are always assigned together in UpdateCardView. DoSend,
        /// DoShare, ShowWaysToGet and the other handlers dereference _cardModel, so a card must be
        /// set before the popup receives input.
        /// </summary>
        private CardModel _cardModel;
        private CardViewModel _cardViewModel;
        /// <summary>
        /// Holds the card's DidYouKnow text. It is copied into _informationTxt on every
        /// ToggleInformation, and ResetDescription clears it for New cards.
        /// </summary>
        private string _information;

        /// <summary>
        /// Assigned only by WithAceMiniGame. The spin and ace-result paths use it without a null
        /// check.
        /// </summary>
        private AceGameView _aceGameView;
        /// <summary>
        /// Created lazily on the first Learn More or Get The Ace click, then reused for every later
        /// toggle.
        /// </summary>
        private AceBigCardTooltip _tooltip;
        private readonly TouchHook _touchHook;
        private readonly SlotomaniaAnalytics _slotomaniaAnalytics;
        private readonly SlotoCardsUrlResolver _slotoCardsUrlResolver;

        public ControlNode _bigCard;
        public ControlNode _zoomSound;
        public ControlNode _pressSpinSound;
        public ControlNode _showAceMiniGameSound;
        public ControlNode _aceBackground;
        public ControlNode _cardContainer;
        public ControlNode _arrowBtn;
        public ButtonNode _closeBtnCard;
        public ControlNode _blueGlowAndCircle;
        public ControlNode _background;
        public ContainerNode _bottomBtnContainer;
        public SpriteNode _blueRays;
        public ContainerNode _colorFrame;
        public BitmapTextNode _nameCard;
        public ControlNode _aceBlueContainer;
        public ControlNode _jungleContainer;
        public BitmapTextNode _numberTxt;
        public WidgetNode _bigCardContainer;
        public WidgetNode _untradeableBigCardContainer;
        public ControlNode _backgroundForStars;
        public ControlNode _bigStars;
        public WidgetNode _tooltipContainer;
        public ControlNode _getTheAceContainer;
        public ControlNode _spinBtnContainer;
        public ContainerNode _shadow;
        public ControlNode _learnMoreBtnContainer;
        public ButtonNode _arrowBtnBackCard;
        public ButtonNode _arrowBtnNextCard;
        public ControlNode _rightBtn;
        public ControlNode _leftBtn;
        public ControlNode _sendNumber;
        public ContainerNode _bigIconContainer;
        public ContainerNode _bigIconContainerDisabled;
        public MultilineBitmapTextNode _informationTxt;
        public MultilineBitmapTextNode _lvlNumberTxt;
        public MultilineBitmapTextNode _rareTxt;
        public BitmapTextNode _txt_1;
        public BitmapTextNode _txt_2;
        public ButtonNode _getTheAceBtn;
        public ButtonNode _spinBtn;
        public MultilineBitmapTextNode _aceHowToTxt;
        public MultilineBitmapTextNode _aceHowToTitle;
        public ButtonNode _learnMoreBtn;
        public ButtonNode _sendBtn;
        public ButtonNode _askBtn;
        public ButtonNode _infoBtn;
        public ButtonNode _howToBtn;
        public BitmapTextNode _sendNumbers;
        public BitmapTextNode _underAskBtnText;
        public SpriteNode _messageIcon;
        public SpriteNode _emptyIcon;
        public BitmapTextNode _onBtnText;

        /// <summary>
        /// Every event starts with a no-op handler, so raising one never needs a null check.
        /// </summary>
        public event Action<CardViewModel> AskClicked = a => { };
        /// <summary>
        /// Passes the ace preview model, this popup and the current card. The handler can then
        /// report the outcome back through AceGameResult.
        /// </summary>
        public event Action<AceMiniGamePreviewModel, CollectiblesBigCardPopup, CardModel> AceSpinClicked = (a, b, c) => { };
        /// <summary>
        /// Raised from Dispose(true), after the touch hook is disposed and before base disposal.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action StartTooltipVideo = () => { };
        public event Action StopTooltipVideo = () => { };

        /// <summary>
        /// Decides how the ask button looks for a given card. It defaults to a no-op and is
        /// replaced by WithAdjustAskBtnAction. AdjustAbsentCard and UpdateAskButton call it.
        /// </summary>
        private Action<CardViewModel> _adjustAskBtnAction = a => { };

        public CollectiblesBigCardPopup(ContainerNode rootNode,
            WebImageLoader webImageLoader,
            UIFactory uiFactory,
            TouchHook.Factory touchHookFactory,
            IHierarchicContentManager contentManager,
            SlotomaniaAnalytics slotomaniaAnalytics,
            SlotoCardsUrlResolver slotoCardsUrlResolver
            ) : base(rootNode, contentManager)
        {
            // Both image nodes are built from their containers' Game, so the containers must
            // already be resolved from the scene at this point.
            _availableCardImage = new WebImageNode(_bigIconContainer.Game, webImageLoader, true);
            _webImageDisabledNode = new WebImageNode(_bigIconContainerDisabled.Game, webImageLoader, true);

            _uiFactory = uiFactory;
            _slotomaniaAnalytics = slotomaniaAnalytics;
            _slotoCardsUrlResolver = slotoCardsUrlResolver;

            _bigIconContainer.AddChild(_availableCardImage);
            _bigIconContainerDisabled.AddChild(_webImageDisabledNode);
            // The disabled icon container is explicitly unhidden. Which icon actually shows is
            // then left to the ShowBigIcon and ShowBigIconDis states.
            _bigIconContainerDisabled.Hidden = false;

            // Left-button actions: info toggles the fact text, and how-to toggles the ways-to-get
            // panel.
            _infoBtn.Clicked += ToggleInformation;
            _howToBtn.Clicked += ShowWaysToGet;

            // Close, send and ask actions. The ask button routes through DoShare, which raises
            // AskClicked.
            _closeBtnCard.Clicked += CloseBigCard;
            _sendBtn.Clicked += DoSend;
            _askBtn.Clicked += DoShare;

            // An up-touch on either card face advances the ways-to-get page. The tradable and
            // untradable containers share the same handler.
            _bigCardContainer.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(ShowNextWayToGet);
            _untradeableBigCardContainer.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(ShowNextWayToGet);

            // Tapping the tooltip area dismisses the current tooltip by returning the container to
            // its empty state.
            _tooltipContainer.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(TooltipContainer_ShowEmpty);

            Disabled = false;

            // Makes the whole popup rectangle touchable, so the popup-level handler below receives
            // taps anywhere and can clear the tooltip.
            TouchableArea = new Rectangle(0, 0, BoundingRect.Width, BoundingRect.Height);

            // Any up-touch on the popup resets the tooltip container to ShowEmpty.
            TouchEvent += (w, e) => e.FilterEvent<UpEvent>(TooltipContainer_ShowEmpty);
            _spinBtn.Clicked += AceSpinBtnOnClicked;

            // Learn More and Get The Ace both open or close the same video tooltip.
            _learnMoreBtn.Clicked += SwithVideoTooltip;
            _getTheAceBtn.Clicked += SwithVideoTooltip;

            // The hook is created once per popup and disposed in Dispose. Its Canceled event
            // toggles the tooltip back.
            _touchHook = touchHookFactory("CollectiblesBigCardPopup");
            _touchHook.Canceled += OmTouchHookCanceled;
        }

        /// <summary>
        /// Toggles the tooltip when the hook is cancelled. _tooltip is assigned only in
        /// SwithVideoTooltip, which is also the only place that calls _touchHook.Add.
        /// </summary>
        private void OmTouchHookCanceled()
        {
            _tooltip.SwithTooltip();
        }

        /// <summary>
        /// On the first call this creates the tooltip hidden, registers it as an object the hook
        /// ignores, and forwards its video start/stop events. Every call then re-adds the hook and
        /// toggles the tooltip.
        /// </summary>
        private void SwithVideoTooltip()
        {
            if (_tooltip == null)
            {
                _tooltip = _uiFactory.CreateAndInitialize<AceBigCardTooltip>();
                AddChild(_tooltip);
                _tooltip.Hidden = true;
                _touchHook.AddIgnoredObjects(_tooltip);
                _tooltip.WithTouchHook(_touchHook);                
                _tooltip.StartTooltipVideo += () => StartTooltipVideo();
                _tooltip.StopTooltipVideo += () => StopTooltipVideo();
            }
            _touchHook.Add();
            _tooltip.SwithTooltip();
        }

        /// <summary>
        /// Layout for an ace card whose games are used up. It restores the bottom Info and Send
        /// buttons, shows Get The Ace, hides Spin, and shows the big card icon.
        /// </summary>
        private void AceCardPlayedState()
        {
            _bottomBtnContainer.Visible = true;
            GetTheAceContainer_ShowGetTheAce();
            SpinBtnContainer_HideSpinBtn();
            RightBtn_ShowSend();
            LeftBtn_ShowInfo();
            _bigCardContainer.Visible = true;
            BigCardContainer_ShowBigIcon();
        }

        public override void OnShow()
        {
            ZoomSound_Play();
        }

        /// <summary>
        /// Unsubscribes from any previous paginator component first, so a replaced paginator can no
        /// longer switch cards here. It then renders the paginator's current card and plays the
        /// normal fade-in.
        /// </summary>
        public CollectiblesBigCardPopup WithPaginator(IPaginator<CardViewModel> newPaginator)
        {
            if (_paginatorComponent != null)
            {
                _paginatorComponent.SwitchClicked -= SwitchCardHandler;
            }
            _paginatorComponent =
                new PaginatorComponent<CardViewModel>(newPaginator, _arrowBtnBackCard, _arrowBtnNextCard,
                    ArrowBtn_ShowBackButton, ArrowBtn_ShowNextButton, ArrowBtn_ShowAllButton);
            _paginatorComponent.SwitchClicked += SwitchCardHandler;
            UpdateCardView(_paginatorComponent.CurrentViewModel);
            BigCard_BigCardFadeIn();
            return this;
        }

        /// <summary>
        /// An ace card that still has games is not shown here. The popup closes with
        /// OpenAceMiniGame, leaving the caller to open the mini-game for it.
        /// </summary>
        private void SwitchCardHandler(CardViewModel cardViewModel)
        {
            if (cardViewModel.Model.IsAvailableAceWithGames)
            {
                DoClose(Result.OpenAceMiniGame(cardViewModel));
            }
            else
            {
                UpdateCardView(cardViewModel);
            }
        }

        /// <summary>
        /// Hides the arrow group, since there is nothing to page through.
        /// </summary>
        public CollectiblesBigCardPopup WithSingleCard(CardViewModel cardViewModel)
        {
            _arrowBtn.Hidden = true;
            UpdateCardView(cardViewModel);
            return this;
        }

        /// <summary>
        /// Adds the ace game view as a child and subscribes to its fade-out and close events. It
        /// hides the close button and card number; a hidden close button also makes OnBackButton
        /// ignore the back key.
        /// </summary>
        public CollectiblesBigCardPopup WithAceMiniGame(AceGameView aceGameView)
        {
            _aceGameView = aceGameView;
            _aceGameView.CardFadeOut += OnAceCardFadeOut;
            _aceGameView.CloseButtonClicked += OnCloseAceClicked;
            AddChild(_aceGameView);
            BigCard_AceBigCardFadeIn();
            _closeBtnCard.Hidden = true;
            _numberTxt.Hidden = true;
            return this;
        }

        /// <summary>
        /// Fades out the card and the blue glow when the ace game view signals its card fade-out.
        /// </summary>
        private void OnAceCardFadeOut()
        {
            CardContainer_CardFadeOut();
            BlueGlowAndCircle_FadeOut();
        }

        /// <summary>
        /// Unsubscribes itself first, so a second tap cannot start another spin. The handler is
        /// attached only in the constructor, so one popup instance allows one spin. It then swaps
        /// the sounds, shows the disabled spin button, tells the game view the spin began and
        /// raises AceSpinClicked.
        /// </summary>
        private void AceSpinBtnOnClicked()
        {
            _spinBtn.Clicked -= AceSpinBtnOnClicked;
            _aceGameView.PeelingTheCardSound_Off();
            ShowAceMiniGameSound_Off();
            PressSpinSound_Play();
            SpinBtn_Dis();
            _aceGameView.SpinStarted();
            AceSpinClicked(_aceGameView.AceGamePreviewModel, this, _cardModel);
        }

        /// <summary>
        /// isGiftingAllowed sets the send button's disabled flag, and isSendingAllowed is stored in
        /// _isGiftingAllowed for DoSend's check.
        /// </summary>
        public CollectiblesBigCardPopup WithSendParams(bool isGiftingAllowed, bool isSendingAllowed)
        {
            _sendBtn.Disabled = !isGiftingAllowed;
            _isGiftingAllowed = isSendingAllowed;

            return this;
        }

        /// <summary>
        /// Untradable cards get the rare-card tooltip with a type-specific message. With Count 3,
        /// two copies are spare, so the popup either closes with SendCard or, if not allowed, shows
        /// the daily-limit tooltip. With Count 1 or less, the same tooltip shows the no-send lines
        /// instead.
        /// </summary>
        private void DoSend()
        {
            if (_cardModel.IsTradable == false)
            {
                TooltipContainer_ShowRareCard();
                _rareTxt.TextBlockRenderer.Text = GetCanNotSendText();
                return;
            }

            if (_cardModel.Count > 1)
            {
                if (_isGiftingAllowed)
                {
                    DoClose(Result.SendCard(_cardViewModel));
                }
                else
                {
                    TooltipContainer_ShowDailyLimit();
                }
            }
            else
            {
                _txt_1.TextLineRenderer.Text = AppResources.SlotoCards_BigCard_Line1_NoSendMessage;
                _txt_2.TextLineRenderer.Text = AppResources.SlotoCards_BigCard_Line2_NoSendMessage;
                TooltipContainer_ShowDailyLimit();
            }
        }

        /// <summary>
        /// Ace and both golden types have their own message. Every other card type falls through to
        /// the archived-card text.
        /// </summary>
        private string GetCanNotSendText()
        {
            switch (_cardModel.CardType)
            {
                case SlotoCardType.Ace:
                    return AppResources.CollectiblesAceCardCannotBeSent;
                case SlotoCardType.Golden1:
                case SlotoCardType.Golden2:
                    return AppResources.CollectiblesGoldenCardCannotBeSent;
            }
            return AppResources.CollectiblesArchivedCardCannotBeSent;
        }

        /// <summary>
        /// Forwards the spin outcome to the ace game view. It expects WithAceMiniGame to have run.
        /// </summary>
        public void AceGameResult(AceMiniGamePlayModel aceGamePlayModel)
        {
            _aceGameView.SpinResult(aceGamePlayModel);
        }

        /// <summary>
        /// Mirrors DoSend's tradability gate. Tradable cards raise AskClicked with the current view
        /// model, leaving the request itself to subscribers.
        /// </summary>
        private void DoShare()
        {
            if (_cardModel.IsTradable == false)
            {
                TooltipContainer_ShowRareCard();
                _rareTxt.TextBlockRenderer.Text = GetCanNotAskText();
                return;
            }

            AskClicked(_cardViewModel);
        }

        /// <summary>
        /// Same type mapping as GetCanNotSendText, but returns the cannot-be-asked messages.
        /// </summary>
        private string GetCanNotAskText()
        {
            switch (_cardModel.CardType)
            {
                case SlotoCardType.Ace:
                    return AppResources.CollectiblesAceCardCannotBeAsked;
                case SlotoCardType.Golden1:
                case SlotoCardType.Golden2:
                    return AppResources.CollectiblesGoldenCardCannotBeAsked;
            }
            return AppResources.CollectiblesArchivedCardCannotBeAsked;
        }

        /// <summary>
        /// Ace cards ignore the how-to toggle. Other cards flip the panel and redraw it.
        /// </summary>
        private void ShowWaysToGet()
        {
            if (_cardModel.IsAceCard == false)
            {
                _wayToGetShown = !_wayToGetShown;
                UpdateWayToGet();
            }
        }

        private void ShowNextWayToGet()
        {
            _wayToGetCounter++;
            UpdateWayToGet();
        }

        /// <summary>
        /// Called for every non-New card shown, so each card starts on page 0 with both the
        /// ways-to-get panel and the info text closed.
        /// </summary>
        private void ResetInfo()
        {
            _wayToGetCounter = 0;
            _wayToGetShown = false;
            _informationShown = false;
            UpdateWayToGet();
        }

        /// <summary>
        /// Resets both containers first. It then shows the current ways-to-get page, or the normal
        /// or dimmed icon depending on availability. The card number is hidden while the panel is
        /// open, and the art only while the card is available.
        /// </summary>
        private void UpdateWayToGet()
        {
            _numberTxt.Visible = !_wayToGetShown;
            _bigCardContainer.Visible = true;
            _untradeableBigCardContainer.Visible = false;
            if (_wayToGetShown)
            {
                SwitchWayToGetState();
            }
            else if (_cardModel.IsAvailable)
            {
                BigCardContainer_ShowBigIcon();
            }
            else
            {
                BigCardContainer_ShowBigIconDis();
            }
            _availableCardImage.Visible = _cardModel.IsAvailable;
        }

        /// <summary>
        /// Only the container that matches the card's tradability stays visible. With counter 5, a
        /// tradable card shows page 5 % 4 = 1, "ShowPurchase". An untradable card uses 5 % 3 = 2.
        /// </summary>
        private void SwitchWayToGetState()
        {
            _bigCardContainer.Visible = _cardModel.IsTradable;
            _untradeableBigCardContainer.Visible = !_cardModel.IsTradable;

            if (_cardModel.IsTradable)
            {
                var index = _wayToGetCounter % _wayToGetTradableStates.Length;
                _bigCardContainer.PostStateMachineEvent(_wayToGetTradableStates[index]);
            }
            else
            {
                var index = _wayToGetCounter % _wayToGetUnTradableStates.Length;
                _untradeableBigCardContainer.PostStateMachineEvent(_wayToGetTradableStates[index]);
            }
        }

        /// <summary>
        /// Branches on the old flag: true returns to the icon, false opens the info text and logs
        /// an analytics event with the card id. The number's visibility is set from the old value
        /// before the flip, so the number is hidden exactly while the info is open.
        /// </summary>
        private void ToggleInformation()
        {
            if (_informationShown)
            {
                if (_cardModel.IsAvailable)
                {
                    BigCardContainer_ShowBigIcon();
                }
                else
                {
                    BigCardContainer_ShowBigIconDis();
                }
            }
            else
            {
                BigCardContainer_ShowInformation();
                _slotomaniaAnalytics.LogEvent(ES.CollectiblesBigCardInfoButtonClickedEvent(_cardModel.Id.ToString()));
            }
            _informationTxt.TextBlockRenderer.Text = _information;
            _numberTxt.Visible = _informationShown;
            _informationShown = !_informationShown;
        }

        /// <summary>
        /// Shows the lit stars and frame colour and loads the owned-card art, hiding the ace how-to
        /// texts and Learn More. Ace cards then branch to AdjustAvailableAceCard. Others get the
        /// icon, Info/Send buttons, and all ace-only parts hidden.
        /// </summary>
        private void AdjustAvailableCard(CardModel cardModel)
        {
            BackgroundForStars_ShowHideBigStarDis();
            SetStarsState(cardModel);
            SetFrameState(cardModel);

            _availableCardImage.Url = _slotoCardsUrlResolver.GetBigAvailableImageUrl(cardModel.ImageUrl);

            _aceHowToTitle.Hidden = true;
            _aceHowToTxt.Hidden = true;
            _learnMoreBtn.Hidden = true;
            if (cardModel.IsAceCard)
            {
                AdjustAvailableAceCard(cardModel);
            }
            else
            {
                _bigCardContainer.Visible = true;
                BigCardContainer_ShowBigIcon();
                LeftBtn_ShowInfo();
                RightBtn_ShowSend();

                HideAceElement();
            }
        }

        /// <summary>
        /// Hides the card face and bottom buttons and shows the ace backdrop. If the ace has no
        /// games left, AceCardPlayedState brings the buttons and icon back; otherwise they stay
        /// hidden for the mini-game.
        /// </summary>
        private void AdjustAvailableAceCard(CardModel cardModel)
        {
            _bigCardContainer.Visible = false;
            AceBlueContainer_Show();
            _bottomBtnContainer.Visible = false;
            GetTheAceContainer_HideGetTheAceBtn();
            if (cardModel.IsAvailableAceWithGames == false)
            {
                AceCardPlayedState();
            }
        }

        /// <summary>
        /// Shared by the available and absent simple-card paths. It hides every ace-specific
        /// control and re-shows the bottom buttons.
        /// </summary>
        private void HideAceElement()
        {
            GetTheAceContainer_HideGetTheAceBtn();
            SpinBtnContainer_HideSpinBtn();
            AceBlueContainer_Hide();
            _bottomBtnContainer.Visible = true;
        }

        /// <summary>
        /// Only rareness 1 to 5 sends an event; for example, 5 maps to index 4. Zero, negative or
        /// larger values send nothing, leaving the stars in their previous state.
        /// </summary>
        private void SetStarsState(CardModel cardDto)
        {
            if (cardDto.Rareness >= 1 &&
                cardDto.Rareness - 1 < _starStates.Length)
            {
                _bigStars.StateMachine.SendEvent(
                    new ParamEvent<String>(_starStates[cardDto.Rareness - 1]));
            }
        }

        private void SetFrameState(CardModel cardModel)
        {
            _colorFrame.TransformModel.Color = cardModel.FrameColor;
        }

        //use for cards out of collection
        private void AdjustAbsentCard(CardViewModel cardViewModel)
        {
            // Hides the lit stars and uses the shared disabled frame colour, so collected and
            // missing cards look different.
            BigStars_ShowHideBigStar();
            _colorFrame.TransformModel.Color = CardModel.DisabledFrameColor;

            LeftBtn_ShowHowTo();
            // The caller-supplied action decides the ask button's state for this missing card.
            _adjustAskBtnAction(cardViewModel);
            SetStarDisabledState(cardViewModel.Model);

            // For a missing ace, the how-to button and under-ask text are hidden and the ace
            // how-to title, text and Learn More appear. A simple card gets the opposite.
            var isAceCard = cardViewModel.Model.IsAceCard;
            _howToBtn.Hidden = isAceCard;
            _underAskBtnText.Hidden = isAceCard;
            _aceHowToTitle.Hidden = !isAceCard;
            _aceHowToTxt.Hidden = !isAceCard;
            _learnMoreBtn.Hidden = !isAceCard;

            if (isAceCard)
            {
                AdjustAbsentAceCard();
            }
            else
            {
                AdjustAbsentSimpleCard(cardViewModel);
            }
        }

        /// <summary>
        /// Shows the dimmed icon with the absent-art URL and hides the ace controls.
        /// </summary>
        private void AdjustAbsentSimpleCard(CardViewModel cardViewModel)
        {
            _bigCardContainer.Visible = true;
            BigCardContainer_ShowBigIconDis();
            _webImageDisabledNode.Url = _slotoCardsUrlResolver.GetBigAbsentImageUrl(cardViewModel.Model.ImageUrl);

            HideAceElement();
        }

        /// <summary>
        /// Reads _cardModel rather than a parameter, so it relies on UpdateCardView having already
        /// stored this card. Rareness fills the title's format slot. Regex.Unescape turns escape
        /// sequences such as \n in the how-to text into real characters.
        /// </summary>
        private void AdjustAbsentAceCard()
        {
            _bigCardContainer.Visible = false;
            AceBlueContainer_Show();
            _bottomBtnContainer.Visible = true;
            GetTheAceContainer_HideGetTheAceBtn();
            SpinBtnContainer_HideSpinBtn();
            _aceHowToTitle.TextBlockRenderer.Text = String.Format(AppResources.CollectiblesAceHowToTittle, _cardModel.Rareness);
            _aceHowToTxt.TextBlockRenderer.Text = Regex.Unescape(_cardModel.AceHowToGet);
        }

        /// <summary>
        /// Replaces the ask-button adjuster. It takes effect at the next absent card or
        /// UpdateAskButton call.
        /// </summary>
        public void WithAdjustAskBtnAction(Action<CardViewModel> action)
        {
            _adjustAskBtnAction = action;
        }

        /// <summary>
        /// The message icon and the empty icon are toggled as a pair, so exactly one of them shows.
        /// </summary>
        public void ShowMessageIconOnAskButton()
        {
            _messageIcon.Hidden = false;
            _emptyIcon.Hidden = true;
        }

        public void HideMessageIconOnAskButton()
        {
            _messageIcon.Hidden = true;
            _emptyIcon.Hidden = false;
        }

        public void SetOnAskBtnText(string text)
        {
            _onBtnText.TextRenderer.Text = text;
        }


        /// <summary>
        /// Passes straight through to the ask button's hidden flag.
        /// </summary>
        public bool IsAskButtonHidden
        {
            get { return _askBtn.Hidden; }
            set { _askBtn.Hidden = value; }
        }

        /// <summary>
        /// Passes straight through to the ask button's disabled flag.
        /// </summary>
        public bool IsAskButtonDisabled
        {
            get { return _askBtn.Disabled; }
            set { _askBtn.Disabled = value; }
        }

        public void ShowAskBtnDisabledState()
        {
            AskBtn_Disabled();
        }

        public void ShowAskBtnUpState()
        {
            AskBtn_Up();
        }


        public void SetUnderAskBtnText(string text)
        {
            _underAskBtnText.TextRenderer.Text = text;
        }

        public void RightButtonShowAsk()
        {
            RightBtn_ShowAsk();
        }

        /// <summary>
        /// Applies the same 1 to 5 bounds as SetStarsState. Out-of-range rareness leaves the dimmed
        /// stars unchanged.
        /// </summary>
        private void SetStarDisabledState(CardModel cardDto)
        {
            if (cardDto.Rareness >= 1 &&
                cardDto.Rareness - 1 < _starDisabledStates.Length)
            {
                _backgroundForStars.StateMachine.SendEvent(
                    new ParamEvent<String>(_starDisabledStates[cardDto.Rareness - 1]));
            }
        }

        /// <summary>
        /// Stores the card first, because every step below reads _cardModel. A New card only has
        /// its texts cleared and returns early. Its stars, buttons and backgrounds keep whatever
        /// the previous card set.
        /// </summary>
        private void UpdateCardView(CardViewModel cardViewModel)
        {
            _cardViewModel = cardViewModel;
            _cardModel = _cardViewModel.Model;

            if (_cardModel.CardType == SlotoCardType.New)
            {
                ResetDescription();
                return;
            }

            // Must precede UpdateAvailability, which may replace the icon state that
            // UpdateWayToGet chose.
            ResetInfo();

            TooltipContainer_ShowEmpty();

            UpdateDescription();
            UpdateSendCount();
            UpdateAvailability();
            UpdateBackgroundColor();
            UpdateInnerBackground();
        }

        /// <summary>
        /// Id 42 is displayed as "#42".
        /// </summary>
        private void UpdateDescription()
        {
            _information = _cardModel.DidYouKnow;
            _numberTxt.TextLineRenderer.Text = $"#{_cardModel.Id}";
            _nameCard.TextLineRenderer.Text = _cardModel.Name;
        }

        private void ResetDescription()
        {
            _information = string.Empty;
            _numberTxt.TextLineRenderer.Text = string.Empty;
            _nameCard.TextLineRenderer.Text = string.Empty;
        }

        /// <summary>
        /// Count includes the copy the player keeps, so the badge shows Count - 1; Count 3 gives
        /// "+2". At one copy or fewer, the badge is hidden.
        /// </summary>
        private void UpdateSendCount()
        {
            if (_cardModel.Count > 1)
            {
                _sendNumbers.TextLineRenderer.Text = String.Format("+{0}", _cardModel.Count - 1);
                SendNumber_ShowSendNumber();
            }
            else
            {
                SendNumber_HideSendNumber();
            }
        }

        /// <summary>
        /// Ace is checked before gold, so a card flagged as both gets the ace background.
        /// </summary>
        private void UpdateBackgroundColor()
        {
            if (_cardModel.IsAceCard)
            {
                Background_ShowAceBackground();
            }
            else if (_cardModel.IsGoldCard)
            {
                Background_ShowUntradableBackground();
            }
            else
            {
                Background_ShowBackground();
            }
        }

        /// <summary>
        /// Blue rays appear only behind non-ace cards.
        /// </summary>
        private void UpdateInnerBackground()
        {
            _blueRays.Hidden = _cardModel.IsAceCard;
        }

        private void UpdateAvailability()
        {
            if (_cardModel.IsAvailable)
            {
                AdjustAvailableCard(_cardModel);
            }
            else
            {
                AdjustAbsentCard(_cardViewModel);
            }
        }

        /// <summary>
        /// Async void because it is an event handler. Reward checks run in priority order: wild
        /// card, then BigJaxx, and both close at once. Otherwise the card fade-out and the game's
        /// finish animation run together and are both awaited. Then the popup either reopens the
        /// mini-game for a respin or closes plainly.
        /// </summary>
        private async void OnCloseAceClicked(AceMiniGamePlayModel aceGamePlayModel)
        {
            if (aceGamePlayModel.Rewards.Any(r => r.Info.SkuId == SkuId.AceWildCard))
            {
                DoClose(Result.CloseAllAfterWildCard(_cardViewModel));
                return;
            }

            if (aceGamePlayModel.Rewards.Any(r => r.Info.SkuId == SkuId.BigJaxx))
            {
                DoClose(Result.CloseAlbum(_cardViewModel));
                return;
            }

            var closeCardTask = _bigCard.PostStateMachineEventAsync("AceBigCardFadeOut");
            var finishAnimTask = _aceGameView.ShowFinishAnimation();
            await Task.WhenAll(closeCardTask, finishAnimTask);
            if (aceGamePlayModel.IsRespinReward)
            {
                DoClose(Result.OpenAceMiniGame(_cardViewModel));
            }
            else
            {
                CloseBigCard();
            }
        }

        public void CloseBigCard()
        {
            DoClose(Result.Nothing(_cardViewModel));
        }

        /// <summary>
        /// While the close button is hidden, as during the ace mini-game, the back key does
        /// nothing.
        /// </summary>
        protected override void OnBackButton()
        {
            if (!_closeBtnCard.Hidden)
            {
                base.OnBackButton();
            }
        }

        /// <summary>
        /// Detaches from the ace view and paginator so they no longer call into this popup. It
        /// disposes the ace view it was given and the touch hook, then notifies Disposing
        /// subscribers before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_aceGameView != null)
                {
                    _aceGameView.CardFadeOut -= OnAceCardFadeOut; 
                    _aceGameView.CloseButtonClicked -= OnCloseAceClicked; 
                    _aceGameView.Dispose();
                }
                if (_paginatorComponent != null)
                {
                    _paginatorComponent.SwitchClicked -= SwitchCardHandler;
                }
                _touchHook.DisposeIfNotNull();
                Disposing();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Re-runs the caller's ask-button adjuster for the current card, for example after the ask
        /// state changes outside the popup.
        /// </summary>
        public void UpdateAskButton()
        {
            _adjustAskBtnAction(_cardViewModel);
        }

        /// <summary>
        /// Each of these public methods posts one named event to one scene node's state machine.
        /// The strings must match the state names defined in the scene file.
        /// </summary>
        public void BigCard_HideBigCard()
        {
            _bigCard.PostStateMachineEvent("HideBigCard");
        }

        public void BigCard_AceBigCardFadeIn()
        {
            _bigCard.PostStateMachineEvent("AceBigCardFadeIn");
        }

        public void BigCard_BigCardFadeIn()
        {
            _bigCard.PostStateMachineEvent("BigCardFadeIn");
        }

        public void BigCard_AceBigCardFadeOut()
        {
            _bigCard.PostStateMachineEvent("AceBigCardFadeOut");
        }

        public void AceBackground_Default()
        {
            _aceBackground.PostStateMachineEvent("Default");
        }

        public void AceBackground_FadeOut()
        {
            _aceBackground.PostStateMachineEvent("FadeOut");
        }

        public void BlueGlowAndCircle_Default()
        {
            _blueGlowAndCircle.PostStateMachineEvent("Default");
        }

        public void BlueGlowAndCircle_FadeOut()
        {
            _blueGlowAndCircle.PostStateMachineEvent("FadeOut");
        }

        public void CardContainer_Default()
        {
            _cardContainer.PostStateMachineEvent("Default");
        }

        public void CardContainer_CardFadeOut()
        {
            _cardContainer.PostStateMachineEvent("CardFadeOut");
        }

        public void Background_ShowBackground()
        {
            _background.PostStateMachineEvent("ShowBackground");
        }

        public void Background_ShowUntradableBackground()
        {
            _background.PostStateMachineEvent("ShowUntradableBackground");
        }

        public void Background_ShowAceBackground()
        {
            _background.PostStateMachineEvent("ShowAceBackground");
        }

        public void RightBtn_ShowSend()
        {
            _rightBtn.PostStateMachineEvent("ShowSend");
        }

        public void RightBtn_ShowAsk()
        {
            _rightBtn.PostStateMachineEvent("ShowAsk");
        }

        public void SendBtn_NoSoundHover()
        {
            _sendBtn.PostStateMachineEvent("noSoundHover");
        }

        public void SendBtn_YesSoundHover()
        {
            _sendBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void SendBtn_Up()
        {
            _sendBtn.PostStateMachineEvent("up");
        }

        public void AskBtn_NoSoundHover()
        {
            _askBtn.PostStateMachineEvent("noSoundHover");
        }

        public void AskBtn_YesSoundHover()
        {
            _askBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void AskBtn_Up()
        {
            _askBtn.PostStateMachineEvent("up");
        }

        public void AskBtn_Disabled()
        {
            _askBtn.PostStateMachineEvent("disabled");
        }

        public void LeftBtn_ShowInfo()
        {
            _leftBtn.PostStateMachineEvent("ShowInfo");
        }

        public void LeftBtn_ShowHowTo()
        {
            _leftBtn.PostStateMachineEvent("ShowHowTo");
        }

        public void InfoBtn_NoSoundHover()
        {
            _infoBtn.PostStateMachineEvent("noSoundHover");
        }

        public void InfoBtn_YesSoundHover()
        {
            _infoBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void InfoBtn_Up()
        {
            _infoBtn.PostStateMachineEvent("up");
        }

        public void HowToBtn_NoSoundHover()
        {
            _howToBtn.PostStateMachineEvent("noSoundHover");
        }

        public void HowToBtn_YesSoundHover()
        {
            _howToBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void HowToBtn_Up()
        {
            _howToBtn.PostStateMachineEvent("up");
        }

        public void SendNumber_HideSendNumber()
        {
            _sendNumber.PostStateMachineEvent("HideSendNumber");
        }

        public void SendNumber_ShowSendNumber()
        {
            _sendNumber.PostStateMachineEvent("ShowSendNumber");
        }

        public void AceBlueContainer_Hide()
        {
            _aceBlueContainer.PostStateMachineEvent("Hide");
        }

        public void AceBlueContainer_Show()
        {
            _aceBlueContainer.PostStateMachineEvent("Show");
        }

        public void JungleContainer_Hide()
        {
            _jungleContainer.PostStateMachineEvent("Hide");
        }

        public void JungleContainer_Show()
        {
            _jungleContainer.PostStateMachineEvent("Show");
        }

        public void BigCardContainer_ShowBigIcon()
        {
            _bigCardContainer.PostStateMachineEvent("ShowBigIcon");
        }

        public void BigCardContainer_ShowBigIconDis()
        {
            _bigCardContainer.PostStateMachineEvent("ShowBigIconDis");
        }

        public void BigCardContainer_ShowInformation()
        {
            _bigCardContainer.PostStateMachineEvent("ShowInformation");
        }

        public void BigCardContainer_ShowPlayMachine()
        {
            _bigCardContainer.PostStateMachineEvent("ShowPlayMachine");
        }

        public void BigCardContainer_ShowPurchase()
        {
            _bigCardContainer.PostStateMachineEvent("ShowPurchase");
        }

        public void BigCardContainer_ShowLvlUp()
        {
            _bigCardContainer.PostStateMachineEvent("ShowLvlUp");
        }

        public void BigCardContainer_ShowGift()
        {
            _bigCardContainer.PostStateMachineEvent("ShowGift");
        }

        public void BigCardContainer_ShowPlayMachineNoGifts()
        {
            _bigCardContainer.PostStateMachineEvent("ShowPlayMachineNoGifts");
        }

        public void BigCardContainer_ShowPurchaseNoGifts()
        {
            _bigCardContainer.PostStateMachineEvent("ShowPurchaseNoGifts");
        }

        public void BigCardContainer_ShowLvlUpNoGifts()
        {
            _bigCardContainer.PostStateMachineEvent("ShowLvlUpNoGifts");
        }

        public void UntradeableBigCardContainer_Hide()
        {
            _untradeableBigCardContainer.PostStateMachineEvent("Hide");
        }

        public void UntradeableBigCardContainer_ShowPlayMachine()
        {
            _untradeableBigCardContainer.PostStateMachineEvent("ShowPlayMachine");
        }

        public void UntradeableBigCardContainer_ShowPurchase()
        {
            _untradeableBigCardContainer.PostStateMachineEvent("ShowPurchase");
        }

        public void UntradeableBigCardContainer_ShowLvlUp()
        {
            _untradeableBigCardContainer.PostStateMachineEvent("ShowLvlUp");
        }

        public void BackgroundForStars_ShowHideBigStarDis()
        {
            _backgroundForStars.PostStateMachineEvent("ShowHideBigStarDis");
        }

        public void BackgroundForStars_ShowOneBigStarDis()
        {
            _backgroundForStars.PostStateMachineEvent("ShowOneBigStarDis");
        }

        public void BackgroundForStars_ShowTwoBigStarsDis()
        {
            _backgroundForStars.PostStateMachineEvent("ShowTwoBigStarsDis");
        }

        public void BackgroundForStars_ShowThreeBigStarsDis()
        {
            _backgroundForStars.PostStateMachineEvent("ShowThreeBigStarsDis");
        }

        public void BackgroundForStars_ShowFourBigStarsDis()
        {
            _backgroundForStars.PostStateMachineEvent("ShowFourBigStarsDis");
        }

        public void BackgroundForStars_ShowFiveBigStarsDis()
        {
            _backgroundForStars.PostStateMachineEvent("ShowFiveBigStarsDis");
        }

        public void BigStars_ShowHideBigStar()
        {
            _bigStars.PostStateMachineEvent("ShowHideBigStar");
        }

        public void BigStars_ShowOneBigStar()
        {
            _bigStars.PostStateMachineEvent("ShowOneBigStar");
        }

        public void BigStars_ShowTwoBigStars()
        {
            _bigStars.PostStateMachineEvent("ShowTwoBigStars");
        }

        public void BigStars_ShowThreeBigStars()
        {
            _bigStars.PostStateMachineEvent("ShowThreeBigStars");
        }

        public void BigStars_ShowFourBigStars()
        {
            _bigStars.PostStateMachineEvent("ShowFourBigStars");
        }

        public void BigStars_ShowFiveBigStars()
        {
            _bigStars.PostStateMachineEvent("ShowFiveBigStars");
        }

        /// <summary>
        /// ShowEmpty is the tooltip container's resting state. UpdateCardView and every tap on the
        /// popup or tooltip return it here.
        /// </summary>
        public void TooltipContainer_ShowEmpty()
        {
            _tooltipContainer.PostStateMachineEvent("ShowEmpty");
        }

        public void TooltipContainer_ShowUnLockAtLvl()
        {
            _tooltipContainer.PostStateMachineEvent("ShowUnLockAtLvl");
        }

        public void TooltipContainer_ShowRareCard()
        {
            _tooltipContainer.PostStateMachineEvent("ShowRareCard");
        }

        public void TooltipContainer_ShowDailyLimit()
        {
            _tooltipContainer.PostStateMachineEvent("ShowDailyLimit");
        }

        public void TooltipContainer_ShowAskedCard()
        {
            _tooltipContainer.PostStateMachineEvent("ShowAskedCard");
        }

        public void GetTheAceContainer_HideGetTheAceBtn()
        {
            _getTheAceContainer.PostStateMachineEvent("HideGetTheAceBtn");
        }

        public void GetTheAceContainer_ShowGetTheAce()
        {
            _getTheAceContainer.PostStateMachineEvent("ShowGetTheAce");
        }

        public void GetTheAceBtn_NoSoundHover()
        {
            _getTheAceBtn.PostStateMachineEvent("noSoundHover");
        }

        public void GetTheAceBtn_YesSoundHover()
        {
            _getTheAceBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void GetTheAceBtn_Up()
        {
            _getTheAceBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The spin button container is hidden for played and absent aces and for simple cards.
        /// </summary>
        public void SpinBtnContainer_HideSpinBtn()
        {
            _spinBtnContainer.PostStateMachineEvent("HideSpinBtn");
        }

        public void SpinBtnContainer_ShowSpinBtn()
        {
            _spinBtnContainer.PostStateMachineEvent("ShowSpinBtn");
        }

        public void SpinBtn_NoSoundHover()
        {
            _spinBtn.PostStateMachineEvent("noSoundHover");
        }

        public void SpinBtn_YesSoundHover()
        {
            _spinBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void SpinBtn_Up()
        {
            _spinBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Posted by AceSpinBtnOnClicked as the spin starts, after the click handler has been
        /// detached.
        /// </summary>
        public void SpinBtn_Dis()
        {
            _spinBtn.PostStateMachineEvent("dis");
        }

        public void LearnMoreBtnContainer_HideLearnMoreBtn()
        {
            _learnMoreBtnContainer.PostStateMachineEvent("HideLearnMoreBtn");
        }

        public void LearnMoreBtnContainer_ShowLearnMoreBtn()
        {
            _learnMoreBtnContainer.PostStateMachineEvent("ShowLearnMoreBtn");
        }

        public void LearnMoreBtn_NoSoundHover()
        {
            _learnMoreBtn.PostStateMachineEvent("noSoundHover");
        }

        public void LearnMoreBtn_YesSoundHover()
        {
            _learnMoreBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void LearnMoreBtn_Up()
        {
            _learnMoreBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// These three arrow states are handed to the PaginatorComponent, which picks one according
        /// to the paginator's position.
        /// </summary>
        public void ArrowBtn_ShowAllButton()
        {
            _arrowBtn.PostStateMachineEvent("ShowAllButton");
        }

        public void ArrowBtn_ShowBackButton()
        {
            _arrowBtn.PostStateMachineEvent("ShowBackButton");
        }

        public void ArrowBtn_ShowNextButton()
        {
            _arrowBtn.PostStateMachineEvent("ShowNextButton");
        }

        public void ArrowBtnBackCard_NoSoundHover()
        {
            _arrowBtnBackCard.PostStateMachineEvent("noSoundHover");
        }

        public void ArrowBtnBackCard_YesSoundHover()
        {
            _arrowBtnBackCard.PostStateMachineEvent("yesSoundHover");
        }

        public void ArrowBtnBackCard_Up()
        {
            _arrowBtnBackCard.PostStateMachineEvent("up");
        }

        public void ArrowBtnNextCard_NoSoundHover()
        {
            _arrowBtnNextCard.PostStateMachineEvent("noSoundHover");
        }

        public void ArrowBtnNextCard_YesSoundHover()
        {
            _arrowBtnNextCard.PostStateMachineEvent("yesSoundHover");
        }

        public void ArrowBtnNextCard_Up()
        {
            _arrowBtnNextCard.PostStateMachineEvent("up");
        }

        public void CloseBtnCard_NoSoundHover()
        {
            _closeBtnCard.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtnCard_YesSoundHover()
        {
            _closeBtnCard.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtnCard_Up()
        {
            _closeBtnCard.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The sound nodes play or stop on state events. OnShow triggers the zoom sound, and a spin
        /// stops the mini-game sound and plays the press sound.
        /// </summary>
        public void ZoomSound_Off()
        {
            _zoomSound.PostStateMachineEvent("off");
        }

        public void ZoomSound_Play()
        {
            _zoomSound.PostStateMachineEvent("play");
        }

        public void PressSpinSound_Off()
        {
            _pressSpinSound.PostStateMachineEvent("off");
        }

        public void PressSpinSound_Play()
        {
            _pressSpinSound.PostStateMachineEvent("play");
        }

        public void ShowAceMiniGameSound_Off()
        {
            _showAceMiniGameSound.PostStateMachineEvent("off");
        }

        public void ShowAceMiniGameSound_Play()
        {
            _showAceMiniGameSound.PostStateMachineEvent("play");
        }

        /// <summary>
        /// Lookups are nested: children are found under already-resolved parent nodes, so each
        /// parent must be assigned before its children. The base implementation is called only
        /// after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bigCard = _sceneObject.FindById<ControlNode>("BigCard");
            _zoomSound = _sceneObject.FindById<ControlNode>("ZoomSound");
            _pressSpinSound = _sceneObject.FindById<ControlNode>("PressSpinSound");
            _showAceMiniGameSound = _sceneObject.FindById<ControlNode>("ShowAceMiniGameSound");
            _aceBackground = _bigCard.FindById<ControlNode>("AceBackground");
            _cardContainer = _bigCard.FindById<ControlNode>("CardContainer");
            _arrowBtn = _bigCard.FindById<ControlNode>("ArrowBtn");
            _closeBtnCard = _bigCard.FindById<ButtonNode>("CloseBtnCard");
            _blueGlowAndCircle = _aceBackground.FindById<ControlNode>("BlueGlowAndCircle");
            _background = _cardContainer.FindById<ControlNode>("background");
            _bottomBtnContainer = _cardContainer.FindById<ContainerNode>("BottomBtnContainer");
            _blueRays = _cardContainer.FindById<SpriteNode>("BlueRays");
            _colorFrame = _cardContainer.FindById<ContainerNode>("ColorFrame");
            _nameCard = _cardContainer.FindById<BitmapTextNode>("NameCard");
            _aceBlueContainer = _cardContainer.FindById<ControlNode>("AceBlueContainer");
            _jungleContainer = _cardContainer.FindById<ControlNode>("JungleContainer");
            _numberTxt = _cardContainer.FindById<BitmapTextNode>("NumberTxt");
            _bigCardContainer = _cardContainer.FindById<WidgetNode>("BigCardContainer");
            _untradeableBigCardContainer = _cardContainer.FindById<WidgetNode>("untradeableBigCardContainer");
            _backgroundForStars = _cardContainer.FindById<ControlNode>("BackgroundForStars");
            _bigStars = _cardContainer.FindById<ControlNode>("BigStars");
            _tooltipContainer = _cardContainer.FindById<WidgetNode>("TooltipContainer");
            _getTheAceContainer = _cardContainer.FindById<ControlNode>("GetTheAceContainer");
            _spinBtnContainer = _cardContainer.FindById<ControlNode>("SpinBtnContainer");
            _shadow = _cardContainer.FindById<ContainerNode>("shadow");
            _learnMoreBtnContainer = _cardContainer.FindById<ControlNode>("LearnMoreBtnContainer");
            _arrowBtnBackCard = _arrowBtn.FindById<ButtonNode>("ArrowBtnBackCard");
            _arrowBtnNextCard = _arrowBtn.FindById<ButtonNode>("ArrowBtnNextCard");
            _rightBtn = _bottomBtnContainer.FindById<ControlNode>("RightBtn");
            _leftBtn = _bottomBtnContainer.FindById<ControlNode>("LeftBtn");
            _sendNumber = _bottomBtnContainer.FindById<ControlNode>("SendNumber");
            _bigIconContainer = _bigCardContainer.FindById<ContainerNode>("BigIconContainer");
            _bigIconContainerDisabled = _bigCardContainer.FindById<ContainerNode>("BigIconContainerDisabled");
            _informationTxt = _bigCardContainer.FindById<MultilineBitmapTextNode>("InformationTxt");
            _lvlNumberTxt = _tooltipContainer.FindById<MultilineBitmapTextNode>("LvlNumberTxt");
            _rareTxt = _tooltipContainer.FindById<MultilineBitmapTextNode>("RareTxt");
            _txt_1 = _tooltipContainer.FindById<BitmapTextNode>("txt_1");
            _txt_2 = _tooltipContainer.FindById<BitmapTextNode>("txt_2");
            _getTheAceBtn = _getTheAceContainer.FindById<ButtonNode>("GetTheAceBtn");
            _spinBtn = _spinBtnContainer.FindById<ButtonNode>("SpinBtn");
            _aceHowToTxt = _shadow.FindById<MultilineBitmapTextNode>("AceHowToTxt");
            _aceHowToTitle = _shadow.FindById<MultilineBitmapTextNode>("AceHowToTitle");
            _learnMoreBtn = _learnMoreBtnContainer.FindById<ButtonNode>("LearnMoreBtn");
            _sendBtn = _rightBtn.FindById<ButtonNode>("SendBtn");
            _askBtn = _rightBtn.FindById<ButtonNode>("AskBtn");
            _infoBtn = _leftBtn.FindById<ButtonNode>("infoBtn");
            _howToBtn = _leftBtn.FindById<ButtonNode>("HowToBtn");
            _sendNumbers = _sendNumber.FindById<BitmapTextNode>("SendNumbers");
            _underAskBtnText = _askBtn.FindById<BitmapTextNode>("underAskBtnText");
            _messageIcon = _askBtn.FindById<SpriteNode>("messageIcon");
            _emptyIcon = _askBtn.FindById<SpriteNode>("emptyIcon");
            _onBtnText = _askBtn.FindById<BitmapTextNode>("onBtnText");
            base.InitializeComponents();
        }
    }
}
