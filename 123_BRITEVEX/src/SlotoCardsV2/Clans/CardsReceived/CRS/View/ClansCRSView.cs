/*
 * Runs the clan cards-received popup. SetData stores the auto-close flag, writes the ribbon
 * counter text, binds the share checkbox and builds one hidden AnimatedCard per received card.
 * StartAnimation then plays the header state, lets the PackageAnimator move those cards, and once
 * all are shown either closes the popup or fades in the buttons. The PackageAnimator's appearance
 * and movement events are passed by card index to the AvatarsAnimator, so avatars play alongside
 * the cards. Every close goes through DoClose with a CardsReceivedPopupViewResult, and the Share
 * flag is added when the share checkbox counts.
 */
using IAutoClosable = BRITEVEX.DynamicFont.API.IAutoClosable;
using SF.Common.UI.ModelView;
using System.Collections.Generic;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.View;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.CardsReceived.View;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Model;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Model;
using BRITEVEX.SlotoCardsV2.Clans.Resources;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.View
{
    /// <summary>
    /// The popup's node tree comes from this V3 scene, and InitializeComponents finds its nodes by
    /// id.
    /// </summary>
    [SceneResource("SlotoCardsVer2/Popups/ClansCardReceiving/"
                   + "sceneClansCardReceivingPopup@.object", ScreenConstructor.Auto, SceneVersion.V3)]
    public class ClansCRSView
        : PopupV3<CardsReceivedPopupViewResult>,
          IClansCRSView,
          IAutoClosable,
          IAvatarsAnimatorContainer
    {
        #region Readonly & Static Fields

        /// <summary>
        /// Creates each AnimatedCard in InitializeAnimation and is also handed to the
        /// AvatarsAnimator.
        /// </summary>
        private readonly IUIFactory _factory;
        private readonly ICardsViewFactory _cardsViewFactory;
        /// <summary>
        /// Moves the cards. Its events drive the avatar animations by card index.
        /// </summary>
        private readonly PackageAnimator _animator;
        private readonly AvatarsAnimator _avatarsAnimator;
        /// <summary>
        /// Holds the cards built by InitializeAnimation in input order. StartAnimation passes this
        /// list to the PackageAnimator, and OnDeinitialize empties it.
        /// </summary>
        private readonly List<AnimatedCard> _cardAnimations;
        private readonly List<AvatarsView> _avatarsAnimations;

        #endregion

        #region Fields

        /// <summary>
        /// Copied from the view data. When true, OnAllCardsShown closes at once instead of showing
        /// buttons, and AutoClose always closes.
        /// </summary>
        private bool _autoClose;
        /// <summary>
        /// Becomes true only after the buttons have finished fading in. From then on, AutoClose
        /// closes even without the auto-close flag.
        /// </summary>
        private bool _pendingClose;
        /// <summary>
        /// Set once all cards have been shown. CloseClick reports Share only after this point.
        /// </summary>
        private bool _shareWasShown;
        /// <summary>
        /// Stays null until SetData runs, which is why OnOpened and Dispose use null-conditional
        /// calls.
        /// </summary>
        private CheckBoxStateDecorator _checkBoxStateDecorator;
        private WebImageCachedNode _clansLogoNode;
        /// <summary>
        /// Stored by StartAnimation and read later by OnAllCardsShown to pick the clan or the
        /// default button animation.
        /// </summary>
        private bool _isUserInClan;
        /// <summary>
        /// Starts with an empty handler, so OnSayThanksClickHandler can raise it without a null
        /// check.
        /// </summary>
        public event System.Action OnSayThanksClick = () => { };
        #endregion

        #region Constructor

        public ClansCRSView(
            ContainerNode rootNode,
            Monosyne.Content.IHierarchicContentManager contentManager,
            IUIFactory factory,
            SF.Common.Network.WebImageLoader webImageLoader,
            ICardsViewFactory cardsViewFactory,
            IDynamicFontBuilder fontBuilder)
            : base(rootNode, contentManager)
        {
            _factory = factory;
            _cardsViewFactory = cardsViewFactory;
            // The logo node is added under _pH, so the constructor expects scene lookup to have
            // filled _pH before its body runs.
            _clansLogoNode = new WebImageCachedNode(Game, webImageLoader, true);
            _pH.AddChild(_clansLogoNode);

            // No second argument is given here. SetAvatarsAnimation later replaces the default
            // parameters.
            _animator = new PackageAnimator(
                FramePulse, null);

            _cardAnimations = new List<AnimatedCard>();
            _avatarsAnimations = new List<AvatarsView>();
            // Passes the popup itself as the container, with the intermediary placeholder as the
            // parent for avatar nodes.
            _avatarsAnimator = new AvatarsAnimator(
                this,
                _intermediaryObjectPH,
                factory);

            // The counter text node gets its dynamic font at construction, before any ribbon text
            // is assigned.
            fontBuilder.Build(_cardsReceivedCounter, DynamicFontType.WheelOfStars);
        }

        #endregion
        #region Animation
        /// <summary>
        /// Subscribed to the animator's appearance event. The index the animator reports is passed
        /// straight to the avatar animator.
        /// </summary>
        private void ShowCardAvatarAnimation(int index)
        {
            _avatarsAnimator.PlayAnimation(index);
        }

        /// <summary>
        /// Subscribed to the animator's before-finish-movement event, so an avatar is hidden as its
        /// card ends its move.
        /// </summary>
        private void HideCardAvatarAnimation(int index)
        {
            _avatarsAnimator.HideAnimation(index);
        }

        /// <summary>
        /// Posts the clan-member appearance event on the intermediary object, the same node whose
        /// placeholder holds the avatars.
        /// </summary>
        public void ShowAppearance()
        {
            IntermediaryObject_ShowAppearanceClansMember();
        }

        public void ShowDisappearance()
        {
            IntermediaryObject_ShowDisappearanceClansMember();
        }
        #endregion
        #region IClansCRSView implementation

        /// <summary>
        /// Call this before StartAnimation: it builds the cards that StartAnimation animates, and
        /// the ribbon text depends on the card count. An empty Cards collection builds no cards.
        /// </summary>
        public void SetData(CardsReceivedViewData viewData)
        {
            _autoClose = viewData.IsAutoClose;
            // Uses the card count to choose between the single-card and the multi-card ribbon
            // text.
            SetRibbonText(viewData.RibbonText, viewData.Cards.Count);
            // Replaces the checkbox decorator that OnOpened, CloseWithAnim and Dispose rely on.
            SetShareValueHolder(viewData.ShareValueHolder);
            InitializeAnimation(viewData.Cards);
        }

        /// <summary>
        /// Starts from the model's own TextValue. Only the two default text types swap in text read
        /// from the scene's template nodes, and any other type keeps TextValue.
        /// </summary>
        private void SetRibbonText(CardsReceivedTextsModel ribbonTextModel, int cardsCount)
        {
            var text = ribbonTextModel.TextValue;
            switch (ribbonTextModel.TextType)
            {
                case RibbonDefaultTexts.AcePackReceivedText:
                    text = CardsReceivedCounterRecivedAcePackText;
                    break;
                // With 3 cards, the received-cards template is formatted with 3. With exactly 1
                // card, the card-added-to-album text is used instead and the formatted string is
                // discarded.
                case RibbonDefaultTexts.SlotoCardsReceivedText:
                    var receivedCardsString =
                        string.Format(CardsReceivedCounterReceivedCardsText, cardsCount);
                    text = cardsCount == 1
                        ? CardsReceivedCounterCardAddedToAlbumText
                        : receivedCardsString;
                    break;
            }

            _cardsReceivedCounter.TextLineRenderer.Text = text;
        }

        /// <summary>
        /// The returned task finishes only after the header state, the card animation and
        /// OnAllCardsShown have all completed. Every step is tied to CloseToken, so closing the
        /// popup cancels the chain.
        /// </summary>
        public Task StartAnimation(bool isUserInClan)
        {
            _isUserInClan = isUserInClan;
            IntroSound_Play();
            // These event names match HeadLine_ShowAppearanceClantasticLogo and
            // HeadLine_ShowAppearanceClantasticDefault, but here the awaitable form is posted so
            // the card animation can wait for the header.
            var headerAnim = isUserInClan
                ? "ShowAppearanceClantasticLogo"
                : "ShowAppearanceClantasticDefault";

            return _headLine
                .PostStateMachineEventAsync(headerAnim, CloseToken)
                .Then(() => ShowCardsAnimation(_cardAnimations), CloseToken);
        }

        public void SetClanLogo(string clanLogo)
        {
            _clansLogoNode.Url = clanLogo;
        }

        /// <summary>
        /// Replaces the shared animator's default parameters with a custom speed and a delay after
        /// appearance, and then gives the avatar data to the avatar animator.
        /// </summary>
        public void SetAvatarsAnimation(List<AvatarInfoViewData> avatarsInfo)
        {
            var paramenters = PackageAnimator.Parameters.Default();
            paramenters.Speed = 0.08;
            paramenters.DelayAfterAppearance = 400;
            _animator.UpdateParameters(paramenters);
            _avatarsAnimator.InitializeAnimations(avatarsInfo);
        }

        public void SetHeader(string header)
        {
            // Header and ribbon write to different text nodes, so they can be set independently.
            _headerTxt_clantastic.TextRenderer.Text = header;
        }

        /// <summary>
        /// Does nothing while the cards are still moving in a popup without auto-close, because
        /// _pendingClose is still false then.
        /// </summary>
        public void AutoClose()
        {
            if (_pendingClose || _autoClose)
            {
                // Goes through CloseWithAnim, so the out-card sound plays and a checked share box
                // adds Share.
                CloseWithAnim(CardsReceivedPopupViewResult.AutoClose);
            }
        }

        #endregion

        /// <summary>
        /// Wires buttons and animator events after base initialisation, when the scene nodes are
        /// already assigned.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            Opened += OnOpened;
            _checkBtn.Clicked += ButtonClick;
            _closeBtn.Clicked += CloseClick;
            _sayThxBtn.Clicked += OnSayThanksClickHandler;
            _animator.OnShowAppearanceAnimation += ShowCardAvatarAnimation;
            _animator.OnBeforeFinishMovement += HideCardAvatarAnimation;
        }
        
        /// <summary>
        /// Disables the button before raising the event, so a repeated tap during the button's
        /// state change does not count as a second thanks.
        /// </summary>
        private void OnSayThanksClickHandler()
        {
            SayThxBtn_Disable();
            OnSayThanksClick();
        }
        
        protected override void OnDeinitialize()
        {
            // Only drops the list references. The card nodes stay children of the popup.
            _cardAnimations.Clear();
            base.OnDeinitialize();
        }

        /// <summary>
        /// Turns off every looping sound node first, then removes handlers and disposes the
        /// checkbox decorator. The popup is detached from its parent only on explicit disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            OutCardSound_Off();
            IntroSound_Off();
            ShowPackSound_Off();
            OpenPackSound_Off();
            GetCardSound_Off();
            Opened -= OnOpened;
            _checkBtn.Clicked -= ButtonClick;
            _closeBtn.Clicked -= CloseClick;
            _animator.OnShowAppearanceAnimation -= ShowCardAvatarAnimation;
            _checkBoxStateDecorator?.Dispose();

            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The hardware back button follows the same rules as the close button, including the share
        /// check.
        /// </summary>
        protected override void OnBackButton()
        {
            CloseClick();
        }

        /// <summary>
        /// Removes itself first, so the sound and the checkbox sync run only on the first Opened.
        /// </summary>
        private void OnOpened()
        {
            Opened -= OnOpened;
            ClantasticSound_Play();
            // Syncs the checkbox with the stored setting once the popup is open. This is skipped
            // when SetData has not run yet.
            _checkBoxStateDecorator?.UpdateCheckBoxState();
        }

        private void SetShareValueHolder(SettingProperty<bool> shareValueHolder)
        {
            // Links the persisted share setting to the scene checkbox. A new decorator is created
            // on each call.
            _checkBoxStateDecorator = new CheckBoxStateDecorator(
                shareValueHolder,
                _ckx_share);
        }

        private void InitializeAnimation(IReadOnlyCollection<SlotoCardsV2.Album.Card.Common.View.IndicatedCardViewData> cardsViewData)
        {
            // The running index becomes each card's DrawOrder, so cards get 0, 1, 2 in input
            // order.
            var index = 0;
            foreach (var cardViewData in cardsViewData)
            {
                // Each card starts hidden and ignores input, with its sound node attached and its
                // position at fakeHolder_0. PackageAnimator later reveals and moves it.
                var card = _factory.CreateAndInitialize<AnimatedCard>();
                card.BlockEvents = true;
                card.Hidden = true;
                card.AddSoundNode(_getCardSound);
                card.TransformModel.Position = _fakeHolder_0.TransformModel.Position;
                card.DrawOrder = index++;
                AddChild(card);
                _cardAnimations.Add(card);

                // The inner card view is chosen by card type and always uses the small view of the
                // new version. It is placed in the card's container before its data is set.
                var packCardView = _cardsViewFactory.CreateIndicatedCardView(
                    cardViewData.CardViewData.CardType,
                    CardViewType.Small,
                    CardViewVersion.New);

                card.CardContainer.AddChild(packCardView.Node);
                packCardView.SetData(cardViewData);
            }
        }

        /// <summary>
        /// The vertical centre point is the popup's full height. The target X is fakeHolder_1's X,
        /// truncated to int, plus 120, so a holder at X 500.7 gives 620.
        /// </summary>
        private async Task<Unit> ShowCardsAnimation(IReadOnlyList<AnimatedCard> cardAnimations)
        {
            BlueGlow_ShowGlow();
            
            int fixedCenterPointForAnimations = BoundingRect.Height;
            int targetX = (int)_fakeHolder_1.TransformModel.Position.X + 120;

            // CardSlider_Play is passed as a callback. OnAllCardsShown runs only if the animation
            // completes before CloseToken cancels.
            await _animator.ShowCardsAnimation(cardAnimations,
                        fixedCenterPointForAnimations, targetX, CardSlider_Play, null,
                        null, CloseToken, true).Then(OnAllCardsShown, CloseToken);

            return Unit.Nothing;
        }

        /// <summary>
        /// Closes without the out-card sound. Share is reported only when the cards have all been
        /// shown and the box is checked, and otherwise the result is Close.
        /// </summary>
        private void CloseClick()
        {
            DoClose(_shareWasShown && _ckx_share.Checked
                ? CardsReceivedPopupViewResult.Share
                : CardsReceivedPopupViewResult.Close);
        }

        /// <summary>
        /// Opening the gallery also closes the popup. A checked share box adds Share to
        /// OpenGallery.
        /// </summary>
        private void ButtonClick()
        {
            CloseWithAnim(CardsReceivedPopupViewResult.OpenGallery);
        }

        /// <summary>
        /// Sets _shareWasShown even on the auto-close path. The button fade is awaited without
        /// CloseToken, and _pendingClose turns true only after it finishes.
        /// </summary>
        private async Task<Unit> OnAllCardsShown()
        {
            _shareWasShown = true;
            if (_autoClose)
            {
                CloseWithAnim(CardsReceivedPopupViewResult.AutoClose);
            }
            else
            {
                var animation = _isUserInClan
                    ? "ShowButtonsClansFadeIn"
                    : "ShowButtonFadeIn";
                await _button.PostStateMachineEventAsync(animation);
                _pendingClose = true;
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Combines flags with OR, so OpenGallery with the box checked yields OpenGallery plus
        /// Share. Unlike CloseClick, it does not check _shareWasShown.
        /// </summary>
        private void CloseWithAnim(CardsReceivedPopupViewResult result)
        {
            OutCardSound_Play();
            if (_ckx_share.Checked)
            {
                result |= CardsReceivedPopupViewResult.Share;
            }
            DoClose(result);
        }

        #region SceneObject

        /// <summary>
        /// Public scene nodes, each assigned by id in InitializeComponents.
        /// </summary>
        public ControlNode _blueGlow;
        public ButtonNode _closeBtn;
        public ControlNode _headLine;
        public ControlNode _lucyPack;
        public ControlNode _fakeHolder_1;
        public ControlNode _fakeHolder_2;
        public ControlNode _fakeHolder_0;
        public ControlNode _clanMembersPH;
        public ControlNode _aceButton;
        public ControlNode _heroPackHolder;
        public ControlNode _button;
        public ControlNode _outCardSound;
        public ControlNode _introSound;
        public ControlNode _showPackSound;
        public ControlNode _openPackSound;
        public ControlNode _cardSlider;
        public ControlNode _getCardSound;
        public ControlNode _clantasticSound;
        public ContainerNode _txtFieldClansCardsCounter;
        public BitmapTextNode _headerTxt_clantastic;
        public ContainerNode _clansLogoCon;
        public ButtonNode _lucysPackBtn;
        public ControlNode _intermediaryObject;
        public CheckBoxNode _ckx_share;
        public BitmapTextNode _checkboxText_shareWithFriends;
        public ButtonNode _checkBtn;
        public ButtonNode _wHOOHOOBtn;
        public ButtonNode _sayThxBtn;
        public ContainerNode _texts;
#pragma warning disable 108
        public BitmapTextNode _cardsReceivedCounter;
        public ContainerNode _pH;
        public ContainerNode _card;
        public ContainerNode _intermediaryObjectPH;
        public BitmapTextNode _btnText_checkItOut;
        public BitmapTextNode _btnText_whoohoo;
        public BitmapTextNode _btnText_sayThanks;
        public BitmapTextNode _btnText_messageSent;
        public BitmapTextNode _cardsReceivedCounter_receivedCards;
        public BitmapTextNode _cardsReceivedCounter_cardAddedToAlbum;
        public BitmapTextNode _cardsReceivedCounter_recivedAcePack;
        public ContainerNode _cardContainer;
#pragma warning restore 108
        #region ClansCRS node properties
        /// <summary>
        /// These texts are read from template nodes under _texts, so the wording comes from the
        /// scene rather than from code.
        /// </summary>
        public string CardsReceivedCounterReceivedCardsText => _cardsReceivedCounter_receivedCards.GetVisualText();
        public string CardsReceivedCounterCardAddedToAlbumText => _cardsReceivedCounter_cardAddedToAlbum.GetVisualText();
        public string CardsReceivedCounterRecivedAcePackText => _cardsReceivedCounter_recivedAcePack.GetVisualText();

        #endregion

        /// <summary>
        /// Lookups are nested: children are searched inside parents found earlier, so a parent must
        /// be assigned before its children. The base implementation runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _blueGlow = _sceneObject.FindById<ControlNode>("BlueGlow");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _headLine = _sceneObject.FindById<ControlNode>("HeadLine");
            _lucyPack = _sceneObject.FindById<ControlNode>("LucyPack");
            _fakeHolder_1 = _sceneObject.FindById<ControlNode>("fakeHolder_1");
            _fakeHolder_2 = _sceneObject.FindById<ControlNode>("fakeHolder_2");
            _fakeHolder_0 = _sceneObject.FindById<ControlNode>("fakeHolder_0");
            _clanMembersPH = _sceneObject.FindById<ControlNode>("clanMembersPH");
            _aceButton = _sceneObject.FindById<ControlNode>("aceButton");
            _heroPackHolder = _sceneObject.FindById<ControlNode>("heroPackHolder");
            _button = _sceneObject.FindById<ControlNode>("Button");
            _outCardSound = _sceneObject.FindById<ControlNode>("OutCardSound");
            _introSound = _sceneObject.FindById<ControlNode>("IntroSound");
            _showPackSound = _sceneObject.FindById<ControlNode>("ShowPackSound");
            _openPackSound = _sceneObject.FindById<ControlNode>("OpenPackSound");
            _cardSlider = _sceneObject.FindById<ControlNode>("CardSlider");
            _getCardSound = _sceneObject.FindById<ControlNode>("GetCardSound");
            _clantasticSound = _sceneObject.FindById<ControlNode>("clantasticSound");
            _txtFieldClansCardsCounter = _headLine.FindById<ContainerNode>("txtFieldClansCardsCounter");
            _headerTxt_clantastic = _headLine.FindById<BitmapTextNode>("headerTxt_clantastic");
            _clansLogoCon = _headLine.FindById<ContainerNode>("clansLogoCon");
            _lucysPackBtn = _lucyPack.FindById<ButtonNode>("LucysPackBtn");
            _intermediaryObject = _clanMembersPH.FindById<ControlNode>("intermediaryObject");
            _ckx_share = _button.FindById<CheckBoxNode>("ckx_share");
            _checkboxText_shareWithFriends = _button.FindById<BitmapTextNode>("checkboxText_shareWithFriends");
            _checkBtn = _button.FindById<ButtonNode>("CheckBtn");
            _wHOOHOOBtn = _button.FindById<ButtonNode>("WHOOHOOBtn");
            _sayThxBtn = _button.FindById<ButtonNode>("SayThxBtn");
            _texts = _txtFieldClansCardsCounter.FindById<ContainerNode>("texts");
#pragma warning disable 108
            _cardsReceivedCounter = _txtFieldClansCardsCounter.FindById<BitmapTextNode>("cardsReceivedCounter");
            _pH = _clansLogoCon.FindById<ContainerNode>("pH");
            _card = _lucysPackBtn.FindById<ContainerNode>("card");
            _intermediaryObjectPH = _intermediaryObject.FindById<ContainerNode>("intermediaryObjectPH");
            _btnText_checkItOut = _checkBtn.FindById<BitmapTextNode>("btnText_checkItOut");
            _btnText_whoohoo = _wHOOHOOBtn.FindById<BitmapTextNode>("btnText_whoohoo");
            _btnText_sayThanks = _sayThxBtn.FindById<BitmapTextNode>("btnText_sayThanks");
            _btnText_messageSent = _sayThxBtn.FindById<BitmapTextNode>("btnText_messageSent");
            _cardsReceivedCounter_receivedCards = _texts.FindById<BitmapTextNode>("cardsReceivedCounter_receivedCards");
            _cardsReceivedCounter_cardAddedToAlbum = _texts.FindById<BitmapTextNode>("cardsReceivedCounter_cardAddedToAlbum");
            _cardsReceivedCounter_recivedAcePack = _texts.FindById<BitmapTextNode>("cardsReceivedCounter_recivedAcePack");
            _cardContainer = _card.FindById<ContainerNode>("CardContainer");
#pragma warning restore 108
            base.InitializeComponents();
        }

        #region Method Communicator

                /// <summary>
                /// Each of the following methods posts one named event to a node's state machine
                /// without waiting. Several are used above, such as the sound-off calls in Dispose,
                /// BlueGlow_ShowGlow, CardSlider_Play and SayThxBtn_Disable.
                /// </summary>
                public void BlueGlow_HideGlow()
        {
                _blueGlow.PostStateMachineEvent("HideGlow");
        }
                public void BlueGlow_ShowGlow()
        {
                _blueGlow.PostStateMachineEvent("ShowGlow");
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
                public void HeadLine_HideHeadLine()
        {
                _headLine.PostStateMachineEvent("HideHeadLine");
        }
                public void HeadLine_ShowAppearanceClantasticDefault()
        {
                _headLine.PostStateMachineEvent("ShowAppearanceClantasticDefault");
        }
                public void HeadLine_ShowAppearanceClantasticLogo()
        {
                _headLine.PostStateMachineEvent("ShowAppearanceClantasticLogo");
        }
                public void LucyPack_HideLucyPack()
        {
                _lucyPack.PostStateMachineEvent("HideLucyPack");
        }
                public void LucyPack_ShowAppearanceLucyPack()
        {
                _lucyPack.PostStateMachineEvent("ShowAppearanceLucyPack");
        }
                public void LucysPackBtn_Up()
        {
                _lucysPackBtn.PostStateMachineEvent("up");
        }
                public void LucysPackBtn_Open()
        {
                _lucysPackBtn.PostStateMachineEvent("Open");
        }
                public void IntermediaryObject_HideClansMember()
        {
                _intermediaryObject.PostStateMachineEvent("hideClansMember");
        }
                public void IntermediaryObject_ShowAppearanceClansMember()
        {
                _intermediaryObject.PostStateMachineEvent("showAppearanceClansMember");
        }
                public void IntermediaryObject_ShowDisappearanceClansMember()
        {
                _intermediaryObject.PostStateMachineEvent("showDisappearanceClansMember");
        }
                public void Button_HideButton()
        {
                _button.PostStateMachineEvent("HideButton");
        }
                public void Button_ShowButtonFadeIn()
        {
                _button.PostStateMachineEvent("ShowButtonFadeIn");
        }
                public void Button_ShowButtonsClansFadeIn()
        {
                _button.PostStateMachineEvent("ShowButtonsClansFadeIn");
        }
                public void Button_ShowButtonWHOOHOO()
        {
                _button.PostStateMachineEvent("ShowButtonWHOOHOO");
        }
                public void Button_ShowButtonsClansWHOOHOO()
        {
                _button.PostStateMachineEvent("ShowButtonsClansWHOOHOO");
        }
                public void Ckx_share_NoSoundHover()
        {
                _ckx_share.PostStateMachineEvent("noSoundHover");
        }
                public void Ckx_share_YesSoundHover()
        {
                _ckx_share.PostStateMachineEvent("yesSoundHover");
        }
                public void Ckx_share_Up()
        {
                _ckx_share.PostStateMachineEvent("up");
        }
                public void CheckBtn_NoSoundHover()
        {
                _checkBtn.PostStateMachineEvent("noSoundHover");
        }
                public void CheckBtn_YesSoundHover()
        {
                _checkBtn.PostStateMachineEvent("yesSoundHover");
        }
                public void CheckBtn_Up()
        {
                _checkBtn.PostStateMachineEvent("up");
        }
                public void WHOOHOOBtn_NoSoundHover()
        {
                _wHOOHOOBtn.PostStateMachineEvent("noSoundHover");
        }
                public void WHOOHOOBtn_YesSoundHover()
        {
                _wHOOHOOBtn.PostStateMachineEvent("yesSoundHover");
        }
                public void WHOOHOOBtn_Up()
        {
                _wHOOHOOBtn.PostStateMachineEvent("up");
        }
                public void SayThxBtn_NoSoundHover()
        {
                _sayThxBtn.PostStateMachineEvent("noSoundHover");
        }
                public void SayThxBtn_YesSoundHover()
        {
                _sayThxBtn.PostStateMachineEvent("yesSoundHover");
        }
                public void SayThxBtn_Up()
        {
                _sayThxBtn.PostStateMachineEvent("up");
        }
                public void SayThxBtn_Disable()
        {
                _sayThxBtn.PostStateMachineEvent("disable");
        }
                /// <summary>
                /// Played by CloseWithAnim and switched off in Dispose.
                /// </summary>
                public void OutCardSound_Off()
        {
                _outCardSound.PostStateMachineEvent("off");
        }
                public void OutCardSound_Play()
        {
                _outCardSound.PostStateMachineEvent("play");
        }
                public void IntroSound_Off()
        {
                _introSound.PostStateMachineEvent("off");
        }
                /// <summary>
                /// Started by StartAnimation before the header animation.
                /// </summary>
                public void IntroSound_Play()
        {
                _introSound.PostStateMachineEvent("play");
        }
                public void ShowPackSound_Off()
        {
                _showPackSound.PostStateMachineEvent("off");
        }
                public void ShowPackSound_Play()
        {
                _showPackSound.PostStateMachineEvent("play");
        }
                public void OpenPackSound_Off()
        {
                _openPackSound.PostStateMachineEvent("off");
        }
                public void OpenPackSound_SoundOpenPack()
        {
                _openPackSound.PostStateMachineEvent("sound_open_pack");
        }
                public void OpenPackSound_SoundIntro2()
        {
                _openPackSound.PostStateMachineEvent("sound_intro2");
        }
                public void CardSlider_Off()
        {
                _cardSlider.PostStateMachineEvent("off");
        }
                /// <summary>
                /// Passed to the PackageAnimator as a callback in ShowCardsAnimation.
                /// </summary>
                public void CardSlider_Play()
        {
                _cardSlider.PostStateMachineEvent("play");
        }
                /// <summary>
                /// _getCardSound is attached to every AnimatedCard, so these events affect the
                /// sound that the cards share.
                /// </summary>
                public void GetCardSound_Off()
        {
                _getCardSound.PostStateMachineEvent("off");
        }
                public void GetCardSound_SoundOneCard()
        {
                _getCardSound.PostStateMachineEvent("sound_one_card");
        }
                public void GetCardSound_SoundTwoCard()
        {
                _getCardSound.PostStateMachineEvent("sound_two_card");
        }
                public void GetCardSound_SoundThreeCard()
        {
                _getCardSound.PostStateMachineEvent("sound_three_card");
        }
                public void GetCardSound_SoundFourCard()
        {
                _getCardSound.PostStateMachineEvent("sound_four_card");
        }
                public void GetCardSound_SoundFiveCard()
        {
                _getCardSound.PostStateMachineEvent("sound_five_card");
        }
                public void GetCardSound_SoundSixCard()
        {
                _getCardSound.PostStateMachineEvent("sound_six_card");
        }
                public void ClantasticSound_Off()
        {
                _clantasticSound.PostStateMachineEvent("off");
        }
                /// <summary>
                /// Played once, from the first Opened event.
                /// </summary>
                public void ClantasticSound_Play()
        {
                _clantasticSound.PostStateMachineEvent("play");
        }
        #endregion

        #endregion
    }
}
