/*
 * Shows a received pack of cards as a popup and reports how the user left it through a
 * CardsReceivedPopupViewResult flag value. SetData fills the ribbon text, binds the share checkbox
 * to a setting, and builds one hidden AnimatedCard per received card plus a static preview of the
 * first card inside the pack. StartAnimation plays the title and the pack appearance. A pack
 * click, or AutoClose, opens the pack and slides the cards out through PackageAnimator, and
 * OnAllCardsShown then closes, shows the ace button's final animation, or fades in the button row.
 * SetData must run before StartAnimation or any pack click, since both rely on _viewData and
 * _cardAnimations, and scene nodes come from InitializeComponents.
 */
using IAutoClosable = BRITEVEX.DynamicFont.API.IAutoClosable;
using SF.Common.UI.ModelView;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Navigation;
using SF.Common.Services;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.SFCommon;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.Segmentation.Api;
using BRITEVEX.Segmentation.Api.Facade;
using BRITEVEX.SlotoCardsV2.AceChallenge.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Util;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View
{
    [MultiSceneResource(
        "SlotoCardsVer2/Popups/CardsPackage/scenePackageOfCardsPopup@.object",
        "SlotoCardsVer2/Popups/CardsPackage/sceneAcePackageOfCardsPopup@.object"
    )]
    [SceneResource(
        "SlotoCardsVer2/Popups/CardsPackage/sceneAcePackageOfCardsPopup@.object"
    )]
    public class CardsReceivedPackagePopupView : PopupV3<CardsReceivedPopupViewResult>, IAutoClosable, ICardsReceivedPopupView, IPlayebleAceAnimation, IInnerCircleIndication
    {
        /// <summary>
        /// Creates the AnimatedCard nodes, the ace button and the inner circle indication, each
        /// through CreateAndInitialize.
        /// </summary>
        private readonly IUIFactory _factory;
        private readonly ICardsViewFactory _cardsViewFactory;
        /// <summary>
        /// Runs the spin particle flight toward the ace button in PlayAceParticleAnimation.
        /// </summary>
        private readonly AceSpinIndicationAnimator _aceSpinIndicationAnimator;
        /// <summary>
        /// Plays the card slide sequence and the closing animation, both cancelled through
        /// CloseToken.
        /// </summary>
        private readonly PackageAnimator _animator;
        /// <summary>
        /// Holds one AnimatedCard per entry of viewData.Cards, in the same order, each also added
        /// as a child of this popup; PackageClick reveals index 0 and OnDeinitialize detaches and
        /// clears them all.
        /// </summary>
        private readonly List<AnimatedCard> _cardAnimations;
        /// <summary>
        /// Provides the pauses after the ace button appears and after the last card's particle
        /// animation.
        /// </summary>
        private readonly IDelayWrapper _delayWrapper;

        /// <summary>
        /// Taken from view data in SetData or forced on by AutoClose; OnAllCardsShown reads it to
        /// close at once with the AutoClose result.
        /// </summary>
        private bool _autoClose;
        /// <summary>
        /// Set when pack opening starts so a later AutoClose does not start a second opening.
        /// </summary>
        private bool _onPackClicked;
        /// <summary>
        /// Becomes true only after every card has been shown; CloseClick adds Share only once this
        /// is set.
        /// </summary>
        private bool _shareWasShown;

        /// <summary>
        /// Created in the constructor and attached under the _aceButton scene node; its static
        /// button opens the ace game.
        /// </summary>
        private AceItButton aceButtonNode;
        private InnerCircleIndication _innerCircleIndication;
        /// <summary>
        /// Kept from SetData for the ShowAceButton flag, the spins map, the spin total and the last
        /// card id.
        /// </summary>
        private CardsReceivedViewData _viewData;
        /// <summary>
        /// Binds _ckx_share to the share setting; replaced and disposed on each SetData and
        /// disposed with the view.
        /// </summary>
        private CheckBoxStateDecorator _checkBoxStateDecorator;

        public const int SceneDefault = 0;
        public const int SceneAce = 1;

        /// <summary>
        /// The body uses scene fields such as _aceButton, _pRASButton and the ribbon text nodes, so
        /// they must already be assigned by InitializeComponents when it runs.
        /// </summary>
        public CardsReceivedPackagePopupView(ContainerNode rootNode, IHierarchicContentManager contentManager
            , IUIFactory factory, AceSpinIndicationAnimator aceSpinIndicationAnimator
            , IDelayWrapper delayWrapper, ICardsViewFactory cardsViewFactory, IDynamicFontBuilder fontBuilder)
            : base(rootNode, contentManager)
        {
            _factory = factory;
            _aceSpinIndicationAnimator = aceSpinIndicationAnimator;
            // The animator is driven by this view's FramePulse.
            _animator = new PackageAnimator(FramePulse);
            _cardAnimations = new List<AnimatedCard>();
            _delayWrapper = delayWrapper;
            _cardsViewFactory = cardsViewFactory;

            aceButtonNode = _factory.CreateAndInitialize<AceItButton>();
            _aceButton.AddChild(aceButtonNode);
            _innerCircleIndication = _factory.CreateAndInitialize<InnerCircleIndication>();
            _pRASButton.AddChild(_innerCircleIndication);

            // SetRibbonText later writes the same runtime string into both of these text nodes, so
            // both get a dynamic default text font here.
            fontBuilder.BuildMany(new[] {_numberOfCardsTxtnumberOfCardsTxt, _packOfCardsTxt}, DynamicFontType.DefaultText);
        }

        /// <summary>
        /// Stores the view data, then sets the ribbon, the share binding and the card animations in
        /// that order; Cards must not be empty, because InitializeAnimation takes its first
        /// element.
        /// </summary>
        public void SetData(CardsReceivedViewData viewData)
        {
            _viewData = viewData;
            _autoClose = viewData.IsAutoClose;

            SetRibbonText(viewData.RibbonText, viewData.Cards.Count);
            SetShareValueHolder(viewData.ShareValueHolder);
            InitializeAnimation(viewData.Cards);
        }

        /// <summary>
        /// Starts the intro sound, then plays the title state and, once that finishes, chains the
        /// pack appearance on CloseToken; the returned task follows that whole chain.
        /// </summary>
        public Task StartAnimation(bool isShiny)
        {
            IntroSound_Play();

            return ShowPackageTitle(isShiny)
                .Then(ShowPackage, CloseToken);
        }

        /// <summary>
        /// Does nothing once the pack has been opened; otherwise forces the auto close path and
        /// opens the pack as if it had been clicked.
        /// </summary>
        public void AutoClose()
        {
            if (_onPackClicked)
                return;

            _autoClose = true;
            PackageClick();
        }

        /// <summary>
        /// Button handlers are attached here after the base initialization; Unsubscribe removes
        /// them again on dispose or when a closing animation starts.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            Subscribe();
        }

        /// <summary>
        /// Each animated card is removed from whatever container holds it before the list is
        /// cleared, so no card nodes stay in the scene after deinitialization.
        /// </summary>
        protected override void OnDeinitialize()
        {
            _cardAnimations.Each(c => (c.Parent as ContainerNode)?.RemoveChild(c));
            _cardAnimations.Clear();

            base.OnDeinitialize();
        }

        /// <summary>
        /// On an explicit dispose, handlers are detached, the checkbox binding is disposed and the
        /// view leaves its parent before the base dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unsubscribe();
                _checkBoxStateDecorator?.Dispose();
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The back button behaves exactly like the close button, including the Share check.
        /// </summary>
        protected override void OnBackButton()
        {
            CloseClick();
        }

        private void Subscribe()
        {
            // PackageClick detaches itself from this event after the first click, so Unsubscribe
            // later only removes what is still attached.
            _lucysPackBtn.Clicked += PackageClick;
            _checkBtn.Clicked += ButtonClick;
            _closeBtn.Clicked += CloseClick;
            aceButtonNode.AceButtonStatic.Clicked += AceMachineButtonClick;
        }

        private void Unsubscribe()
        {
            _lucysPackBtn.Clicked -= PackageClick;
            _checkBtn.Clicked -= ButtonClick;
            _closeBtn.Clicked -= CloseClick;
            aceButtonNode.AceButtonStatic.Clicked -= AceMachineButtonClick;
        }

        #region Animation

        /// <summary>
        /// isShiny chooses both the title state and its matching sound: ShowAppearanceShineOn with
        /// the shine-on sound, otherwise ShowAppearanceWow with the wow sound.
        /// </summary>
        private Task ShowPackageTitle(bool isShiny)
        {
            string state;
            if (isShiny)
            {
                state = "ShowAppearanceShineOn";
                ShineOnSound_SoundShineOn();
            }
            else
            {
                state = "ShowAppearanceWow";
                WowSound_Start();
            }
            return _headLine.PostStateMachineEventAsync(state, CloseToken);
        }

        /// <summary>
        /// Shows the glow and plays the pack sound, then waits for the pack appearance state; it
        /// returns Unit so it can be chained with Then.
        /// </summary>
        private async Task<Unit> ShowPackage()
        {
            BlueGlow_ShowGlow();
            ShowPackSound_Play();
            await _lucyPack.PostStateMachineEventAsync("ShowAppearanceLucyPack", CloseToken);
            return Unit.Nothing;
        }

        private void SetShareValueHolder(SettingProperty<bool> shareValueHolder)
        {
            // This is replaced on every SetData. The previous decorator is disposed first.
            _checkBoxStateDecorator?.Dispose();
            _checkBoxStateDecorator = new CheckBoxStateDecorator(shareValueHolder, _ckx_share);
        }

        #endregion

        /// <summary>
        /// The text type picks the string: the ace pack type uses the scene's ace pack text, the
        /// cards received type uses the card-added text for exactly one card or the received-cards
        /// template formatted with the count, and any other type keeps TextValue.
        /// </summary>
        private void SetRibbonText(CardsReceivedTextsModel ribbonTextModel, int cardsCount)
        {
            var value = ribbonTextModel.TextValue;
            switch (ribbonTextModel.TextType)
            {
                case RibbonDefaultTexts.AcePackReceivedText:
                    value = PackOfCardsTxtRecivedAcePackText;
                    break;
                case RibbonDefaultTexts.SlotoCardsReceivedText:
                    // For example, with 3 cards, a template holding a {0} placeholder has 3 put in
                    // its place; the formatted string is built even when the count is 1 and then
                    // not used.
                    var boldedCardCountText = string.Format(NumberOfCardsTxtReceivedCardsText, cardsCount);
                    value = cardsCount == 1 ? NumberOfCardsTxtCardAddedToAlbumText : boldedCardCountText;
                    break;
            }
            // Both ribbon text nodes always receive the same string, so whichever the active scene
            // state shows has the right text.
            _packOfCardsTxt.TextLineRenderer.Text = _numberOfCardsTxtnumberOfCardsTxt.TextLineRenderer.Text = value;
        }

        /// <summary>
        /// Each card gets a hidden, input-blocking AnimatedCard that starts at _fakeHolder_0 and
        /// carries a small card view with that card's data, plus the get-card sound node and its
        /// ace and inner circle flags.
        /// </summary>
        private void InitializeAnimation(IReadOnlyCollection<IndicatedCardViewData> cardsViewData)
        {
            var drawOrder = 0;
            foreach (var data in cardsViewData)
            {
                var animation = _factory.CreateAndInitialize<AnimatedCard>();
                animation.BlockEvents = true;
                animation.Hidden = true;
                animation.AddSoundNode(_getCardSound);
                animation.TransformModel.Position = _fakeHolder_0.TransformModel.Position;
                // Draw order follows list order, 0, 1, 2 and so on, for the first, second and
                // third card.
                animation.DrawOrder = drawOrder++;
                animation.CardId = data.CardId;
                // Only cards of type Ace get IsAce.
                animation.IsAce = data.CardViewData.CardType == SlotoCardType.Ace;
                animation.IsInnerCircle = data.IndicationViewData.IsInnerCircle;

                AddChild(animation);
                _cardAnimations.Add(animation);

                var cardView = _cardsViewFactory.CreateIndicatedCardView(data.CardViewData.CardType,
                    CardViewType.Small, CardViewVersion.New);
                animation.CardContainer.AddChild(cardView.Node);
                cardView.SetData(data);
            }

            // The first card is also shown as a static preview inside the pack; PackageClick hides
            // this preview when the animated cards take over.
            var shownCard = cardsViewData.First();
            var card = _cardsViewFactory.CreateIndicatedCardView(shownCard.CardViewData.CardType,
                CardViewType.Small, CardViewVersion.New);
            _cardContainer.AddChild(card.Node);
            card.SetData(shownCard);
        }

        /// <summary>
        /// Switches the inner circle indication under the PRAS button on or off.
        /// </summary>
        public void SetInnerCircleIndicationActive(bool active)
        {
            _innerCircleIndication.SetActive(active);
        }

        /// <summary>
        /// Does nothing unless the view data asks for the ace button; after the button becomes
        /// visible it stops if closing was requested, otherwise it waits transitionDelay.
        /// </summary>
        public async Task ShowAceButton(int transitionDelay)
        {
            if (!_viewData.ShowAceButton)
                return;

            await aceButtonNode.SetVisible(true, CloseToken);
            if (CloseToken.IsCancellationRequested)
                return;

            await _delayWrapper.Delay(transitionDelay);
        }

        /// <summary>
        /// Runs only when the ace button is shown and a spins map exists; a card found in the map
        /// sends the spin total flying from its start position to the ace button, passing 1000f to
        /// the animator.
        /// </summary>
        public async Task PlayAceParticleAnimation(int cardId, int lastTransitionDelay)
        {
            if (_viewData.ShowAceButton && _viewData.SpinsMap != null)
            {
                if (_viewData.SpinsMap.Map.TryGetValue(cardId, out var startPosition))
                    await _aceSpinIndicationAnimator.Animate(aceButtonNode, _viewData.SpinsTotalAmount, startPosition, 1000f, CloseToken);

                // The extra delay applies only to the last card, and it applies even when that
                // card has no entry in the spins map.
                var lastCard = _viewData?.Cards?.Last();
                if (lastCard != null && lastCard.CardId == cardId)
                    await _delayWrapper.Delay(lastTransitionDelay);
            }
        }

        /// <summary>
        /// The slide uses the popup's full bounding height and a target X of _fakeHolder_1's X
        /// truncated to int plus 120; for example, X 340.7 gives 460, and OnAllCardsShown runs when
        /// the slide completes.
        /// </summary>
        private async Task ShowCardsAnimation(IReadOnlyList<AnimatedCard> cardAnimations)
        {
            var cardHeight = BoundingRect.Height;
            var targetX = (int) _fakeHolder_1.TransformModel.Position.X + 120;
            // This view is passed twice, once for each of the two arguments after the slider sound
            // callback.
            await _animator.ShowCardsAnimation(cardAnimations, cardHeight, targetX,
                    CardSlider_Play, this, this, CloseToken)
                .Then(OnAllCardsShown, CloseToken);
        }

        #region Actions

        /// <summary>
        /// Runs at most once: it marks the pack as opened and detaches itself before awaiting, so a
        /// second click or AutoClose cannot open the pack again.
        /// </summary>
        private async void PackageClick()
        {
            _onPackClicked = true;
            _lucysPackBtn.Clicked -= PackageClick;
            OpenPackSound_SoundOpenPack();

            await _lucysPackBtn.PostStateMachineEventAsync("Open", CloseToken);
            // If the popup started closing during the open animation, the cards are not revealed.
            if (CloseToken.IsCancellationRequested)
                return;

            // The static preview is swapped for the first animated card at the same moment, so the
            // visible first card does not disappear.
            _card.Hidden = true;
            _cardAnimations[0].Hidden = false;

            await ShowCardsAnimation(_cardAnimations);
        }

        /// <summary>
        /// Closes at once without the closing animation; Share is added only when the share stage
        /// was reached and the box is checked.
        /// </summary>
        private void CloseClick()
        {
            DoClose(_shareWasShown && _ckx_share.Checked ? CardsReceivedPopupViewResult.Share : CardsReceivedPopupViewResult.Default);
        }

        /// <summary>
        /// Handlers are removed first so no other button can start a second close while the closing
        /// animation plays.
        /// </summary>
        private async void ButtonClick()
        {
            Unsubscribe();
            await CloseWithAnim(CardsReceivedPopupViewResult.OpenGallery);
        }

        /// <summary>
        /// Handlers are removed first, as in ButtonClick, before closing with the open ace game
        /// result.
        /// </summary>
        private async void AceMachineButtonClick()
        {
            Unsubscribe();
            await CloseWithAnim(CardsReceivedPopupViewResult.OpenAceGame);
        }

        /// <summary>
        /// Marks the share stage as reached, then takes exactly one of three paths: auto close, the
        /// ace button's final animation, or fading in the button row with the share checkbox and
        /// check button.
        /// </summary>
        private async Task<Unit> OnAllCardsShown()
        {
            _shareWasShown = true;

            if (_autoClose)
            {
                await CloseWithAnim(CardsReceivedPopupViewResult.AutoClose);
            }
            else if (_viewData.ShowAceButton)
            {
                //even if share switch is on - disable sharing
                _ckx_share.Checked = false;
                aceButtonNode.ShowFinalAnimation();
            }
            else
            {
                await _button.PostStateMachineEventAsync("ShowButtonFadeIn", CloseToken);
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Plays the card-out sound and waits for the closing animation, then adds the Share flag
        /// if the box is checked; for example, OpenGallery with the box checked gives OpenGallery
        /// combined with Share.
        /// </summary>
        private async Task CloseWithAnim(CardsReceivedPopupViewResult result)
        {
            OutCardSound_Play();
            await _animator.ShowCloseAnimation(CloseToken);

            // In the ace path the box was cleared in OnAllCardsShown, so Share is added there only
            // if the user checked it again.
            if (_ckx_share.Checked)
                result |= CardsReceivedPopupViewResult.Share;

            DoClose(result);
        }

        #endregion

        #region SoundGeneratedCode
        /// <summary>
        /// Each method in this region posts one fixed event name to one scene node's state machine;
        /// the popup itself calls only some of them, such as IntroSound_Play, BlueGlow_ShowGlow and
        /// OutCardSound_Play.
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

        public void IntroSound_Play()
        {
            _introSound.PostStateMachineEvent("play");
        }

        public void OhYeahSound_Off()
        {
            _ohYeahSound.PostStateMachineEvent("off");
        }

        public void OhYeahSound_Start()
        {
            _ohYeahSound.PostStateMachineEvent("start");
        }

        public void OhYeahSound_SoundOhyeah()
        {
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

        public void CardSlider_Off()
        {
            _cardSlider.PostStateMachineEvent("off");
        }

        public void CardSlider_Play()
        {
            _cardSlider.PostStateMachineEvent("play");
        }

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
#endregion
        /// <summary>
        /// Parents are looked up before their children, because nodes such as _wowRibbon_1,
        /// _lucysPackBtn and _ckx_share are found inside _headLine, _lucyPack and _button; the base
        /// call comes last.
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
            _wowRibbon_1 = _headLine.FindById<RenderTargetNode>("WowRibbon_1");
            _titleAnim = _headLine.FindById<RenderTargetNode>("TitleAnim");
            _ribbon = _headLine.FindById<RenderTargetNode>("Ribbon");
            _ohYeahTitle = _headLine.FindById<RenderTargetNode>("OhYeahTitle");
            _lucysPackBtn = _lucyPack.FindById<ButtonNode>("LucysPackBtn");
            _ckx_share = _button.FindById<CheckBoxNode>("ckx_share");
            _checkboxText_shareWithFriends = _button.FindById<BitmapTextNode>("checkboxText_shareWithFriends");
            _checkBtn = _button.FindById<ButtonNode>("CheckBtn");
            _packOfCardsTxt_texts = _wowRibbon_1.FindById<RenderStatesNode>("packOfCardsTxt_texts");
            _numberOfCardsTxt = _ribbon.FindById<RenderStatesNode>("numberOfCardsTxt");
            // The pack's static preview card, hidden by PackageClick.
            _card = _lucysPackBtn.FindById<ContainerNode>("card");
            _btnText_checkItOut = _checkBtn.FindById<BitmapTextNode>("btnText_checkItOut");
            _packOfCardsTxt = _packOfCardsTxt_texts.FindById<BitmapTextNode>("packOfCardsTxt");
            _numberOfCardsTxtnumberOfCardsTxt = _numberOfCardsTxt.FindById<BitmapTextNode>("numberOfCardsTxt");
            _cardContainer = _card.FindById<ContainerNode>("CardContainer");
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
        /// The ribbon template strings below are read from text nodes in the scene, so changing the
        /// scene text changes what SetRibbonText writes.
        /// </summary>
        public string PackOfCardsTxtRecivedAcePackText
        {
            get
            {
                return _packOfCardsTxt_recivedAcePack.GetVisualText();
            }
        }

        public string PackOfCardsTxtStringAppearanceWowText
        {
            get
            {
                return _packOfCardsTxt_stringAppearanceWow.GetVisualText();
            }
        }

        public string PackOfCardsTxtStringAppearanceWowBigRibbonText
        {
            get
            {
                return _packOfCardsTxt_stringAppearanceWowBigRibbon.GetVisualText();
            }
        }

        public string NumberOfCardsTxtReceivedCardsText
        {
            get
            {
                return _numberOfCardsTxt_receivedCards.GetVisualText();
            }
        }

        public string NumberOfCardsTxtCardAddedToAlbumText
        {
            get
            {
                return _numberOfCardsTxt_cardAddedToAlbum.GetVisualText();
            }
        }
#pragma warning disable 0169, 0649
        /// <summary>
        /// Each field is assigned in InitializeComponents from the scene node whose id matches its
        /// name without the underscore prefix.
        /// </summary>
        public ControlNode _blueGlow;
        public ButtonNode _closeBtn;
        public ControlNode _headLine;
        public ControlNode _lucyPack;
        /// <summary>
        /// Its X position, plus 120, sets the horizontal target of the card slide.
        /// </summary>
        public ControlNode _fakeHolder_1;
        public ControlNode _fakeHolder_2;
        /// <summary>
        /// Every animated card starts at this node's position.
        /// </summary>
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
        /// <summary>
        /// Its Checked state decides whether Share is added to the close result.
        /// </summary>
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
#pragma warning restore 0169, 0649
    }
}
