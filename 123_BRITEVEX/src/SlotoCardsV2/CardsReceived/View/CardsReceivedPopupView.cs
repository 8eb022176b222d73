/*
 * Modal popup that presents a batch of received cards and reports how the user left it. SetData
 * must run first: it stores the auto-close flag, writes the ribbon text, binds the share checkbox
 * to a setting, and builds one hidden AnimatedCard per card, stacked at the _fakeHolder_0
 * position. StartAnimation then plays the headline transition and hands the cards to
 * PackageAnimator; once all are shown, OnAllCardsShown either closes at once or fades in the
 * button row and waits. Every close path ends in DoClose with a CardsReceivedPopupViewResult, and
 * paths other than CloseClick add the Share flag when the checkbox is ticked. Most public methods
 * only post one named event to a scene node's state machine.
 */
using SF.Common.UI.ModelView;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.DynamicFont.API;
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Model;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View
{
    /// <summary>
    /// Scene-backed modal popup view; the attribute binds it to its scene object, and the node
    /// fields below are resolved from that scene by id in InitializeComponents.
    /// </summary>
    [SceneResource("SlotoCardsVer2/Popups/LegacyCardsPackage/scenePackageOfCardsPopup@.object", ScreenConstructor.MODALWINDOW, SceneVersion.SLOTOCARDS_PERSONAL)]
    public class CardsReceivedPopupView : PopupV3<CardsReceivedPopupViewResult>, ICardsReceivedPopupView, IInnerCircleIndication
    {
        private readonly IUIFactory _factory;
        private readonly ICardsViewFactory _cardsViewFactory;
        /// <summary>
        /// Runs both the card reveal and the close animation; it is built on this popup's
        /// FramePulse.
        /// </summary>
        private readonly PackageAnimator _animator;
        /// <summary>
        /// One AnimatedCard per card passed to SetData, in input order; handed to the animator by
        /// StartAnimation and emptied only in OnDeinitialize.
        /// </summary>
        private readonly List<AnimatedCard> _cardAnimations;
        /// <summary>
        /// Copied from the view data; decides whether OnAllCardsShown closes by itself and lets
        /// AutoClose act at any time.
        /// </summary>
        private bool _autoClose;
        /// <summary>
        /// Set only in the manual path, after the button fade-in has finished; from then on
        /// AutoClose is allowed to close the popup.
        /// </summary>
        private bool _pendingClose;
        /// <summary>
        /// Becomes true when every card has been revealed; CloseClick reports sharing only after
        /// that point.
        /// </summary>
        private bool _shareWasShown;
        private InnerCircleIndication _innerCircleIndication;
        /// <summary>
        /// Binds the share checkbox to the setting from SetData; null until SetData runs, so every
        /// use goes through the null-conditional operator.
        /// </summary>
        private CheckBoxStateDecorator _checkBoxStateDecorator;

        #region public variable declarations

        /// <summary>
        /// Scene nodes resolved by id in InitializeComponents; the constructor body already relies
        /// on _pRASButton, _packOfCardsTxt and _numberOfCardsTxtnumberOfCardsTxt being found.
        /// </summary>
        public ControlNode _blueGlow;
        public ButtonNode _closeBtn;
        public ControlNode _headLine;
        public ControlNode _lucyPack;
        public ControlNode _fakeHolder_1;
        public ControlNode _fakeHolder_2;
        public ControlNode _fakeHolder_0;
        public ControlNode _aceButton;
        public ControlNode _pRASButton;
        public ControlNode _button;
        public ControlNode _outCardSound;
        public ControlNode _introSound;
        public ControlNode _ohYeahSound;
        public ControlNode _shineOnSound;
        public ControlNode _wowSound;
        public ControlNode _showPackSound;
        public ControlNode _openPackSound;
        public ControlNode _cardSlider;
        public ControlNode _getCardSound;
        public RenderTargetNode _wowRibbon_1;
        public RenderTargetNode _titleAnim;
        public RenderTargetNode _ribbon;
        public RenderTargetNode _ohYeahTitle;
        public ButtonNode _lucysPackBtn;
        public CheckBoxNode _ckx_share;
        public BitmapTextNode _checkboxText_shareWithFriends;
        public ButtonNode _checkBtn;
        public RenderStatesNode _packOfCardsTxt_texts;
        public RenderStatesNode _numberOfCardsTxt;
        public ContainerNode _card;
        public BitmapTextNode _btnText_checkItOut;
        public BitmapTextNode _packOfCardsTxt;
        public BitmapTextNode _numberOfCardsTxtnumberOfCardsTxt;
        public ContainerNode _cardContainer;
        public ContainerNode _packOfCardsTxt_textstexts;
        public ContainerNode _numberOfCardsTxttexts;
        public BitmapTextNode _packOfCardsTxt_recivedAcePack;
        public BitmapTextNode _packOfCardsTxt_stringAppearanceWow;
        public BitmapTextNode _packOfCardsTxt_stringAppearanceWowBigRibbon;
        public BitmapTextNode _numberOfCardsTxt_receivedCards;
        public BitmapTextNode _numberOfCardsTxt_cardAddedToAlbum;

        #endregion //public variable declarations

        #region constructors
        /// <summary>
        /// Keeps the factories, creates the animator and card list, attaches the inner-circle
        /// indicator and applies the dynamic font to the two ribbon text nodes.
        /// </summary>
        public CardsReceivedPopupView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager, IUIFactory factory, ICardsViewFactory cardsViewFactory,
            IDynamicFontBuilder fontBuilder)
            : base(rootNode, contentManager)
        {
            _factory = factory;
            _cardsViewFactory = cardsViewFactory;
            _animator = new PackageAnimator(FramePulse);
            _cardAnimations = new List<AnimatedCard>();
            // The indicator is created through the UI factory and parented under _pRASButton;
            // SetInnerCircleIndicationActive later toggles it.
            _innerCircleIndication = _factory.CreateAndInitialize<InnerCircleIndication>();
            _pRASButton.AddChild(_innerCircleIndication);
            // Both ribbon text nodes get the same dynamic font because SetRibbonText writes the
            // same string into both.
            fontBuilder.BuildMany(new[] { _numberOfCardsTxtnumberOfCardsTxt, _packOfCardsTxt }, DynamicFontType.FoundersRoundedSlotomaniaCommon);
        }
        #endregion //constructors

        /// <summary>
        /// Must be called before StartAnimation, since it fills _cardAnimations.
        /// InitializeAnimation appends without clearing, so a second call adds its cards to those
        /// already there.
        /// </summary>
        public void SetData(CardsReceivedViewData viewData)
        {
            _autoClose = viewData.IsAutoClose;
            // The card count is passed so the ribbon can pick the singular or counted text.
            SetRibbonText(viewData.RibbonText, viewData.Cards.Count);
            SetShareValueHolder(viewData.ShareValueHolder);
            InitializeAnimation(viewData.Cards);
        }

        /// <summary>
        /// Starts the intro sound plus either the shine-on or the oh-yeah sound, then drives the
        /// headline to the matching state. The returned task completes after the card reveal chain;
        /// CloseToken cancels both steps.
        /// </summary>
        public System.Threading.Tasks.Task StartAnimation(bool isShiny)
        {
            IntroSound_Play();
            string toState;
            if (isShiny)
            {
                ShineOnSound_SoundShineOn();
                toState = "ShowAppearanceShineOn";
            }
            else
            {
                OhYeahSound_SoundOhyeah();
                toState = "ShowAppearanceOhYeah";
            }

            // The card reveal is chained to the headline transition, so the cards start moving
            // only after the headline state change has completed.
            return _headLine.PostStateMachineEventAsync(toState, CloseToken).Then(() => ShowCardsAnimation(_cardAnimations), CloseToken);
        }

        /// <summary>
        /// Does nothing until one of two conditions holds: auto-close was requested in SetData, or
        /// the manual path has already shown the button. An early call is simply ignored and is not
        /// queued.
        /// </summary>
        public async void AutoClose()
        {
            if (_pendingClose || _autoClose)
            {
                await CloseWithAnim(CardsReceivedPopupViewResult.AutoClose);
            }
        }

        /// <summary>
        /// Subscribes the Opened handler and both button handlers; Dispose removes the same three.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            Opened += OnOpened;
            _checkBtn.Clicked += ButtonClick;
            _closeBtn.Clicked += CloseClick;
        }

        /// <summary>
        /// Drops the references to the card animations before base deinitialization.
        /// </summary>
        protected override void OnDeinitialize()
        {
            _cardAnimations.Clear();
            base.OnDeinitialize();
        }

        /// <summary>
        /// Every sound node gets "off" before unsubscribing, so no looping sound outlives the
        /// popup. CardSlider is not among them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            OutCardSound_Off();
            IntroSound_Off();
            OhYeahSound_Off();
            ShineOnSound_Off();
            WowSound_Off();
            ShowPackSound_Off();
            OpenPackSound_Off();
            GetCardSound_Off();
            Opened -= OnOpened;
            _checkBtn.Clicked -= ButtonClick;
            _closeBtn.Clicked -= CloseClick;
            // The decorator exists only if SetData ran, hence the null-conditional call.
            _checkBoxStateDecorator?.Dispose();

            // The node is detached from its parent only on an explicit dispose, not when called
            // with disposing false.
            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The back button closes exactly like the close button, with no close animation and the
        /// same share rule.
        /// </summary>
        protected override void OnBackButton()
        {
            CloseClick();
        }

        /// <summary>
        /// One-shot handler: it unsubscribes itself, then syncs the checkbox with the bound setting
        /// once the popup is open.
        /// </summary>
        private void OnOpened()
        {
            Opened -= OnOpened;
            _checkBoxStateDecorator?.UpdateCheckBoxState();
        }

        /// <summary>
        /// The decorator links the bool setting to _ckx_share; which side drives the other is
        /// decided inside the decorator.
        /// </summary>
        private void SetShareValueHolder(SettingProperty<bool> shareValueHolder)
        {
            // A new decorator is created on every SetData call. The previous one is disposed first.
            _checkBoxStateDecorator?.Dispose();
            _checkBoxStateDecorator = new CheckBoxStateDecorator(shareValueHolder, _ckx_share);
        }

        /// <summary>
        /// Starts from the model's own TextValue and replaces it for the two known default types.
        /// AcePackReceivedText takes the scene-authored ace text. SlotoCardsReceivedText with 3
        /// cards gives the received-cards template formatted with 3, while exactly 1 card gives the
        /// card-added-to-album text instead. Any other type keeps TextValue unchanged.
        /// </summary>
        private void SetRibbonText(CardsReceivedTextsModel ribbonTextModel, int cardsCount)
        {
            var ribbonText = ribbonTextModel.TextValue;

            switch (ribbonTextModel.TextType)
            {
                case RibbonDefaultTexts.AcePackReceivedText:
                    ribbonText = PackOfCardsTxtRecivedAcePackText;
                    break;

                case RibbonDefaultTexts.SlotoCardsReceivedText:
                    // The formatted string is built even when the count is 1 and is then discarded
                    // by the next line.
                    var cardsReceivedText = string.Format(NumberOfCardsTxtReceivedCardsText, cardsCount);
                    ribbonText = cardsCount == 1 ? NumberOfCardsTxtCardAddedToAlbumText : cardsReceivedText;
                    break;
            }

            // Both ribbon nodes receive the same text; which one is visible depends on the
            // headline state chosen in StartAnimation.
            _packOfCardsTxt.TextLineRenderer.Text = ribbonText;
            _numberOfCardsTxtnumberOfCardsTxt.TextLineRenderer.Text = ribbonText;
        }

        /// <summary>
        /// Each card starts hidden and ignores input, sits at the _fakeHolder_0 position, and gets
        /// an increasing draw order in input order. For example, three cards get draw orders 0, 1
        /// and 2. The animator later moves and reveals them.
        /// </summary>
        private void InitializeAnimation(IReadOnlyCollection<IndicatedCardViewData> cardsViewData)
        {
            var drawOrder = 0;

            foreach (var indicatedCardData in cardsViewData)
            {
                var animatedCard = _factory.CreateAndInitialize<AnimatedCard>();
                animatedCard.BlockEvents = true;
                animatedCard.Hidden = true;
                // All cards share the single _getCardSound node rather than owning their own
                // sound.
                animatedCard.AddSoundNode(_getCardSound);
                animatedCard.IsInnerCircle = indicatedCardData.IndicationViewData.IsInnerCircle;
                animatedCard.TransformModel.Position = _fakeHolder_0.TransformModel.Position;
                animatedCard.DrawOrder = drawOrder++;

                AddChild(animatedCard);
                _cardAnimations.Add(animatedCard);

                // The card view is a small, new-version indicated view picked by card type; it is
                // mounted into the animated card's container before its data is set.
                var cardView = _cardsViewFactory.CreateIndicatedCardView(indicatedCardData.CardViewData.CardType,
                    CardViewType.Small, CardViewVersion.New);
                animatedCard.CardContainer.AddChild(cardView.Node);
                cardView.SetData(indicatedCardData);
            }
        }

        /// <summary>
        /// Shows the blue glow, then computes the layout values for the animator. The target X is
        /// the X of _fakeHolder_1 truncated to int plus 120; for example, 400.7 becomes 400 and
        /// then 520. The mask half height is half of this popup's BoundingRect height. The method
        /// returns Unit so it fits the Then chain in StartAnimation.
        /// </summary>
        private async System.Threading.Tasks.Task<Unit> ShowCardsAnimation(IReadOnlyList<AnimatedCard> cardAnimations)
        {
            BlueGlow_ShowGlow();

            var fakeHolder1Position = (int) _fakeHolder_1.TransformModel.Position.X;
            var maskRectHalfHeight = BoundingRect.Height / 2;
            // небольшой отступ вправо
            var targetCenterXPosition = fakeHolder1Position + 120;

            // CardSlider_Play is handed to the animator as a callback, and OnAllCardsShown runs
            // only after the whole reveal completes, still under CloseToken.
            await _animator.ShowCardsAnimation(cardAnimations, maskRectHalfHeight, targetCenterXPosition, CardSlider_Play, null, this, CloseToken, true)
                .Then(OnAllCardsShown, CloseToken);

            return Unit.Nothing;
        }

        /// <summary>
        /// Closes immediately without the close animation. Share is reported only if the cards were
        /// all shown and the box is ticked, so ticking it mid-reveal gives CloseWithoutShare.
        /// </summary>
        private void CloseClick()
        {
            var result = _shareWasShown && _ckx_share.Checked
                ? CardsReceivedPopupViewResult.CloseWithShare
                : CardsReceivedPopupViewResult.CloseWithoutShare;

            DoClose(result);
        }

        /// <summary>
        /// Both click handlers are removed before the close animation is awaited, so a second tap
        /// on either button cannot start another close while this one runs.
        /// </summary>
        private async void ButtonClick()
        {
            _checkBtn.Clicked -= ButtonClick;
            _closeBtn.Clicked -= CloseClick;
            await CloseWithAnim(CardsReceivedPopupViewResult.OpenGallery);
        }

        /// <summary>
        /// Marks the reveal as finished, then branches on the auto-close flag.
        /// </summary>
        private async System.Threading.Tasks.Task<Unit> OnAllCardsShown()
        {
            _shareWasShown = true;

            if (_autoClose)
            {
                await CloseWithAnim(CardsReceivedPopupViewResult.AutoClose);
            }
            else
            {
                // _pendingClose is set only after the fade-in is awaited, so an AutoClose call
                // during the fade-in is ignored.
                await _button.PostStateMachineEventAsync("ShowButtonFadeIn");
                _pendingClose = true;
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Plays the card-out sound and waits for the close animation, then adds the Share flag
        /// when the box is ticked. Unlike CloseClick, it does not check _shareWasShown. For
        /// example, OpenGallery with the box ticked closes with OpenGallery | Share.
        /// </summary>
        private async System.Threading.Tasks.Task CloseWithAnim(CardsReceivedPopupViewResult result)
        {
            OutCardSound_Play();
            await _animator.ShowCloseAnimation(CloseToken);

            if (_ckx_share.Checked)
            {
                result |= CardsReceivedPopupViewResult.Share;
            }

            DoClose(result);
        }

        /// <summary>
        /// Shows or hides the indicator that the constructor attached under _pRASButton.
        /// </summary>
        public void SetInnerCircleIndicationActive(bool active)
        {
            _innerCircleIndication.SetActive(active);
        }

        /// <summary>
        /// Each of the following helpers posts one fixed event to one scene node's state machine
        /// and returns without waiting for the transition.
        /// </summary>
        public void BlueGlow_HideGlow()
        {
            _blueGlow.PostStateMachineEvent("HideGlow");
        }

        public void BlueGlow_ShowGlow()
        {
            // Called at the start of ShowCardsAnimation.
            _blueGlow.PostStateMachineEvent("ShowGlow");
        }

        /// <summary>
        /// These close-button events include hover variants with and without sound.
        /// </summary>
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
        /// The headline states below match the ribbon variants in the scene; StartAnimation posts
        /// its state through the async call rather than through these helpers.
        /// </summary>
        public void HeadLine_HideHeadLine()
        {
            _headLine.PostStateMachineEvent("HideHeadLine");
        }

        public void HeadLine_ShowAppearanceWow()
        {
            _headLine.PostStateMachineEvent("ShowAppearanceWow");
        }

        public void HeadLine_ShowAppearanceWowBigRibbon()
        {
            _headLine.PostStateMachineEvent("ShowAppearanceWowBigRibbon");
        }

        public void HeadLine_ShowAppearanceOhYeah()
        {
            _headLine.PostStateMachineEvent("ShowAppearanceOhYeah");
        }

        public void HeadLine_ShowAppearanceShineOn()
        {
            _headLine.PostStateMachineEvent("ShowAppearanceShineOn");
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

        public void Button_HideButton()
        {
            _button.PostStateMachineEvent("HideButton");
        }

        /// <summary>
        /// Posts the same event that OnAllCardsShown awaits, but without awaiting it and without
        /// setting _pendingClose.
        /// </summary>
        public void Button_ShowButtonFadeIn()
        {
            _button.PostStateMachineEvent("ShowButtonFadeIn");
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

        /// <summary>
        /// Dispose posts "off" to this node; CloseWithAnim posts "play".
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
        /// Played first by StartAnimation, whichever headline branch it takes.
        /// </summary>
        public void IntroSound_Play()
        {
            _introSound.PostStateMachineEvent("play");
        }

        public void OhYeahSound_Off()
        {
            _ohYeahSound.PostStateMachineEvent("off");
        }

        /// <summary>
        /// The sound nodes accept several named events; only some of them are posted from within
        /// this class.
        /// </summary>
        public void OhYeahSound_Start()
        {
            _ohYeahSound.PostStateMachineEvent("start");
        }

        public void OhYeahSound_SoundOhyeah()
        {
            // Posted by StartAnimation in its non-shiny branch.
            _ohYeahSound.PostStateMachineEvent("sound_ohyeah");
        }

        public void OhYeahSound_SoundRibbon()
        {
            _ohYeahSound.PostStateMachineEvent("sound_ribbon");
        }

        public void ShineOnSound_Off()
        {
            _shineOnSound.PostStateMachineEvent("off");
        }

        public void ShineOnSound_Start()
        {
            _shineOnSound.PostStateMachineEvent("start");
        }

        public void ShineOnSound_SoundShineOn()
        {
            // Posted by StartAnimation in its shiny branch.
            _shineOnSound.PostStateMachineEvent("sound_shineOn");
        }

        public void ShineOnSound_SoundRibbon()
        {
            _shineOnSound.PostStateMachineEvent("sound_ribbon");
        }

        public void WowSound_Off()
        {
            _wowSound.PostStateMachineEvent("off");
        }

        public void WowSound_Start()
        {
            _wowSound.PostStateMachineEvent("start");
        }

        public void WowSound_SoundWow()
        {
            _wowSound.PostStateMachineEvent("sound_wow");
        }

        public void WowSound_SoundRibbon()
        {
            _wowSound.PostStateMachineEvent("sound_ribbon");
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

        /// <summary>
        /// Dispose does not call this, so the slider sound is left as it is when the popup goes
        /// away.
        /// </summary>
        public void CardSlider_Off()
        {
            _cardSlider.PostStateMachineEvent("off");
        }

        public void CardSlider_Play()
        {
            // Passed to the animator as a callback in ShowCardsAnimation.
            _cardSlider.PostStateMachineEvent("play");
        }

        public void GetCardSound_Off()
        {
            _getCardSound.PostStateMachineEvent("off");
        }

        /// <summary>
        /// Separate events exist for counts one to six; nothing in this class chooses among them.
        /// </summary>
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

        /// <summary>
        /// Resolves every node field by scene id. Nested lookups search inside parents found
        /// earlier, so a parent's line must stay above its children's. The base implementation runs
        /// last, after all fields are assigned.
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
            _aceButton = _sceneObject.FindById<ControlNode>("aceButton");
            _pRASButton = _sceneObject.FindById<ControlNode>("PRASButton");
            _button = _sceneObject.FindById<ControlNode>("Button");
            _outCardSound = _sceneObject.FindById<ControlNode>("OutCardSound");
            _introSound = _sceneObject.FindById<ControlNode>("IntroSound");
            _ohYeahSound = _sceneObject.FindById<ControlNode>("OhYeahSound");
            _shineOnSound = _sceneObject.FindById<ControlNode>("ShineOnSound");
            _wowSound = _sceneObject.FindById<ControlNode>("WowSound");
            _showPackSound = _sceneObject.FindById<ControlNode>("ShowPackSound");
            _openPackSound = _sceneObject.FindById<ControlNode>("OpenPackSound");
            _cardSlider = _sceneObject.FindById<ControlNode>("CardSlider");
            _getCardSound = _sceneObject.FindById<ControlNode>("GetCardSound");
            // These four are searched within _headLine, not the whole scene.
            _wowRibbon_1 = _headLine.FindById<RenderTargetNode>("WowRibbon_1");
            _titleAnim = _headLine.FindById<RenderTargetNode>("TitleAnim");
            _ribbon = _headLine.FindById<RenderTargetNode>("Ribbon");
            _ohYeahTitle = _headLine.FindById<RenderTargetNode>("OhYeahTitle");
            _lucysPackBtn = _lucyPack.FindById<ButtonNode>("LucysPackBtn");
            // The checkbox, its label and the check button live under the _button node, so fading
            // that node in reveals all three.
            _ckx_share = _button.FindById<CheckBoxNode>("ckx_share");
            _checkboxText_shareWithFriends = _button.FindById<BitmapTextNode>("checkboxText_shareWithFriends");
            _checkBtn = _button.FindById<ButtonNode>("CheckBtn");
            _packOfCardsTxt_texts = _wowRibbon_1.FindById<RenderStatesNode>("packOfCardsTxt_texts");
            _numberOfCardsTxt = _ribbon.FindById<RenderStatesNode>("numberOfCardsTxt");
            _card = _lucysPackBtn.FindById<ContainerNode>("card");
            _btnText_checkItOut = _checkBtn.FindById<BitmapTextNode>("btnText_checkItOut");
            _packOfCardsTxt = _packOfCardsTxt_texts.FindById<BitmapTextNode>("packOfCardsTxt");
            // The same id, numberOfCardsTxt, is used at two levels; the parent node decides which
            // one is found.
            _numberOfCardsTxtnumberOfCardsTxt = _numberOfCardsTxt.FindById<BitmapTextNode>("numberOfCardsTxt");
            _cardContainer = _card.FindById<ContainerNode>("CardContainer");
            // The id "texts" occurs under two parents and is resolved separately for each.
            _packOfCardsTxt_textstexts = _packOfCardsTxt_texts.FindById<ContainerNode>("texts");
            _numberOfCardsTxttexts = _numberOfCardsTxt.FindById<ContainerNode>("texts");
            _packOfCardsTxt_recivedAcePack = _packOfCardsTxt_textstexts.FindById<BitmapTextNode>("packOfCardsTxt_recivedAcePack");
            _packOfCardsTxt_stringAppearanceWow = _packOfCardsTxt_textstexts.FindById<BitmapTextNode>("packOfCardsTxt_stringAppearanceWow");
            _packOfCardsTxt_stringAppearanceWowBigRibbon = _packOfCardsTxt_textstexts.FindById<BitmapTextNode>("packOfCardsTxt_stringAppearanceWowBigRibbon");
            _numberOfCardsTxt_receivedCards = _numberOfCardsTxttexts.FindById<BitmapTextNode>("numberOfCardsTxt_receivedCards");
            _numberOfCardsTxt_cardAddedToAlbum = _numberOfCardsTxttexts.FindById<BitmapTextNode>("numberOfCardsTxt_cardAddedToAlbum");
            base.InitializeComponents();
        }

        /// <summary>
        /// Reads the text authored in the scene node, so the ribbon can reuse it instead of a
        /// hard-coded string.
        /// </summary>
        public string PackOfCardsTxtRecivedAcePackText
        {
            get { return TextHelpers.GetVisualText(_packOfCardsTxt_recivedAcePack); }
        }

        public string PackOfCardsTxtStringAppearanceWowText
        {
            get { return TextHelpers.GetVisualText(_packOfCardsTxt_stringAppearanceWow); }
        }

        public string PackOfCardsTxtStringAppearanceWowBigRibbonText
        {
            get { return TextHelpers.GetVisualText(_packOfCardsTxt_stringAppearanceWowBigRibbon); }
        }

        /// <summary>
        /// Used in SetRibbonText as a composite format string with the card count as its only
        /// argument.
        /// </summary>
        public string NumberOfCardsTxtReceivedCardsText
        {
            get { return TextHelpers.GetVisualText(_numberOfCardsTxt_receivedCards); }
        }

        /// <summary>
        /// Used as the ribbon text when exactly one card was received.
        /// </summary>
        public string NumberOfCardsTxtCardAddedToAlbumText
        {
            get { return TextHelpers.GetVisualText(_numberOfCardsTxt_cardAddedToAlbum); }
        }
    }
}
