/*
 * A popup for choosing up to five cards to send as a gift coupon. It hosts a scrolling card table
 * handed in through AddScroll, five slot buttons that each carry a card view, an album name with
 * left and right arrows, a send button and a close button. Button clicks become events:
 * SelectedCardClicked with the slot index, SendClicked, NextAlbumClicked and PreviousAlbumClicked.
 * Whoever subscribes drives the popup back through SetAlbumName, ShowSelectedCard,
 * HideSelectedCard, SetSendButton, HideNavigationButtons and CloseWithCards. The close button and
 * the back button close the popup with an empty array. CloseWithCards closes it with the cards it
 * is given.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext.Animation;
using Monosyne.Ext.Components;
using Monosyne.Ext.Tweeners;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.GiftCoupons.View.SelectCard.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.SlotoCardsV2.API.Card;
using System;

namespace BRITEVEX.GiftCoupons.View.SelectCard
{
    [SceneResource("GiftCoupon/Popups/sceneSendSlotoCards@.object")]
    public class GiftCouponSelectCardPopup : PopupV3<CardSelectionViewModel[]>, IGiftCouponSelectCardPopup
    {
        /// <summary>
        /// The number of slots. It sizes _cardViews and matches the five buttons in
        /// _selectedCardButtons, so valid slot indexes are 0 to 4; any other index throws
        /// IndexOutOfRangeException in ShowSelectedCard and HideSelectedCard.
        /// </summary>
        public const int MaxCardsToSend = 5;
        private readonly IExternalCardViewManager _cardViewManager;
        /// <summary>
        /// Slot buttons in order. A button's position here is the slot index passed to
        /// SelectedCardClicked and taken by ShowSelectedCard and HideSelectedCard.
        /// </summary>
        private readonly ButtonNode[] _selectedCardButtons;
        /// <summary>
        /// One card view per slot, at the same index as its button in _selectedCardButtons; filled
        /// by InitSelectedCards.
        /// </summary>
        private IExternalCardView[] _cardViews = new IExternalCardView[MaxCardsToSend];
        /// <summary>
        /// Each event starts with an empty handler, so raising it without subscribers needs no null
        /// check.
        /// </summary>
        public event Action Disposing = () => { };

        /// <summary>
        /// The argument is the index of the clicked slot, 0 to 4.
        /// </summary>
        public event Action<int> SelectedCardClicked = a => { };
        public event Action SendClicked = () => { };
        public event Action NextAlbumClicked = () => { };
        public event Action PreviousAlbumClicked = () => { };

        #region Components

        /// <summary>
        /// Filled by InitializeComponents from scene ids; the constructor body uses several of
        /// them, so they must be set before it runs.
        /// </summary>
        public ControlNode _scrollHolder;
        public ButtonNode _btn0;
        public ButtonNode _btn1;
        public ButtonNode _btn2;
        public ButtonNode _btn3;
        public ButtonNode _btn4;
        public ButtonNode _leftArrow;
        public ButtonNode _rightArrow;
        public BitmapTextNode _nameAlbum;
        public BitmapTextNode _txt_Select_up_to_5_Sloto_Cards;
        public ButtonNode _btnSend;
        public ButtonNode _btnClose;
        public SpriteScrollBarNode _scroll_bar;
        public ControlNode _tooltip;
        public BitmapTextNode _txtSend;
        public BitmapTextNode _tooltipTxt;
        public ContainerNode _texts;
        public ContainerNode _btn0holder;
        public ContainerNode _btn1holder;
        public ContainerNode _btn2holder;
        public ContainerNode _btn3holder;
        public ContainerNode _btn4holder;
        /// <summary>
        /// Text nodes whose visible text is read through the Tooltip properties below. Of these,
        /// only the 50-coin one is used in the code shown, by SetTexts.
        /// </summary>
        public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_one;
        public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_other;
        public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_many;
        public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_few;
        public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_two;
        public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_zero;
        public BitmapTextNode _tooltipTxt_you_can_send_only_0_coin_gifts_at_once;
        public BitmapTextNode _tooltipTxt_you_can_send_only_50_coin_gifts_at_once;
        #endregion


        /// <summary>
        /// Each of these properties returns the text of one tooltip text node as
        /// TextHelpers.GetVisualText gives it.
        /// </summary>
        public string TooltipTxtYouCanSendMoreMysteryGiftsTodayOneText
        {
            get { return TextHelpers.GetVisualText(_tooltipTxt_you_can_send_more_mystery_gifts_today_one); }
        }

        public string TooltipTxtYouCanSendMoreMysteryGiftsTodayOtherText
        {
            get { return TextHelpers.GetVisualText(_tooltipTxt_you_can_send_more_mystery_gifts_today_other); }
        }

        public string TooltipTxtYouCanSendMoreMysteryGiftsTodayManyText
        {
            get { return TextHelpers.GetVisualText(_tooltipTxt_you_can_send_more_mystery_gifts_today_many); }
        }

        public string TooltipTxtYouCanSendMoreMysteryGiftsTodayFewText
        {
            get { return TextHelpers.GetVisualText(_tooltipTxt_you_can_send_more_mystery_gifts_today_few); }
        }

        public string TooltipTxtYouCanSendMoreMysteryGiftsTodayTwoText
        {
            get { return TextHelpers.GetVisualText(_tooltipTxt_you_can_send_more_mystery_gifts_today_two); }
        }

        public string TooltipTxtYouCanSendMoreMysteryGiftsTodayZeroText
        {
            get { return TextHelpers.GetVisualText(_tooltipTxt_you_can_send_more_mystery_gifts_today_zero); }
        }

        public string TooltipTxtYouCanSendOnly0CoinGiftsAtOnceText
        {
            get { return TextHelpers.GetVisualText(_tooltipTxt_you_can_send_only_0_coin_gifts_at_once); }
        }

        public string TooltipTxtYouCanSendOnly50CoinGiftsAtOnceText
        {
            get { return TextHelpers.GetVisualText(_tooltipTxt_you_can_send_only_50_coin_gifts_at_once); }
        }
    

        public GiftCouponSelectCardPopup(ContainerNode node, IHierarchicContentManager contentManager,
            CommonViews.Items.TouchHook.Factory touchHookFactory, IExternalCardViewManager cardViewManager) 
            : base(node, contentManager)
        {
            _cardViewManager = cardViewManager;
            _btnClose.Clicked += OnCloseClicked;
            _btnSend.Clicked += OnSendClicked;
            _rightArrow.Clicked += OnNextAlbumClicked;
            _leftArrow.Clicked += OnPreviousAlbumClicked;
            // The slot array must be built before InitSelectedCards, which loops over it.
            _selectedCardButtons = new ButtonNode[] { _btn0, _btn1, _btn2, _btn3, _btn4 };
            InitSelectedCards();
            // Runs after the components are found, because it writes into _tooltipTxt.
            SetTexts();
        }

        private void SetTexts()
        {
            // The tooltip text is copied from the 50-coin variant node into the shown tooltip text
            // node.
            _tooltipTxt.TextRenderer.Text = TooltipTxtYouCanSendOnly50CoinGiftsAtOnceText;
        }

        protected override void Dispose(bool disposing)
        {
            // Raised first, while the buttons are still hooked and the base is not yet disposed,
            // so subscribers can detach from a popup that is still whole.
            Disposing();

            // The slot buttons' lambda handlers are not removed here.
            _btnClose.Clicked -= OnCloseClicked;
            _btnSend.Clicked -= OnSendClicked;
            _rightArrow.Clicked -= OnNextAlbumClicked;
            _leftArrow.Clicked -= OnPreviousAlbumClicked;

            base.Dispose(disposing);
        }


        public void SetAlbumName(string name)
        {
            // Replaces the album caption with the given text.
            _nameAlbum.TextRenderer.Text = name;
        }

        /// <summary>
        /// Closes with the given cards, unlike the close and back buttons, which close with an
        /// empty array.
        /// </summary>
        public void CloseWithCards(CardSelectionViewModel[] selectedCards)
        {
            DoClose(selectedCards);
        }

        private void OnSendClicked()
        {
            // Only raises SendClicked; the popup does not close here and does nothing else on
            // send.
            SendClicked();
        }

        protected override void OnBackButton()
        {
            // After the base back-button handling, the popup closes with no cards, the same result
            // as the close button.
            base.OnBackButton();
            DoClose(new CardSelectionViewModel[0]);
        }

        private void OnCloseClicked()
        {
            DoClose(new CardSelectionViewModel[0]);
        }

        private void OnNextAlbumClicked()
        {
            NextAlbumClicked();
        }

        private void OnPreviousAlbumClicked()
        {
            PreviousAlbumClicked();
        }

        /// <summary>
        /// Binds the popup's own scroll bar as the table's vertical bar, then places the table in
        /// the scroll holder.
        /// </summary>
        public void AddScroll(TableNode tableNode)
        {
            tableNode.VerticalBar = _scroll_bar;
            _scrollHolder.AddChild(tableNode);
        }

        /// <summary>
        /// For each slot, finds the button's "holder" node, makes a card view, adds its root to the
        /// holder and scales it to the holder's height. For example, a holder 120 high and a card
        /// 240 high give a scale of 0.5. The scale is taken before any card is set into the view by
        /// SetupCardView.
        /// </summary>
        private void InitSelectedCards()
        {
            for (int i = 0; i < _selectedCardButtons.Length; ++i)
            {
                var holder = _selectedCardButtons[i].FindById<ContainerNode>("holder");
                _cardViews[i] = _cardViewManager.CreateCardView();
                holder.AddChild(_cardViews[i].RootNode);

                float scale = ((float) holder.BoundingRect.Height / _cardViews[i].RootNode.BoundingRect.Height);

                _cardViews[i].RootNode.TransformModel.Scale =
                    new Monosyne.Vector2D(scale, scale);

                // A per-iteration copy is needed because a C# for-loop variable is shared by all
                // iterations. Capturing i directly would make every handler report 5, its value
                // after the loop.
                int buttonIndex = i;
                _selectedCardButtons[i].Clicked += () => { SelectedCardClicked(buttonIndex); };
            }
        }

        public Size GetScrollSize()
        {
            // The size of the area that hosts the scroll table, from the scroll holder's bounding
            // rect.
            return _scrollHolder.BoundingRect.Size();
        }

        public Game GetGame()
        {
            return Game;
        }

        /// <summary>
        /// Keeps the Disabled flag and the "up" or "dis" visual state in step. Set only one of them
        /// and the button would look enabled while ignoring clicks, or the reverse.
        /// </summary>
        public void SetSendButton(bool isEnabled)
        {
            _btnSend.Disabled = !isEnabled;
            if (isEnabled)
            {
                BtnSend_Up();
            }
            else
            {
                BtnSend_Dis();
            }
        }

        public void HideSelectedCard(int selectionId)
        {
            // Only hides the slot; its card view keeps the last card set into it until
            // ShowSelectedCard sets a new one.
            _selectedCardButtons[selectionId].Visible = false;
        }

        public void ShowSelectedCard(int selectionId, int cardId)
        {
            // Shows the slot and loads the given card into that slot's view as Locked, replacing
            // whatever it showed before.
            _selectedCardButtons[selectionId].Visible = true;
            _cardViewManager.SetupCardView(_cardViews[selectionId], cardId, ExternalCardAvailability.Locked);
        }

        public void HideNavigationButtons()
        {
            // Hides both arrows; no method in this class shows them again.
            _leftArrow.Hidden = true;
            _rightArrow.Hidden = true;
        }

        /// <summary>
        /// Each of these helpers posts one named event, such as "noSoundHover", "yesSoundHover",
        /// "up" or "dis", to one button's scene state machine. There is one group per slot button,
        /// arrow, send and close button.
        /// </summary>
        public void Btn0_NoSoundHover()
        {
            _btn0.PostStateMachineEvent("noSoundHover");
        }

        public void Btn0_YesSoundHover()
        {
            _btn0.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn0_Up()
        {
            _btn0.PostStateMachineEvent("up");
        }

        public void Btn0_Dis()
        {
            _btn0.PostStateMachineEvent("dis");
        }

        public void Btn1_NoSoundHover()
        {
            _btn1.PostStateMachineEvent("noSoundHover");
        }

        public void Btn1_YesSoundHover()
        {
            _btn1.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn1_Up()
        {
            _btn1.PostStateMachineEvent("up");
        }

        public void Btn1_Dis()
        {
            _btn1.PostStateMachineEvent("dis");
        }

        public void Btn2_NoSoundHover()
        {
            _btn2.PostStateMachineEvent("noSoundHover");
        }

        public void Btn2_YesSoundHover()
        {
            _btn2.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn2_Up()
        {
            _btn2.PostStateMachineEvent("up");
        }

        public void Btn2_Dis()
        {
            _btn2.PostStateMachineEvent("dis");
        }

        public void Btn3_NoSoundHover()
        {
            _btn3.PostStateMachineEvent("noSoundHover");
        }

        public void Btn3_YesSoundHover()
        {
            _btn3.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn3_Up()
        {
            _btn3.PostStateMachineEvent("up");
        }

        public void Btn3_Dis()
        {
            _btn3.PostStateMachineEvent("dis");
        }

        public void Btn4_NoSoundHover()
        {
            _btn4.PostStateMachineEvent("noSoundHover");
        }

        public void Btn4_YesSoundHover()
        {
            _btn4.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn4_Up()
        {
            _btn4.PostStateMachineEvent("up");
        }

        public void Btn4_Dis()
        {
            _btn4.PostStateMachineEvent("dis");
        }

        /// <summary>
        /// The arrow and close helpers have no "dis" event, unlike the slot and send buttons.
        /// </summary>
        public void LeftArrow_NoSoundHover()
        {
            _leftArrow.PostStateMachineEvent("noSoundHover");
        }

        public void LeftArrow_YesSoundHover()
        {
            _leftArrow.PostStateMachineEvent("yesSoundHover");
        }

        public void LeftArrow_Up()
        {
            _leftArrow.PostStateMachineEvent("up");
        }

        public void RightArrow_NoSoundHover()
        {
            _rightArrow.PostStateMachineEvent("noSoundHover");
        }

        public void RightArrow_YesSoundHover()
        {
            _rightArrow.PostStateMachineEvent("yesSoundHover");
        }

        public void RightArrow_Up()
        {
            _rightArrow.PostStateMachineEvent("up");
        }

        public void BtnSend_NoSoundHover()
        {
            _btnSend.PostStateMachineEvent("noSoundHover");
        }

        public void BtnSend_YesSoundHover()
        {
            _btnSend.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnSend_Up()
        {
            _btnSend.PostStateMachineEvent("up");
        }

        public void BtnSend_Dis()
        {
            _btnSend.PostStateMachineEvent("dis");
        }

        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }

        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }

        /// <summary>
        /// "default" and "show" events for the tooltip node's state machine.
        /// </summary>
        public void Tooltip_Default()
        {
            _tooltip.PostStateMachineEvent("default");
        }

        public void Tooltip_Show()
        {
            _tooltip.PostStateMachineEvent("show");
        }

        protected override void InitializeComponents()
        {
            // Order matters. _txtSend is searched under _btnSend, _tooltipTxt and _texts under
            // _tooltip, the tooltip variants under _texts and each holder under its button. Every
            // parent must therefore be found before its children.
            _scrollHolder = _sceneObject.FindById<ControlNode>("scrollHolder");
            _btn0 = _sceneObject.FindById<ButtonNode>("btn0");
            _btn1 = _sceneObject.FindById<ButtonNode>("btn1");
            _btn2 = _sceneObject.FindById<ButtonNode>("btn2");
            _btn3 = _sceneObject.FindById<ButtonNode>("btn3");
            _btn4 = _sceneObject.FindById<ButtonNode>("btn4");
            _leftArrow = _sceneObject.FindById<ButtonNode>("LeftArrow");
            _rightArrow = _sceneObject.FindById<ButtonNode>("RightArrow");
            _nameAlbum = _sceneObject.FindById<BitmapTextNode>("nameAlbum");
            _txt_Select_up_to_5_Sloto_Cards = _sceneObject.FindById<BitmapTextNode>("txt_Select_up_to_5_Sloto_Cards");
            _btnSend = _sceneObject.FindById<ButtonNode>("btnSend");
            _btnClose = _sceneObject.FindById<ButtonNode>("btnClose");
            _scroll_bar = _sceneObject.FindById<SpriteScrollBarNode>("scroll_bar");
            _tooltip = _sceneObject.FindById<ControlNode>("tooltip");
            _txtSend = _btnSend.FindById<BitmapTextNode>("txtSend");
            _tooltipTxt = _tooltip.FindById<BitmapTextNode>("tooltipTxt");
            _texts = _tooltip.FindById<ContainerNode>("texts");
            // These find the same "holder" nodes that InitSelectedCards looks up again from
            // _selectedCardButtons.
            _btn0holder = _btn0.FindById<ContainerNode>("holder");
            _btn1holder = _btn1.FindById<ContainerNode>("holder");
            _btn2holder = _btn2.FindById<ContainerNode>("holder");
            _btn3holder = _btn3.FindById<ContainerNode>("holder");
            _btn4holder = _btn4.FindById<ContainerNode>("holder");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_one =
                _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_one");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_other =
                _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_other");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_many =
                _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_many");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_few =
                _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_few");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_two =
                _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_two");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_zero =
                _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_zero");
            _tooltipTxt_you_can_send_only_0_coin_gifts_at_once =
                _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_only_0_coin_gifts_at_once");
            _tooltipTxt_you_can_send_only_50_coin_gifts_at_once =
                _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_only_50_coin_gifts_at_once");
            base.InitializeComponents();
        }
    }
}
