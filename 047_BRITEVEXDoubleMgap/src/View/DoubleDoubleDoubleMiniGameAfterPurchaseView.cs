/*
 * Drives a three-reel mini game popup. InitializeComponents looks up each named node of the scene
 * once, and the rest of the class turns a caller's requests into text writes, enable flags and
 * named state-machine events on those nodes. Input flows the other way through Subscribe, which
 * forwards button clicks, a scene event and downward swipes to plain Action events. Most methods
 * post an event and return at once; the few that return a Task let the caller await an animation
 * or a fixed pause. The node fields are null until InitializeComponents assigns them, so Subscribe
 * and the other members rely on it having run first.
 */
using Monosyne;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Input;
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using Monosyne.Components;
using System.Collections.Generic;
using Monosyne.Visual.StateMachines.StateMachineImplementation;
using ContentSystem.Scenes;
using PaymentPageTemplate.API;
using Monosyne.Visual.StateMachines;
using Monosyne.Renderers;
using BRITEVEX.Shared.PerksPlus.View;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.DoubleMgap.View
{
    /// <summary>
    /// Binds the view to the named scene asset. Every id string used in InitializeComponents must
    /// exist in that scene's node tree, so renaming a node in the scene means changing the matching
    /// string here.
    /// </summary>
    [SceneResource("LuckySpin/scene@_new.object", ScreenConstructor.GameUI, SceneVersion.New)]
    public class DoubleDoubleDoubleMiniGameAfterPurchaseView : PopupV3<Unit>, IDoubleMiniGameAfterPurchaseMultipliersView, IDoubleMiniGameAfterPurchaseJackpotMultiplierView, IPerksPlusView, IDoubleMiniGameAfterPurchaseView, IDoubleMiniGameAfterPurchaseDoubleSpinView
  {
    private readonly ICurrencyFormatter _currencyFormatter;
    /// <summary>
    /// Public node references. Each starts null and is set once in InitializeComponents by an id
    /// lookup, either in the scene root or inside a parent node found earlier in that method. They
    /// are plain public fields, so other code can read or replace them directly.
    /// </summary>
    public ControlNode _luckyBackground;
    public ControlNode _info;
    public ControlNode _machine;
    public ControlNode _cursor;
    public ButtonNode _closeBtn;
    public ControlNode _stampsCardsIndication;
    public ControlNode _cYPpromotionIndication;
    public ControlNode _extraBenefitsBoxContainer;
    public ControlNode _coinsBounds;
    public MultilineBitmapTextNode _instrTxt1;
    public MultilineBitmapTextNode _instrTxt;
    public ControlNode _panelAnim;
    public ControlNode _spinInfoDrawOrder;
    public ButtonNode _btn;
    public MultilineBitmapTextNode _offerBottomTxt;
    public BitmapTextNode _shareFreeCoinsTxt;
    public MultilineBitmapTextNode _offerMiddleTxt;
    public MultilineBitmapTextNode _offerTopTxt;
    public MultilineBitmapTextNode _oppsText;
    public ButtonNode _btnSpinTwicePurchase;
    public ButtonNode _btnSpinTwicePurchaseSBucks;
    public MultilineBitmapTextNode _txtMultiply2Spins;
    public CheckBoxNode _share;
    public BitmapTextNode _t3;
    public BitmapTextNode _t2;
    public BitmapTextNode _t1;
    public BitmapTextNode _txtLastPurchase;
    public MultilineBitmapTextNode _line1Txt;
    public ContainerNode _mc_luckySpin;
    public ContainerNode _resultTxtContainer;
    public ControlNode _machineAnims;
    public ButtonNode _promotionIndicationBtn;
    public ContainerNode _extraBenefitsBox;
    public BitmapTextNode _txtLastPurchaseYellow;
    public BitmapTextNode _spinTwiceResultText;
    public ControlNode _secondSpinIndication;
    public ControlNode _firstSpinIndication;
    public MultilineBitmapTextNode _btnTxt;
    public BitmapTextNode _txtLuckySpin;
    public MultilineBitmapTextNode _mc_luckySpintxtMultiply2Spins;
    public BitmapTextNode _resultText;
    public BitmapTextNode _jpX2MultiplierTxtPRAS;
    public ControlNode _otherPRAS;
    public BitmapTextNode _txtGet3JP;
    public WidgetNode _swipeTouchObject;
    public ControlNode _reel2;
    public ControlNode _reel1;
    public ControlNode _reel0;
    public ControlNode _sound;
    public ControlNode _sun;
    public ControlNode _line;
    public BitmapTextNode _txtWin;
    public BitmapTextNode _txtLine;
    public ControlNode _coin;
    public ButtonNode _spinBtn;
    public ControlNode _bl2;
    public ButtonNode _handBtn;
    public BitmapTextNode _multiplierBlueTxt3;
    public BitmapTextNode _multiplierWhiteTxt3;
    public BitmapTextNode _multiplierBlueTxt2;
    public BitmapTextNode _multiplierWhiteTxt2;
    public BitmapTextNode _multiplierBlueTxt1;
    public BitmapTextNode _multiplierWhiteTxt1;
    public BitmapTextNode _multiplierBlueTxt6;
    public BitmapTextNode _multiplierWhiteTxt6;
    public BitmapTextNode _multiplierBlueTxt5;
    public BitmapTextNode _multiplierWhiteTxt5;
    public BitmapTextNode _multiplierBlueTxt4;
    public BitmapTextNode _multiplierWhiteTxt4;
    public LayeredBitmap3TextNode _txtAny2JP;
    public BitmapTextNode _jpX2MultiplierTxt;
    public BitmapTextNode _jpX3MultiplierTxt;
    public BitmapTextNode _jpX3MultiplierTxtPRAS;
    public ControlNode _lanternIdle;
    public ControlNode _other;
    public ControlNode _coins_anim;
    public ControlNode _pRASBadge;
    public ControlNode _bl;
    public ControlNode _multiplierWhiteArea;
    public ControlNode _lantern;
    public ControlNode _shine;
    public ControlNode _lanternAny2;
    public ControlNode _lanternAny3;
    public ControlNode _sound3jp;
    public ControlNode _lantern3jp;
    public ControlNode _lanternIdle_PRAS;
    public ControlNode _lantern_PRAS;
    public ControlNode _lanternAny2_PRAS;
    public ControlNode _lanternAny3_PRAS;
    public ControlNode _lantern3jp_PRAS;
    public BitmapTextNode _btnSpinTwicePurchaseSpinTwicePurchaseBtnTxt;
    public BitmapTextNode _btnSpinTwicePurchaseSBucksSpinTwicePurchaseBtnTxt;
    public BitmapTextNode _secondSpinMultiplier;
    public BitmapTextNode _firstSpinMultiplier;
    public BitmapTextNode _multiplierTopTxt1PRAS;
    public LayeredBitmap3TextNode _multiplierTopTxt1;
    public LayeredBitmap3TextNode _multiplierTopTxt2;
    /// <summary>
    /// These are collections rather than single nodes because FindAllById gathers every node with
    /// that id inside the spin indicator.
    /// </summary>
    public IReadOnlyCollection<BitmapTextNode> _secondSpinIndicationtxtSpin;
    public IReadOnlyCollection<BitmapTextNode> _firstSpinIndicationtxtSpin;
    public IReadOnlyCollection<BitmapTextNode> _secondSpinIndicationtxtSecond;
    public IReadOnlyCollection<BitmapTextNode> _firstSpinIndicationtxtFirst;
    /// <summary>
    /// Icon containers: five per reel, numbered 0 to 4 under each reel node. Each takes six icon
    /// states and has a child iconJp node with two states of its own, as the helper methods below
    /// show.
    /// </summary>
    public ControlNode _reel2IconCont3;
    public ControlNode _reel1IconCont3;
    public ControlNode _reel0IconCont3;
    public ControlNode _reel2IconCont2;
    public ControlNode _reel1IconCont2;
    public ControlNode _reel0IconCont2;
    public ControlNode _reel2IconCont1;
    public ControlNode _reel1IconCont1;
    public ControlNode _reel0IconCont1;
    public ControlNode _reel2IconCont0;
    public ControlNode _reel1IconCont0;
    public ControlNode _reel0IconCont0;
    public ControlNode _reel2IconCont4;
    public ControlNode _reel1IconCont4;
    public ControlNode _reel0IconCont4;
    public ControlNode _reel2IconCont3iconJp;
    public ControlNode _reel2IconCont2iconJp;
    public ControlNode _reel2IconCont1iconJp;
    public ControlNode _reel2IconCont0iconJp;
    public ControlNode _reel2IconCont4iconJp;
    public ControlNode _reel1IconCont3iconJp;
    public ControlNode _reel1IconCont2iconJp;
    public ControlNode _reel1IconCont1iconJp;
    public ControlNode _reel1IconCont0iconJp;
    public ControlNode _reel1IconCont4iconJp;
    public ControlNode _reel0IconCont3iconJp;
    public ControlNode _reel0IconCont2iconJp;
    public ControlNode _reel0IconCont1iconJp;
    public ControlNode _reel0IconCont0iconJp;
    public ControlNode _reel0IconCont4iconJp;
    /// <summary>
    /// Each event starts with an empty handler. Raising it with no subscriber is then a no-op
    /// rather than a NullReferenceException, which is why the raising code never checks for null.
    /// </summary>
    public event Action Disposing = (() => {});
    public event Action PerksPlusButtonClicked = (() => {});
    public event Action CloseClicked = (() => {});
    public event Action BtnClicked = (() => {});
    public event Action LuckySpinShown = (() => {});
    public event Action SpinClicked = (() => {});
    public event Action HandClicked = (() => {});
    public event Action Swiped = (() => {});
    public event Action BackButtonClicked = (() => {});
    public event Action OnViewShow = (() => {});

    /// <summary>
    /// No node lookups happen here; the node fields stay null until InitializeComponents runs.
    /// </summary>
    public DoubleDoubleDoubleMiniGameAfterPurchaseView(ContainerNode node, IHierarchicContentManager contentManager, ICurrencyFormatter currencyFormatter) :base(node, contentManager)
        {
            _currencyFormatter = currencyFormatter;
        }

    /// <summary>
    /// Exposes the ExtraBenefitsBoxContainer node as a ContainerNode. HideExtraBenefitsBox acts on
    /// this same node, both through Hidden and through its state machine.
    /// </summary>
    public ContainerNode ExtraBenefitsBoxContainer =>
      this._extraBenefitsBoxContainer;

    /// <summary>
    /// This is the same CheckBoxNode that ShareVisible, ShareDisabled and ShowCheckBox act on.
    /// </summary>
    public CheckBoxNode ShareBtn => this._share;

    /// <summary>
    /// Returns the CoinsBounds node under this name.
    /// </summary>
    public ContainerNode CoinsDestinationPoint => this._coinsBounds;

    /// <summary>
    /// Maps index 0, 1 and 2 to the three reel nodes. Any other index, negative ones included,
    /// returns null, so callers must check the result before using it.
    /// </summary>
    public ControlNode GetReel(int index)
    {
      switch (index)
      {
        case 0:
          return this._reel0;
        case 1:
          return this._reel1;
        case 2:
          return this._reel2;
        default:
          return null;
      }
    }

    /// <summary>
    /// These flag properties keep no state of their own. Each get and set goes straight to the
    /// node's Disabled or Visible flag, so the value read is whatever the node currently holds,
    /// including changes made to the node elsewhere.
    /// </summary>
    public bool BtnDisable
    {
      get => this._btn.Disabled;
      set => this._btn.Disabled = value;
    }

    public bool SpinDisabled
    {
      get => this._spinBtn.Disabled;
      set => this._spinBtn.Disabled = value;
    }

    public bool HandBtnDisabled
    {
      get => this._handBtn.Disabled;
      set => this._handBtn.Disabled = value;
    }

    public bool SwipeTouchDisabled
    {
      get => this._swipeTouchObject.Disabled;
      set => this._swipeTouchObject.Disabled = value;
    }

    /// <summary>
    /// Visibility and enablement of the share checkbox are separate flags. A visible but disabled
    /// checkbox and a hidden one are different states, and the caller chooses between them.
    /// </summary>
    public bool ShareVisible
    {
      get => this._share.Visible;
      set => this._share.Visible = value;
    }

    public bool ShareDisabled
    {
      get => this._share.Disabled;
      set => this._share.Disabled = value;
    }

    public bool ShareFreeCoinsVisible
    {
      get => this._shareFreeCoinsTxt.Visible;
      set => this._shareFreeCoinsTxt.Visible = value;
    }

    /// <summary>
    /// Wires the scene's input to this view's events. Call it after InitializeComponents, because
    /// before that the node fields are null. Each extra call adds another set of handlers, so every
    /// click would then raise its event once per call.
    /// </summary>
    public void Subscribe()
    {
      this._closeBtn.Clicked += () => this.CloseClicked();
      // Both purchase buttons raise the same BtnClicked. A listener cannot tell from the event
      // which button was pressed and has to track that itself.
      this._btnSpinTwicePurchase.Clicked += () => this.BtnClicked();
      this._btnSpinTwicePurchaseSBucks.Clicked += () => this.BtnClicked();
      // This is not a click. An event filter on the Info node watches for a state-machine event
      // named LuckySpinShown and raises the C# event of the same name when that event passes
      // through.
      this._info.EventFilters.Add(new EventFilterByEventName("LuckySpinShown", () => this.LuckySpinShown()));
      this._spinBtn.Clicked += () => this.SpinClicked();
      this._handBtn.Clicked += () => this.HandClicked();
      // Touch events on the swipe widget go through Handle_swipeTouchObject_TouchEvent, which
      // raises Swiped only for downward swipes.
      this._swipeTouchObject.TouchEvent += new Action<WidgetNode, AbstractTouchEvent>(this.Handle_swipeTouchObject_TouchEvent);
      this._promotionIndicationBtn.Clicked += () => this.PerksPlusButtonClicked();
    }

    /// <summary>
    /// The base OnShow runs first, so OnViewShow listeners see the popup after the base class has
    /// done its show work.
    /// </summary>
    public override void OnShow()
    {
      base.OnShow();
      this.OnViewShow();
    }

    /// <summary>
    /// Overrides the back button without calling the base implementation. All this view does is
    /// raise BackButtonClicked, leaving any close or cancel to its listeners.
    /// </summary>
    protected override void OnBackButton() => this.BackButtonClicked();

    /// <summary>
    /// From here to AnimateLanternBuy, most members are one-line aliases that give interface method
    /// names to the state-machine helpers further down. The names differ, so search by the helper's
    /// name when tracing which event a call posts.
    /// </summary>
    public void PlaySoundDefault() => this.Sound_BgSound();

    public void ShowCoinAnim() => this.Coins_anim_ShowAnim();

    /// <summary>
    /// Index 0 to 2 sends stop to that reel. Any other index does nothing and reports nothing,
    /// unlike GetReel, which returns null.
    /// </summary>
    public void StopReel(int index)
    {
      switch (index)
      {
        case 0:
          this.Reel0_Stop();
          break;
        case 1:
          this.Reel1_Stop();
          break;
        case 2:
          this.Reel2_Stop();
          break;
      }
    }

    /// <summary>
    /// B1Hide posts to the node held in _bl, while B12On and PlayB12Default post to _bl2.
    /// </summary>
    public void B1Hide() => this.Bl_Hide();

    public void HideCloseBtn() => this.CloseBtn_Hide();

    /// <summary>
    /// InfoBuy and InfoErrorToBuy both post to the Info node: InfoBuy posts buy and InfoErrorToBuy
    /// posts error_to_buy.
    /// </summary>
    public void InfoBuy() => this.Info_Buy();

    /// <summary>
    /// The hand button aliases here post impulse, default and put, and PutHandBtn further down
    /// posts put as well. None of them touch HandBtnDisabled, which is the node's own flag.
    /// </summary>
    public void ImpulseHandBtn() => this.HandBtn_Impulse();

    public void B12On() => this.Bl2_On();

    public void TurnOnSpinBtn() => this.SpinBtn_On();

    public void HandBtnDefault() => this.HandBtn_Default();

    /// <summary>
    /// Only one label is written: the SBucks button's text when the flag is true, the other
    /// button's text when it is false. The label not chosen keeps whatever it showed before, so
    /// switching the flag between calls can leave the two labels holding different texts.
    /// </summary>
    public void SetPurchaseText(string text, bool canBePurchaseWithSlotoBucks)
    {
      if (canBePurchaseWithSlotoBucks)
        this._btnSpinTwicePurchaseSBucksSpinTwicePurchaseBtnTxt.TextRenderer.Text = text;
      else
        this._btnSpinTwicePurchaseSpinTwicePurchaseBtnTxt.TextRenderer.Text = text;
    }

    public void SetSpinText(string text) => this._instrTxt1.TextRenderer.Text = text;

    public void SetBtnText(string text) => this._btnTxt.TextRenderer.Text = text;

    /// <summary>
    /// Hides the container in two ways. Hidden is set at once, and then the HideExtraBenefitsBox
    /// event goes to the container's state machine.
    /// </summary>
    public void HideExtraBenefitsBox()
    {
      this.ExtraBenefitsBoxContainer.Hidden = true;
      this.ExtraBenefitsBoxContainer_HideExtraBenefitsBox();
    }

    /// <summary>
    /// DownSpinBtn posts goDown to the spin button's state machine. It does not change
    /// SpinDisabled.
    /// </summary>
    public void DownSpinBtn() => this.SpinBtn_GoDown();

    public void PutHandBtn() => this.HandBtn_Put();

    public void SetOfferTopText(string text) => this._offerTopTxt.TextRenderer.Text = text;

    public void SetOfferMiddleText(string text) => this._offerMiddleTxt.TextRenderer.Text = text;

    public void SetOfferBottomText(string text) => this._offerBottomTxt.TextRenderer.Text = text;

    /// <summary>
    /// Writes the txtMultiply2Spins node found under Info. A node with the same id under
    /// mc_luckySpin sits in a separate field and is not touched here. The multiplier is formatted
    /// with its fractional part kept, unlike SetReward.
    /// </summary>
    public void SetDescriptionMultiplier(double multiplier) => this._txtMultiply2Spins.TextRenderer.Text = multiplier.ToCommaSeparatedStringWithFractional();

    /// <summary>
    /// Chooses the Info state-machine event by payment kind: true posts spin_twice_purchaseSBucks,
    /// false posts spin_twice_purchase.
    /// </summary>
    public void ShowInfoPurchase(bool canBePurchaseWithSlotoBucks)
    {
      if (canBePurchaseWithSlotoBucks)
        this.Info_SpinTwicePurchaseSBucks();
      else
        this.Info_SpinTwicePurchase();
    }

    /// <summary>
    /// These three setters take text the caller has already formatted and write it as given into
    /// T1, T3 and ResultText.
    /// </summary>
    public void SetBaseAmount(string text) => this._t1.TextRenderer.Text = text;

    public void SetWinMultiplier(string text) => this._t3.TextRenderer.Text = text;

    public void SetTotalAmount(string text) => this._resultText.TextRenderer.Text = text;

    /// <summary>
    /// HideInfo posts hide to Info. The separate Info_HideOld helper posts hideOld, a different
    /// event.
    /// </summary>
    public void HideInfo() => this.Info_Hide();

    public void HideStampsCardsIndication() => this.StampsCardsIndication_Hide();

    /// <summary>
    /// Shows the checkbox by posting up to its state machine. It does not change ShareVisible,
    /// which is the node's own flag.
    /// </summary>
    public void ShowCheckBox() => this.Share_Up();

    /// <summary>
    /// EndMachine and HideLuckyBackground each post one event to a root-level node: end to Machine
    /// and hide to LuckyBackground.
    /// </summary>
    public void EndMachine() => this.Machine_End();

    public void HideLuckyBackground() => this.LuckyBackground_Hide();

    /// <summary>
    /// PlaySound and PlaySoundDefault post different events to the same sound node: startSound and
    /// bg_sound.
    /// </summary>
    public void PlaySound() => this.Sound_StartSound();

    /// <summary>
    /// The three-jackpot sound lives on its own node, separate from the main sound node.
    /// </summary>
    public void PlayJP3Sound() => this.Sound3jp_Default3jp();

    /// <summary>
    /// Stops both sound nodes, because PlaySound and PlayJP3Sound start sounds on different nodes;
    /// one call covers whichever was started.
    /// </summary>
    public void StopSound()
    {
      this.Sound_StopSound();
      this.Sound3jp_Stop3jp();
    }

    /// <summary>
    /// The win helpers each target a separate node: sun, line and coin here, and panelAnim through
    /// PlayPanelWin.
    /// </summary>
    public void PlaySunWin() => this.Sun_Win();

    public void PlayLineDefault() => this.Line_Default();

    public void PlayLineWin() => this.Line_Win();

    public void PlayCoinsWin() => this.Coin_Win();

    public void InfoErrorToBuy() => this.Info_ErrorToBuy();

    public void PlayB12Default() => this.Bl2_Default();

    /// <summary>
    /// Picks one lantern node by symbol outcome and by isInnerCircle: true chooses the _PRAS twin
    /// of each node, false the plain one. For Default it first posts the machine win animation of
    /// the matching variant, then the lantern event. An enum value outside the five named cases,
    /// such as one made by casting an int, throws ArgumentOutOfRangeException instead of doing
    /// nothing.
    /// </summary>
    public void AnimateLantern(DoubleLanternType type, bool isInnerCircle)
    {
      if (isInnerCircle)
      {
        switch (type)
        {
          case DoubleLanternType.ThreeJackpots:
            this.Lantern3jp_PRAS_Default();
            break;
          case DoubleLanternType.Any3Symbols:
            this.LanternAny3_PRAS_Default();
            break;
          case DoubleLanternType.Any2Symbols:
            this.LanternAny2_PRAS_Default();
            break;
          case DoubleLanternType.Idle:
            this.LanternIdle_PRAS_Default();
            break;
          case DoubleLanternType.Default:
            this.MachineAnims_WinAnimPRAS();
            this.Lantern_PRAS_Default();
            break;
          default:
            throw new ArgumentOutOfRangeException(nameof (type), type, null);
        }
      }
      else
      {
        switch (type)
        {
          case DoubleLanternType.ThreeJackpots:
            this.Lantern3jp_Default();
            break;
          case DoubleLanternType.Any3Symbols:
            this.LanternAny3_Default();
            break;
          case DoubleLanternType.Any2Symbols:
            this.LanternAny2_Default();
            break;
          case DoubleLanternType.Idle:
            this.LanternIdle_Default();
            break;
          case DoubleLanternType.Default:
            this.MachineAnims_WinAnim();
            this.Lantern_Default();
            break;
          default:
            throw new ArgumentOutOfRangeException(nameof (type), type, null);
        }
      }
    }

    /// <summary>
    /// Posts buy to the plain idle lantern only. There is no isInnerCircle choice here, so the
    /// _PRAS idle lantern is left as it was.
    /// </summary>
    public void AnimateLanternBuy() => this.LanternIdle_Buy();

    /// <summary>
    /// Writes the same value into the plain and the _PRAS text, so whichever variant the scene
    /// shows already carries the current number.
    /// </summary>
    public void SetJpX2Multiplier(string value)
    {
      this._jpX2MultiplierTxt.TextRenderer.Text = value;
      this._jpX2MultiplierTxtPRAS.TextLineRenderer.Text = value;
    }

    public void SetJpX3Multiplier(string value)
    {
      this._jpX3MultiplierTxt.TextRenderer.Text = value;
      this._jpX3MultiplierTxtPRAS.TextRenderer.Text = value;
    }

    /// <summary>
    /// Each of the three Animate methods chooses between a plain and a _PRAS machine animation by
    /// isInnerCircle. Animate2Jackpots also posts glow to the shine node first, in both modes.
    /// </summary>
    public void AnimateAny3(bool isInnerCircle)
    {
      if (isInnerCircle)
        this.MachineAnims_Any3PRAS();
      else
        this.MachineAnims_Any3();
    }

    public void Animate2Jackpots(bool isInnerCircle)
    {
      this.Shine_Glow();
      if (isInnerCircle)
        this.MachineAnims_Any2JpPRAS();
      else
        this.MachineAnims_Any2Jp();
    }

    public void Animate3Jackpots(bool isInnerCircle)
    {
      if (isInnerCircle)
        this.MachineAnims_3jpPRAS();
      else
        this.MachineAnims_3jp();
    }

    /// <summary>
    /// Writes both the plain and the _PRAS top texts, so the two variants stay in step.
    /// </summary>
    public void SetTop1Multiplier(string value)
    {
      this._multiplierTopTxt1.TextRenderer.Text = value;
      this._multiplierTopTxt1PRAS.TextRenderer.Text = value;
    }

    public void SetTop2Multiplier(string value) { }

    /// <summary>
    /// Posts the same glow event that Animate2Jackpots uses, so both light the same shine node.
    /// </summary>
    public void AnimateBigMultiplier() => this.Shine_Glow();

    /// <summary>
    /// Plays the machine win animation for the chosen variant, then posts show followed by the
    /// index to the white area; for index 3 the event name is show3. The named helpers further down
    /// cover show0 to show5, so indexes 0 to 5 match the states those helpers also post.
    /// </summary>
    public void AnimateSmallMultiplier(int index, bool isInnerCircle)
    {
      if (isInnerCircle)
        this.MachineAnims_WinAnimPRAS();
      else
        this.MachineAnims_WinAnim();
      this._multiplierWhiteArea.PostStateMachineEvent(string.Format("show{0}", index));
    }

    /// <summary>
    /// Looks the two text nodes up again by id under Machine on every call instead of using the
    /// fields; for index 2 the ids are MultiplierWhiteTxt2 and MultiplierBlueTxt2. The ids found in
    /// InitializeComponents run from 1 to 6, while the white-area helpers use 0 to 5. Check which
    /// base a caller's index is in before pairing this method with AnimateSmallMultiplier.
    /// </summary>
    public void SetSmallMultiplierText(string text, int index)
    {
      this._machine.FindById<BitmapTextNode>("MultiplierWhiteTxt" + index.ToString()).TextLineRenderer.Text = text;
      this._machine.FindById<BitmapTextNode>("MultiplierBlueTxt" + index.ToString()).TextLineRenderer.Text = text;
    }

    /// <summary>
    /// Posts the same any3_PRAS event that AnimateAny3 posts when isInnerCircle is true.
    /// </summary>
    public void SetInnerCircleMultipliersState() => this.MachineAnims_Any3PRAS();

    /// <summary>
    /// Awaits the badge's show event. new CancellationToken() carries no cancellation, so the wait
    /// cannot be cut short from here and ends only when the state machine's task ends. The Unit
    /// result only satisfies the Task&lt;Unit&gt; signature.
    /// </summary>
    public async Task<Unit> ShowInnerCircleStampAnimation()
    {
      await this._pRASBadge.PostStateMachineEventAsync("showPRASBadge", new CancellationToken());
      return Unit.Nothing;
    }

    /// <summary>
    /// The indication is shown and hidden through the CYPpromotionIndication node's state machine.
    /// The button inside it raises PerksPlusButtonClicked, which Subscribe wires up.
    /// </summary>
    public void ShowPerksPlusIndication() => this.CYPpromotionIndication_ShowCYPpromotionIndication();

    public void HidePerksPlusIndication() => this.CYPpromotionIndication_HideCYPpromotionIndication();

    /// <summary>
    /// Disposing is raised only for an explicit dispose, not when the method is called with false.
    /// It is raised before base.Dispose, so listeners run before the base class disposes anything.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        this.Disposing();
      base.Dispose(disposing);
    }

    /// <summary>
    /// In the spin-number methods here and below, 1 selects the first indicator, and every other
    /// value, 0 and 3 included, selects the second.
    /// </summary>
    public void HighlightSpinIndication(int spinNumber)
    {
      if (spinNumber == 1)
        this.FirstSpinIndication_Enable();
      else
        this.SecondSpinIndication_Enable();
    }

    public void AnimateSpinIndication(int spinNumber)
    {
      if (spinNumber == 1)
        this.FirstSpinIndication_SpinAnim();
      else
        this.SecondSpinIndication_SpinAnim();
    }

    public void PlayPanelWin() => this.PanelAnim_Win();

    /// <summary>
    /// Brings the chosen indicator to the top of the draw order, writes its label, then returns the
    /// multiplier animation's task so the caller can await it. For multiplier 2.5 on spin 1, the
    /// first label becomes x followed by 2.5 in the comma-separated fractional format. The
    /// draw-order event is posted before the animation starts.
    /// </summary>
    public Task SelectSpinMultiplier(int spinNumber, double multiplier)
    {
      if (spinNumber == 1)
      {
        this.SpinInfoDrawOrder_FirstTop();
        this._firstSpinMultiplier.TextRenderer.Text = "x" + multiplier.ToCommaSeparatedStringWithFractional();
        return this._firstSpinIndication.PostStateMachineEventAsync("multiplier", new CancellationToken());
      }
      this.SpinInfoDrawOrder_SecondTop();
      this._secondSpinMultiplier.TextRenderer.Text = "x" + multiplier.ToCommaSeparatedStringWithFractional();
      return this._secondSpinIndication.PostStateMachineEventAsync("multiplier", new CancellationToken());
    }

    public void DisableSpinIndication(int spinNumber)
    {
      if (spinNumber == 1)
        this.FirstSpinIndication_Dis();
      else
        this.SecondSpinIndication_Dis();
    }

    /// <summary>
    /// Starts the lose animation without waiting on it and returns a fixed half-second delay.
    /// Awaiting the result pauses for 0.5 s, whatever the animation's real length.
    /// </summary>
    public Task SetLose(int spinNumber)
    {
      if (spinNumber == 1)
        this.FirstSpinIndication_LoseAnim();
      else
        this.SecondSpinIndication_LoseAnim();
      return Task.Delay(TimeSpan.FromSeconds(0.5));
    }

    /// <summary>
    /// Unlike SetLose, this returns the state machine's own task, so awaiting it follows the win
    /// animation itself.
    /// </summary>
    public Task AnimateWin(int spinNumber) => spinNumber == 1 ? this._firstSpinIndication.PostStateMachineEventAsync("winAnim", new CancellationToken()) : this._secondSpinIndication.PostStateMachineEventAsync("winAnim", new CancellationToken());

    /// <summary>
    /// Puts the three reels back from their stop state to their start state; ends when all three did.
    /// </summary>
    public Task FromStopToStart() => Task.WhenAll(this._reel0.PostStateMachineEventAsync("from_stop_to_start", new CancellationToken()), this._reel1.PostStateMachineEventAsync("from_stop_to_start", new CancellationToken()), this._reel2.PostStateMachineEventAsync("from_stop_to_start", new CancellationToken()));

    /// <summary>
    /// Makes the same payment-kind choice as ShowInfoPurchase, but posts the select events rather
    /// than the purchase ones.
    /// </summary>
    public void EnableSpinningState(bool canBePurchaseWithSlotoBucks)
    {
      if (canBePurchaseWithSlotoBucks)
        this.Info_SpinTwiceSelectSBucks();
      else
        this.Info_SpinTwiceSelect();
    }

    /// <summary>
    /// Formats the reward without a fractional part, unlike the multiplier labels, which keep it.
    /// </summary>
    public void SetReward(double reward) => this._spinTwiceResultText.TextRenderer.Text = reward.ToCommaSeparatedString();

    /// <summary>
    /// From here on each helper posts one named event to one node's state machine and returns at
    /// once, with nothing to await. Each event string must match the name the scene's state machine
    /// uses for that node.
    /// </summary>
    public void LuckyBackground_Default() => this._luckyBackground.PostStateMachineEvent("default");

    public void LuckyBackground_Hide() => this._luckyBackground.PostStateMachineEvent("hide");

    /// <summary>
    /// The Info node takes the panel's states: default, buy, spin, spin_big_win, two hide events,
    /// two error transitions, buy_static, and the spin-twice purchase and select events, each with
    /// an SBucks twin.
    /// </summary>
    public void Info_Default() => this._info.PostStateMachineEvent("default");

    public void Info_Buy() => this._info.PostStateMachineEvent("buy");

    public void Info_Spin() => this._info.PostStateMachineEvent("spin");

    public void Info_SpinBigWin() => this._info.PostStateMachineEvent("spin_big_win");

    public void Info_HideOld() => this._info.PostStateMachineEvent("hideOld");

    public void Info_Hide() => this._info.PostStateMachineEvent("hide");

    public void Info_ErrorToBuy() => this._info.PostStateMachineEvent("error_to_buy");

    public void Info_BuyToError() => this._info.PostStateMachineEvent("buy_to_error");

    public void Info_BuyStatic() => this._info.PostStateMachineEvent("buy_static");

    public void Info_SpinTwicePurchase() => this._info.PostStateMachineEvent("spin_twice_purchase");

    public void Info_SpinTwiceSelect() => this._info.PostStateMachineEvent("spin_twice_select");

    public void Info_SpinTwicePurchaseSBucks() => this._info.PostStateMachineEvent("spin_twice_purchaseSBucks");

    public void Info_SpinTwiceSelectSBucks() => this._info.PostStateMachineEvent("spin_twice_selectSBucks");

    public void PanelAnim_DefaultAnim() => this._panelAnim.PostStateMachineEvent("defaultAnim");

    public void PanelAnim_Win() => this._panelAnim.PostStateMachineEvent("win");

    /// <summary>
    /// The draw-order node has two states that choose which spin indicator is drawn over the other;
    /// SelectSpinMultiplier posts them.
    /// </summary>
    public void SpinInfoDrawOrder_FirstTop() => this._spinInfoDrawOrder.PostStateMachineEvent("firstTop");

    public void SpinInfoDrawOrder_SecondTop() => this._spinInfoDrawOrder.PostStateMachineEvent("secondTop");

    /// <summary>
    /// The two spin indicators take the same six events. The Multiplier and WinAnim helpers post
    /// the same names that SelectSpinMultiplier and AnimateWin send through the async path, but
    /// they return no task.
    /// </summary>
    public void SecondSpinIndication_Dis() => this._secondSpinIndication.PostStateMachineEvent("dis");

    public void SecondSpinIndication_Enable() => this._secondSpinIndication.PostStateMachineEvent("enable");

    public void SecondSpinIndication_SpinAnim() => this._secondSpinIndication.PostStateMachineEvent("spinAnim");

    public void SecondSpinIndication_Multiplier() => this._secondSpinIndication.PostStateMachineEvent("multiplier");

    public void SecondSpinIndication_WinAnim() => this._secondSpinIndication.PostStateMachineEvent("winAnim");

    public void SecondSpinIndication_LoseAnim() => this._secondSpinIndication.PostStateMachineEvent("loseAnim");

    public void FirstSpinIndication_Dis() => this._firstSpinIndication.PostStateMachineEvent("dis");

    public void FirstSpinIndication_Enable() => this._firstSpinIndication.PostStateMachineEvent("enable");

    public void FirstSpinIndication_SpinAnim() => this._firstSpinIndication.PostStateMachineEvent("spinAnim");

    public void FirstSpinIndication_Multiplier() => this._firstSpinIndication.PostStateMachineEvent("multiplier");

    public void FirstSpinIndication_WinAnim() => this._firstSpinIndication.PostStateMachineEvent("winAnim");

    public void FirstSpinIndication_LoseAnim() => this._firstSpinIndication.PostStateMachineEvent("loseAnim");

    /// <summary>
    /// Each button node below takes the same three events: noSoundHover, yesSoundHover and up.
    /// </summary>
    public void Btn_NoSoundHover() => this._btn.PostStateMachineEvent("noSoundHover");

    public void Btn_YesSoundHover() => this._btn.PostStateMachineEvent("yesSoundHover");

    public void Btn_Up() => this._btn.PostStateMachineEvent("up");

    public void BtnSpinTwicePurchase_NoSoundHover() => this._btnSpinTwicePurchase.PostStateMachineEvent("noSoundHover");

    public void BtnSpinTwicePurchase_YesSoundHover() => this._btnSpinTwicePurchase.PostStateMachineEvent("yesSoundHover");

    public void BtnSpinTwicePurchase_Up() => this._btnSpinTwicePurchase.PostStateMachineEvent("up");

    public void BtnSpinTwicePurchaseSBucks_NoSoundHover() => this._btnSpinTwicePurchaseSBucks.PostStateMachineEvent("noSoundHover");

    public void BtnSpinTwicePurchaseSBucks_YesSoundHover() => this._btnSpinTwicePurchaseSBucks.PostStateMachineEvent("yesSoundHover");

    public void BtnSpinTwicePurchaseSBucks_Up() => this._btnSpinTwicePurchaseSBucks.PostStateMachineEvent("up");

    public void Share_NoSoundHover() => this._share.PostStateMachineEvent("noSoundHover");

    public void Share_YesSoundHover() => this._share.PostStateMachineEvent("yesSoundHover");

    public void Share_Up() => this._share.PostStateMachineEvent("up");

    /// <summary>
    /// Machine takes default and end; EndMachine is the alias that posts end.
    /// </summary>
    public void Machine_Default() => this._machine.PostStateMachineEvent("default");

    public void Machine_End() => this._machine.PostStateMachineEvent("end");

    /// <summary>
    /// machineAnims has a plain and a _PRAS form of each of its five events; the Animate methods
    /// above choose between them by isInnerCircle.
    /// </summary>
    public void MachineAnims_IdleAnim() => this._machineAnims.PostStateMachineEvent("idleAnim");

    public void MachineAnims_WinAnim() => this._machineAnims.PostStateMachineEvent("win_anim");

    public void MachineAnims_Any2Jp() => this._machineAnims.PostStateMachineEvent("any2Jp");

    public void MachineAnims_Any3() => this._machineAnims.PostStateMachineEvent("any3");

    public void MachineAnims_3jp() => this._machineAnims.PostStateMachineEvent("3jp");

    public void MachineAnims_IdleAnimPRAS() => this._machineAnims.PostStateMachineEvent("idleAnim_PRAS");

    public void MachineAnims_WinAnimPRAS() => this._machineAnims.PostStateMachineEvent("win_anim_PRAS");

    public void MachineAnims_Any2JpPRAS() => this._machineAnims.PostStateMachineEvent("any2Jp_PRAS");

    public void MachineAnims_Any3PRAS() => this._machineAnims.PostStateMachineEvent("any3_PRAS");

    public void MachineAnims_3jpPRAS() => this._machineAnims.PostStateMachineEvent("3jp_PRAS");

    /// <summary>
    /// otherPRAS contains the MultiplierTopTxt1PRAS text, and other, further down, contains the
    /// plain top texts.
    /// </summary>
    public void OtherPRAS_Default() => this._otherPRAS.PostStateMachineEvent("default");

    public void OtherPRAS_Anim() => this._otherPRAS.PostStateMachineEvent("anim");

    /// <summary>
    /// Each reel takes seven events: default, start, loop, stop, loop2, from_stop_to_start and
    /// start_second_spin. StopReel calls Reel2_Stop and its twins. Reel2_FromStopToStart posts the
    /// same event that FromStopToStart sends, but without a task to await.
    /// </summary>
    public void Reel2_Default() => this._reel2.PostStateMachineEvent("default");

    public void Reel2_Start() => this._reel2.PostStateMachineEvent("start");

    public void Reel2_Loop() => this._reel2.PostStateMachineEvent("loop");

    public void Reel2_Stop() => this._reel2.PostStateMachineEvent("stop");

    public void Reel2_Loop2() => this._reel2.PostStateMachineEvent("loop2");

    public void Reel2_FromStopToStart() => this._reel2.PostStateMachineEvent("from_stop_to_start");

    public void Reel2_StartSecondSpin() => this._reel2.PostStateMachineEvent("start_second_spin");

    /// <summary>
    /// Each icon container accepts six states, icon0 to icon5, and its iconJp child accepts default
    /// and start_anim_jp. The same set repeats for all five containers on each of the three reels.
    /// </summary>
    public void Reel2IconCont3_Icon0() => this._reel2IconCont3.PostStateMachineEvent("icon0");

    public void Reel2IconCont3_Icon1() => this._reel2IconCont3.PostStateMachineEvent("icon1");

    public void Reel2IconCont3_Icon2() => this._reel2IconCont3.PostStateMachineEvent("icon2");

    public void Reel2IconCont3_Icon3() => this._reel2IconCont3.PostStateMachineEvent("icon3");

    public void Reel2IconCont3_Icon4() => this._reel2IconCont3.PostStateMachineEvent("icon4");

    public void Reel2IconCont3_Icon5() => this._reel2IconCont3.PostStateMachineEvent("icon5");

    public void Reel2IconCont3iconJp_Default() => this._reel2IconCont3iconJp.PostStateMachineEvent("default");

    public void Reel2IconCont3iconJp_StartAnimJp() => this._reel2IconCont3iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel2IconCont2_Icon0() => this._reel2IconCont2.PostStateMachineEvent("icon0");

    public void Reel2IconCont2_Icon1() => this._reel2IconCont2.PostStateMachineEvent("icon1");

    public void Reel2IconCont2_Icon2() => this._reel2IconCont2.PostStateMachineEvent("icon2");

    public void Reel2IconCont2_Icon3() => this._reel2IconCont2.PostStateMachineEvent("icon3");

    public void Reel2IconCont2_Icon4() => this._reel2IconCont2.PostStateMachineEvent("icon4");

    public void Reel2IconCont2_Icon5() => this._reel2IconCont2.PostStateMachineEvent("icon5");

    public void Reel2IconCont2iconJp_Default() => this._reel2IconCont2iconJp.PostStateMachineEvent("default");

    public void Reel2IconCont2iconJp_StartAnimJp() => this._reel2IconCont2iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel2IconCont1_Icon0() => this._reel2IconCont1.PostStateMachineEvent("icon0");

    public void Reel2IconCont1_Icon1() => this._reel2IconCont1.PostStateMachineEvent("icon1");

    public void Reel2IconCont1_Icon2() => this._reel2IconCont1.PostStateMachineEvent("icon2");

    public void Reel2IconCont1_Icon3() => this._reel2IconCont1.PostStateMachineEvent("icon3");

    public void Reel2IconCont1_Icon4() => this._reel2IconCont1.PostStateMachineEvent("icon4");

    public void Reel2IconCont1_Icon5() => this._reel2IconCont1.PostStateMachineEvent("icon5");

    public void Reel2IconCont1iconJp_Default() => this._reel2IconCont1iconJp.PostStateMachineEvent("default");

    public void Reel2IconCont1iconJp_StartAnimJp() => this._reel2IconCont1iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel2IconCont0_Icon0() => this._reel2IconCont0.PostStateMachineEvent("icon0");

    public void Reel2IconCont0_Icon1() => this._reel2IconCont0.PostStateMachineEvent("icon1");

    public void Reel2IconCont0_Icon2() => this._reel2IconCont0.PostStateMachineEvent("icon2");

    public void Reel2IconCont0_Icon3() => this._reel2IconCont0.PostStateMachineEvent("icon3");

    public void Reel2IconCont0_Icon4() => this._reel2IconCont0.PostStateMachineEvent("icon4");

    public void Reel2IconCont0_Icon5() => this._reel2IconCont0.PostStateMachineEvent("icon5");

    public void Reel2IconCont0iconJp_Default() => this._reel2IconCont0iconJp.PostStateMachineEvent("default");

    public void Reel2IconCont0iconJp_StartAnimJp() => this._reel2IconCont0iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel2IconCont4_Icon0() => this._reel2IconCont4.PostStateMachineEvent("icon0");

    public void Reel2IconCont4_Icon1() => this._reel2IconCont4.PostStateMachineEvent("icon1");

    public void Reel2IconCont4_Icon2() => this._reel2IconCont4.PostStateMachineEvent("icon2");

    public void Reel2IconCont4_Icon3() => this._reel2IconCont4.PostStateMachineEvent("icon3");

    public void Reel2IconCont4_Icon4() => this._reel2IconCont4.PostStateMachineEvent("icon4");

    public void Reel2IconCont4_Icon5() => this._reel2IconCont4.PostStateMachineEvent("icon5");

    public void Reel2IconCont4iconJp_Default() => this._reel2IconCont4iconJp.PostStateMachineEvent("default");

    public void Reel2IconCont4iconJp_StartAnimJp() => this._reel2IconCont4iconJp.PostStateMachineEvent("start_anim_jp");

    /// <summary>
    /// Reel1 and its icon containers use the same event names as reel2 above.
    /// </summary>
    public void Reel1_Default() => this._reel1.PostStateMachineEvent("default");

    public void Reel1_Start() => this._reel1.PostStateMachineEvent("start");

    public void Reel1_Loop() => this._reel1.PostStateMachineEvent("loop");

    public void Reel1_Stop() => this._reel1.PostStateMachineEvent("stop");

    public void Reel1_Loop2() => this._reel1.PostStateMachineEvent("loop2");

    public void Reel1_FromStopToStart() => this._reel1.PostStateMachineEvent("from_stop_to_start");

    public void Reel1_StartSecondSpin() => this._reel1.PostStateMachineEvent("start_second_spin");

    public void Reel1IconCont3_Icon0() => this._reel1IconCont3.PostStateMachineEvent("icon0");

    public void Reel1IconCont3_Icon1() => this._reel1IconCont3.PostStateMachineEvent("icon1");

    public void Reel1IconCont3_Icon2() => this._reel1IconCont3.PostStateMachineEvent("icon2");

    public void Reel1IconCont3_Icon3() => this._reel1IconCont3.PostStateMachineEvent("icon3");

    public void Reel1IconCont3_Icon4() => this._reel1IconCont3.PostStateMachineEvent("icon4");

    public void Reel1IconCont3_Icon5() => this._reel1IconCont3.PostStateMachineEvent("icon5");

    public void Reel1IconCont3iconJp_Default() => this._reel1IconCont3iconJp.PostStateMachineEvent("default");

    public void Reel1IconCont3iconJp_StartAnimJp() => this._reel1IconCont3iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel1IconCont2_Icon0() => this._reel1IconCont2.PostStateMachineEvent("icon0");

    public void Reel1IconCont2_Icon1() => this._reel1IconCont2.PostStateMachineEvent("icon1");

    public void Reel1IconCont2_Icon2() => this._reel1IconCont2.PostStateMachineEvent("icon2");

    public void Reel1IconCont2_Icon3() => this._reel1IconCont2.PostStateMachineEvent("icon3");

    public void Reel1IconCont2_Icon4() => this._reel1IconCont2.PostStateMachineEvent("icon4");

    public void Reel1IconCont2_Icon5() => this._reel1IconCont2.PostStateMachineEvent("icon5");

    public void Reel1IconCont2iconJp_Default() => this._reel1IconCont2iconJp.PostStateMachineEvent("default");

    public void Reel1IconCont2iconJp_StartAnimJp() => this._reel1IconCont2iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel1IconCont1_Icon0() => this._reel1IconCont1.PostStateMachineEvent("icon0");

    public void Reel1IconCont1_Icon1() => this._reel1IconCont1.PostStateMachineEvent("icon1");

    public void Reel1IconCont1_Icon2() => this._reel1IconCont1.PostStateMachineEvent("icon2");

    public void Reel1IconCont1_Icon3() => this._reel1IconCont1.PostStateMachineEvent("icon3");

    public void Reel1IconCont1_Icon4() => this._reel1IconCont1.PostStateMachineEvent("icon4");

    public void Reel1IconCont1_Icon5() => this._reel1IconCont1.PostStateMachineEvent("icon5");

    public void Reel1IconCont1iconJp_Default() => this._reel1IconCont1iconJp.PostStateMachineEvent("default");

    public void Reel1IconCont1iconJp_StartAnimJp() => this._reel1IconCont1iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel1IconCont0_Icon0() => this._reel1IconCont0.PostStateMachineEvent("icon0");

    public void Reel1IconCont0_Icon1() => this._reel1IconCont0.PostStateMachineEvent("icon1");

    public void Reel1IconCont0_Icon2() => this._reel1IconCont0.PostStateMachineEvent("icon2");

    public void Reel1IconCont0_Icon3() => this._reel1IconCont0.PostStateMachineEvent("icon3");

    public void Reel1IconCont0_Icon4() => this._reel1IconCont0.PostStateMachineEvent("icon4");

    public void Reel1IconCont0_Icon5() => this._reel1IconCont0.PostStateMachineEvent("icon5");

    public void Reel1IconCont0iconJp_Default() => this._reel1IconCont0iconJp.PostStateMachineEvent("default");

    public void Reel1IconCont0iconJp_StartAnimJp() => this._reel1IconCont0iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel1IconCont4_Icon0() => this._reel1IconCont4.PostStateMachineEvent("icon0");

    public void Reel1IconCont4_Icon1() => this._reel1IconCont4.PostStateMachineEvent("icon1");

    public void Reel1IconCont4_Icon2() => this._reel1IconCont4.PostStateMachineEvent("icon2");

    public void Reel1IconCont4_Icon3() => this._reel1IconCont4.PostStateMachineEvent("icon3");

    public void Reel1IconCont4_Icon4() => this._reel1IconCont4.PostStateMachineEvent("icon4");

    public void Reel1IconCont4_Icon5() => this._reel1IconCont4.PostStateMachineEvent("icon5");

    public void Reel1IconCont4iconJp_Default() => this._reel1IconCont4iconJp.PostStateMachineEvent("default");

    public void Reel1IconCont4iconJp_StartAnimJp() => this._reel1IconCont4iconJp.PostStateMachineEvent("start_anim_jp");

    /// <summary>
    /// Reel0 follows the same pattern. Posting to one reel's containers never touches the
    /// containers with matching ids on the other reels, because each container was found under its
    /// own reel.
    /// </summary>
    public void Reel0_Default() => this._reel0.PostStateMachineEvent("default");

    public void Reel0_Start() => this._reel0.PostStateMachineEvent("start");

    public void Reel0_Loop() => this._reel0.PostStateMachineEvent("loop");

    public void Reel0_Stop() => this._reel0.PostStateMachineEvent("stop");

    public void Reel0_Loop2() => this._reel0.PostStateMachineEvent("loop2");

    public void Reel0_FromStopToStart() => this._reel0.PostStateMachineEvent("from_stop_to_start");

    public void Reel0_StartSecondSpin() => this._reel0.PostStateMachineEvent("start_second_spin");

    public void Reel0IconCont3_Icon0() => this._reel0IconCont3.PostStateMachineEvent("icon0");

    public void Reel0IconCont3_Icon1() => this._reel0IconCont3.PostStateMachineEvent("icon1");

    public void Reel0IconCont3_Icon2() => this._reel0IconCont3.PostStateMachineEvent("icon2");

    public void Reel0IconCont3_Icon3() => this._reel0IconCont3.PostStateMachineEvent("icon3");

    public void Reel0IconCont3_Icon4() => this._reel0IconCont3.PostStateMachineEvent("icon4");

    public void Reel0IconCont3_Icon5() => this._reel0IconCont3.PostStateMachineEvent("icon5");

    public void Reel0IconCont3iconJp_Default() => this._reel0IconCont3iconJp.PostStateMachineEvent("default");

    public void Reel0IconCont3iconJp_StartAnimJp() => this._reel0IconCont3iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel0IconCont2_Icon0() => this._reel0IconCont2.PostStateMachineEvent("icon0");

    public void Reel0IconCont2_Icon1() => this._reel0IconCont2.PostStateMachineEvent("icon1");

    public void Reel0IconCont2_Icon2() => this._reel0IconCont2.PostStateMachineEvent("icon2");

    public void Reel0IconCont2_Icon3() => this._reel0IconCont2.PostStateMachineEvent("icon3");

    public void Reel0IconCont2_Icon4() => this._reel0IconCont2.PostStateMachineEvent("icon4");

    public void Reel0IconCont2_Icon5() => this._reel0IconCont2.PostStateMachineEvent("icon5");

    public void Reel0IconCont2iconJp_Default() => this._reel0IconCont2iconJp.PostStateMachineEvent("default");

    public void Reel0IconCont2iconJp_StartAnimJp() => this._reel0IconCont2iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel0IconCont1_Icon0() => this._reel0IconCont1.PostStateMachineEvent("icon0");

    public void Reel0IconCont1_Icon1() => this._reel0IconCont1.PostStateMachineEvent("icon1");

    public void Reel0IconCont1_Icon2() => this._reel0IconCont1.PostStateMachineEvent("icon2");

    public void Reel0IconCont1_Icon3() => this._reel0IconCont1.PostStateMachineEvent("icon3");

    public void Reel0IconCont1_Icon4() => this._reel0IconCont1.PostStateMachineEvent("icon4");

    public void Reel0IconCont1_Icon5() => this._reel0IconCont1.PostStateMachineEvent("icon5");

    public void Reel0IconCont1iconJp_Default() => this._reel0IconCont1iconJp.PostStateMachineEvent("default");

    public void Reel0IconCont1iconJp_StartAnimJp() => this._reel0IconCont1iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel0IconCont0_Icon0() => this._reel0IconCont0.PostStateMachineEvent("icon0");

    public void Reel0IconCont0_Icon1() => this._reel0IconCont0.PostStateMachineEvent("icon1");

    public void Reel0IconCont0_Icon2() => this._reel0IconCont0.PostStateMachineEvent("icon2");

    public void Reel0IconCont0_Icon3() => this._reel0IconCont0.PostStateMachineEvent("icon3");

    public void Reel0IconCont0_Icon4() => this._reel0IconCont0.PostStateMachineEvent("icon4");

    public void Reel0IconCont0_Icon5() => this._reel0IconCont0.PostStateMachineEvent("icon5");

    public void Reel0IconCont0iconJp_Default() => this._reel0IconCont0iconJp.PostStateMachineEvent("default");

    public void Reel0IconCont0iconJp_StartAnimJp() => this._reel0IconCont0iconJp.PostStateMachineEvent("start_anim_jp");

    public void Reel0IconCont4_Icon0() => this._reel0IconCont4.PostStateMachineEvent("icon0");

    public void Reel0IconCont4_Icon1() => this._reel0IconCont4.PostStateMachineEvent("icon1");

    public void Reel0IconCont4_Icon2() => this._reel0IconCont4.PostStateMachineEvent("icon2");

    public void Reel0IconCont4_Icon3() => this._reel0IconCont4.PostStateMachineEvent("icon3");

    public void Reel0IconCont4_Icon4() => this._reel0IconCont4.PostStateMachineEvent("icon4");

    public void Reel0IconCont4_Icon5() => this._reel0IconCont4.PostStateMachineEvent("icon5");

    public void Reel0IconCont4iconJp_Default() => this._reel0IconCont4iconJp.PostStateMachineEvent("default");

    public void Reel0IconCont4iconJp_StartAnimJp() => this._reel0IconCont4iconJp.PostStateMachineEvent("start_anim_jp");

    /// <summary>
    /// PlaySoundDefault and PlaySound post bg_sound and startSound, and StopSound posts stopSound.
    /// </summary>
    public void Sound_OffSound() => this._sound.PostStateMachineEvent("offSound");

    public void Sound_StartSound() => this._sound.PostStateMachineEvent("startSound");

    public void Sound_LoopSound() => this._sound.PostStateMachineEvent("loopSound");

    public void Sound_StopSound() => this._sound.PostStateMachineEvent("stopSound");

    public void Sound_BgSound() => this._sound.PostStateMachineEvent("bg_sound");

    public void Sun_Default() => this._sun.PostStateMachineEvent("default");

    public void Sun_Win() => this._sun.PostStateMachineEvent("win");

    public void Line_Default() => this._line.PostStateMachineEvent("default");

    public void Line_Win() => this._line.PostStateMachineEvent("win");

    public void Coin_Default() => this._coin.PostStateMachineEvent("default");

    public void Coin_Win() => this._coin.PostStateMachineEvent("win");

    public void Coin_Loop() => this._coin.PostStateMachineEvent("loop");

    /// <summary>
    /// SpinBtn takes on, off, goDown and goUp besides the hover events, and TurnOnSpinBtn and
    /// DownSpinBtn post on and goDown. These events are separate from SpinDisabled, which sets the
    /// node's own Disabled flag.
    /// </summary>
    public void SpinBtn_NoSoundHover() => this._spinBtn.PostStateMachineEvent("noSoundHover");

    public void SpinBtn_YesSoundHover() => this._spinBtn.PostStateMachineEvent("yesSoundHover");

    public void SpinBtn_Off() => this._spinBtn.PostStateMachineEvent("off");

    public void SpinBtn_On() => this._spinBtn.PostStateMachineEvent("on");

    public void SpinBtn_Up() => this._spinBtn.PostStateMachineEvent("up");

    public void SpinBtn_GoDown() => this._spinBtn.PostStateMachineEvent("goDown");

    public void SpinBtn_GoUp() => this._spinBtn.PostStateMachineEvent("goUp");

    public void Bl2_Default() => this._bl2.PostStateMachineEvent("default");

    public void Bl2_On() => this._bl2.PostStateMachineEvent("on");

    /// <summary>
    /// HandBtn_Default, HandBtn_Impulse and HandBtn_Put back HandBtnDefault, ImpulseHandBtn and
    /// PutHandBtn above.
    /// </summary>
    public void HandBtn_NoSoundHover() => this._handBtn.PostStateMachineEvent("noSoundHover");

    public void HandBtn_YesSoundHover() => this._handBtn.PostStateMachineEvent("yesSoundHover");

    public void HandBtn_Up() => this._handBtn.PostStateMachineEvent("up");

    public void HandBtn_Default() => this._handBtn.PostStateMachineEvent("default");

    public void HandBtn_Impulse() => this._handBtn.PostStateMachineEvent("impulse");

    public void HandBtn_Put() => this._handBtn.PostStateMachineEvent("put");

    /// <summary>
    /// Every lantern node, plain and _PRAS, takes the same three events: default, buy and empty.
    /// AnimateLantern posts only default, and AnimateLanternBuy posts buy to the plain idle
    /// lantern.
    /// </summary>
    public void LanternIdle_Default() => this._lanternIdle.PostStateMachineEvent("default");

    public void LanternIdle_Buy() => this._lanternIdle.PostStateMachineEvent("buy");

    public void LanternIdle_Empty() => this._lanternIdle.PostStateMachineEvent("empty");

    public void Other_Default() => this._other.PostStateMachineEvent("default");

    public void Other_Anim() => this._other.PostStateMachineEvent("anim");

    public void Coins_anim_Default() => this._coins_anim.PostStateMachineEvent("default");

    public void Coins_anim_ShowAnim() => this._coins_anim.PostStateMachineEvent("show_anim");

    /// <summary>
    /// The show helper posts the same event that ShowInnerCircleStampAnimation awaits, but it
    /// returns at once.
    /// </summary>
    public void PRASBadge_HidePRASBadge() => this._pRASBadge.PostStateMachineEvent("hidePRASBadge");

    public void PRASBadge_ShowPRASBadge() => this._pRASBadge.PostStateMachineEvent("showPRASBadge");

    public void Bl_Default() => this._bl.PostStateMachineEvent("default");

    public void Bl_Hide() => this._bl.PostStateMachineEvent("hide");

    /// <summary>
    /// The six show helpers cover indexes 0 to 5 of the event name that AnimateSmallMultiplier
    /// builds.
    /// </summary>
    public void MultiplierWhiteArea_Default() => this._multiplierWhiteArea.PostStateMachineEvent("default");

    public void MultiplierWhiteArea_Show0() => this._multiplierWhiteArea.PostStateMachineEvent("show0");

    public void MultiplierWhiteArea_Show1() => this._multiplierWhiteArea.PostStateMachineEvent("show1");

    public void MultiplierWhiteArea_Show2() => this._multiplierWhiteArea.PostStateMachineEvent("show2");

    public void MultiplierWhiteArea_Show3() => this._multiplierWhiteArea.PostStateMachineEvent("show3");

    public void MultiplierWhiteArea_Show4() => this._multiplierWhiteArea.PostStateMachineEvent("show4");

    public void MultiplierWhiteArea_Show5() => this._multiplierWhiteArea.PostStateMachineEvent("show5");

    public void Lantern_Default() => this._lantern.PostStateMachineEvent("default");

    public void Lantern_Buy() => this._lantern.PostStateMachineEvent("buy");

    public void Lantern_Empty() => this._lantern.PostStateMachineEvent("empty");

    public void Shine_Default() => this._shine.PostStateMachineEvent("default");

    public void Shine_Glow() => this._shine.PostStateMachineEvent("glow");

    public void LanternAny2_Default() => this._lanternAny2.PostStateMachineEvent("default");

    public void LanternAny2_Buy() => this._lanternAny2.PostStateMachineEvent("buy");

    public void LanternAny2_Empty() => this._lanternAny2.PostStateMachineEvent("empty");

    public void LanternAny3_Default() => this._lanternAny3.PostStateMachineEvent("default");

    public void LanternAny3_Buy() => this._lanternAny3.PostStateMachineEvent("buy");

    public void LanternAny3_Empty() => this._lanternAny3.PostStateMachineEvent("empty");

    /// <summary>
    /// The three-jackpot sound node uses names ending in 3jp: PlayJP3Sound posts default3jp and
    /// StopSound posts stop3jp.
    /// </summary>
    public void Sound3jp_Off3jp() => this._sound3jp.PostStateMachineEvent("off3jp");

    public void Sound3jp_Start3jp() => this._sound3jp.PostStateMachineEvent("start3jp");

    public void Sound3jp_Loop3jp() => this._sound3jp.PostStateMachineEvent("loop3jp");

    public void Sound3jp_Stop3jp() => this._sound3jp.PostStateMachineEvent("stop3jp");

    public void Sound3jp_Default3jp() => this._sound3jp.PostStateMachineEvent("default3jp");

    public void Lantern3jp_Default() => this._lantern3jp.PostStateMachineEvent("default");

    public void Lantern3jp_Buy() => this._lantern3jp.PostStateMachineEvent("buy");

    public void Lantern3jp_Empty() => this._lantern3jp.PostStateMachineEvent("empty");

    public void LanternIdle_PRAS_Default() => this._lanternIdle_PRAS.PostStateMachineEvent("default");

    public void LanternIdle_PRAS_Buy() => this._lanternIdle_PRAS.PostStateMachineEvent("buy");

    public void LanternIdle_PRAS_Empty() => this._lanternIdle_PRAS.PostStateMachineEvent("empty");

    public void Lantern_PRAS_Default() => this._lantern_PRAS.PostStateMachineEvent("default");

    public void Lantern_PRAS_Buy() => this._lantern_PRAS.PostStateMachineEvent("buy");

    public void Lantern_PRAS_Empty() => this._lantern_PRAS.PostStateMachineEvent("empty");

    public void LanternAny2_PRAS_Default() => this._lanternAny2_PRAS.PostStateMachineEvent("default");

    public void LanternAny2_PRAS_Buy() => this._lanternAny2_PRAS.PostStateMachineEvent("buy");

    public void LanternAny2_PRAS_Empty() => this._lanternAny2_PRAS.PostStateMachineEvent("empty");

    public void LanternAny3_PRAS_Default() => this._lanternAny3_PRAS.PostStateMachineEvent("default");

    public void LanternAny3_PRAS_Buy() => this._lanternAny3_PRAS.PostStateMachineEvent("buy");

    public void LanternAny3_PRAS_Empty() => this._lanternAny3_PRAS.PostStateMachineEvent("empty");

    public void Lantern3jp_PRAS_Default() => this._lantern3jp_PRAS.PostStateMachineEvent("default");

    public void Lantern3jp_PRAS_Buy() => this._lantern3jp_PRAS.PostStateMachineEvent("buy");

    public void Lantern3jp_PRAS_Empty() => this._lantern3jp_PRAS.PostStateMachineEvent("empty");

    public void Cursor_Hide() => this._cursor.PostStateMachineEvent("hide");

    public void Cursor_Show() => this._cursor.PostStateMachineEvent("show");

    /// <summary>
    /// CloseBtn_Hide backs HideCloseBtn, so the close button is hidden through its state machine
    /// rather than through a Visible flag.
    /// </summary>
    public void CloseBtn_NoSoundHover() => this._closeBtn.PostStateMachineEvent("noSoundHover");

    public void CloseBtn_YesSoundHover() => this._closeBtn.PostStateMachineEvent("yesSoundHover");

    public void CloseBtn_Show() => this._closeBtn.PostStateMachineEvent("show");

    public void CloseBtn_Up() => this._closeBtn.PostStateMachineEvent("up");

    public void CloseBtn_Hide() => this._closeBtn.PostStateMachineEvent("hide");

    public void StampsCardsIndication_Hide() => this._stampsCardsIndication.PostStateMachineEvent("hide");

    public void StampsCardsIndication_Show() => this._stampsCardsIndication.PostStateMachineEvent("show");

    /// <summary>
    /// These two event names start with capitals, unlike most here, and the strings must match the
    /// scene as written.
    /// </summary>
    public void CYPpromotionIndication_HideCYPpromotionIndication() => this._cYPpromotionIndication.PostStateMachineEvent("HideCYPpromotionIndication");

    public void CYPpromotionIndication_ShowCYPpromotionIndication() => this._cYPpromotionIndication.PostStateMachineEvent("ShowCYPpromotionIndication");

    public void PromotionIndicationBtn_NoSoundHover() => this._promotionIndicationBtn.PostStateMachineEvent("noSoundHover");

    public void PromotionIndicationBtn_YesSoundHover() => this._promotionIndicationBtn.PostStateMachineEvent("yesSoundHover");

    public void PromotionIndicationBtn_Up() => this._promotionIndicationBtn.PostStateMachineEvent("up");

    public void PromotionIndicationBtn_HideBtn() => this._promotionIndicationBtn.PostStateMachineEvent("hide_btn");

    /// <summary>
    /// HideExtraBenefitsBox posts the hide event and also sets Hidden, but this show helper only
    /// posts its event and does not clear Hidden.
    /// </summary>
    public void ExtraBenefitsBoxContainer_ShowExtraBenefitsBox() => this._extraBenefitsBoxContainer.PostStateMachineEvent("ShowExtraBenefitsBox");

    public void ExtraBenefitsBoxContainer_HideExtraBenefitsBox() => this._extraBenefitsBoxContainer.PostStateMachineEvent("HideExtraBenefitsBox");

    /// <summary>
    /// Resolves every node once, top-down. Order matters: each child lookup runs on a parent field
    /// assigned earlier in this method, such as Info before its texts, machineAnims before the
    /// reels, the reels before their icon containers, and the containers before iconJp. Moving a
    /// line above its parent's lookup would call FindById on null. base.InitializeComponents runs
    /// last, after every field is set.
    /// </summary>
    protected override void InitializeComponents()
    {
      // Root-level nodes come first, since later lookups search inside them.
      this._luckyBackground = this._sceneObject.FindById<ControlNode>("LuckyBackground");
      this._info = this._sceneObject.FindById<ControlNode>("Info");
      this._machine = this._sceneObject.FindById<ControlNode>("Machine");
      this._cursor = this._sceneObject.FindById<ControlNode>("cursor");
      this._closeBtn = this._sceneObject.FindById<ButtonNode>("CloseBtn");
      this._stampsCardsIndication = this._sceneObject.FindById<ControlNode>("stampsCardsIndication");
      this._cYPpromotionIndication = this._sceneObject.FindById<ControlNode>("CYPpromotionIndication");
      this._extraBenefitsBoxContainer = this._sceneObject.FindById<ControlNode>("ExtraBenefitsBoxContainer");
      this._coinsBounds = this._sceneObject.FindById<ControlNode>("CoinsBounds");
      // Ids under Info are searched inside that node, not across the whole scene, so the same id
      // elsewhere in the scene does not clash.
      this._instrTxt1 = this._info.FindById<MultilineBitmapTextNode>("InstrTxt1");
      this._instrTxt = this._info.FindById<MultilineBitmapTextNode>("InstrTxt");
      this._panelAnim = this._info.FindById<ControlNode>("panelAnim");
      this._spinInfoDrawOrder = this._info.FindById<ControlNode>("spinInfoDrawOrder");
      this._btn = this._info.FindById<ButtonNode>("Btn");
      this._offerBottomTxt = this._info.FindById<MultilineBitmapTextNode>("OfferBottomTxt");
      this._shareFreeCoinsTxt = this._info.FindById<BitmapTextNode>("ShareFreeCoinsTxt");
      this._offerMiddleTxt = this._info.FindById<MultilineBitmapTextNode>("OfferMiddleTxt");
      this._offerTopTxt = this._info.FindById<MultilineBitmapTextNode>("OfferTopTxt");
      this._oppsText = this._info.FindById<MultilineBitmapTextNode>("OppsText");
      this._btnSpinTwicePurchase = this._info.FindById<ButtonNode>("BtnSpinTwicePurchase");
      this._btnSpinTwicePurchaseSBucks = this._info.FindById<ButtonNode>("BtnSpinTwicePurchaseSBucks");
      this._txtMultiply2Spins = this._info.FindById<MultilineBitmapTextNode>("txtMultiply2Spins");
      this._share = this._info.FindById<CheckBoxNode>("Share");
      this._t3 = this._info.FindById<BitmapTextNode>("T3");
      this._t2 = this._info.FindById<BitmapTextNode>("T2");
      this._t1 = this._info.FindById<BitmapTextNode>("T1");
      this._txtLastPurchase = this._info.FindById<BitmapTextNode>("txtLastPurchase");
      this._line1Txt = this._info.FindById<MultilineBitmapTextNode>("Line1Txt");
      this._mc_luckySpin = this._info.FindById<ContainerNode>("mc_luckySpin");
      this._resultTxtContainer = this._info.FindById<ContainerNode>("ResultTxtContainer");
      // machineAnims is searched under Machine, and most game nodes, reels and lanterns included,
      // are then found inside it.
      this._machineAnims = this._machine.FindById<ControlNode>("machineAnims");
      this._promotionIndicationBtn = this._cYPpromotionIndication.FindById<ButtonNode>("PromotionIndicationBtn");
      this._extraBenefitsBox = this._extraBenefitsBoxContainer.FindById<ContainerNode>("ExtraBenefitsBox");
      this._txtLastPurchaseYellow = this._panelAnim.FindById<BitmapTextNode>("txtLastPurchaseYellow");
      this._spinTwiceResultText = this._panelAnim.FindById<BitmapTextNode>("SpinTwiceResultText");
      this._secondSpinIndication = this._spinInfoDrawOrder.FindById<ControlNode>("secondSpinIndication");
      this._firstSpinIndication = this._spinInfoDrawOrder.FindById<ControlNode>("firstSpinIndication");
      this._btnTxt = this._btn.FindById<MultilineBitmapTextNode>("BtnTxt");
      this._txtLuckySpin = this._mc_luckySpin.FindById<BitmapTextNode>("txtLuckySpin");
      // The id txtMultiply2Spins is looked up twice, under Info and under mc_luckySpin, which
      // gives two different nodes in two fields.
      this._mc_luckySpintxtMultiply2Spins = this._mc_luckySpin.FindById<MultilineBitmapTextNode>("txtMultiply2Spins");
      this._resultText = this._resultTxtContainer.FindById<BitmapTextNode>("ResultText");
      this._jpX2MultiplierTxtPRAS = this._machineAnims.FindById<BitmapTextNode>("JpX2MultiplierTxtPRAS");
      this._otherPRAS = this._machineAnims.FindById<ControlNode>("otherPRAS");
      this._txtGet3JP = this._machineAnims.FindById<BitmapTextNode>("txtGet3JP");
      this._swipeTouchObject = this._machineAnims.FindById<WidgetNode>("SwipeTouchObject");
      this._reel2 = this._machineAnims.FindById<ControlNode>("reel2");
      this._reel1 = this._machineAnims.FindById<ControlNode>("reel1");
      this._reel0 = this._machineAnims.FindById<ControlNode>("reel0");
      this._sound = this._machineAnims.FindById<ControlNode>("sound");
      this._sun = this._machineAnims.FindById<ControlNode>("sun");
      this._line = this._machineAnims.FindById<ControlNode>("line");
      this._txtWin = this._machineAnims.FindById<BitmapTextNode>("txtWin");
      this._txtLine = this._machineAnims.FindById<BitmapTextNode>("txtLine");
      this._coin = this._machineAnims.FindById<ControlNode>("coin");
      this._spinBtn = this._machineAnims.FindById<ButtonNode>("SpinBtn");
      this._bl2 = this._machineAnims.FindById<ControlNode>("bl2");
      this._handBtn = this._machineAnims.FindById<ButtonNode>("HandBtn");
      this._multiplierBlueTxt3 = this._machineAnims.FindById<BitmapTextNode>("MultiplierBlueTxt3");
      this._multiplierWhiteTxt3 = this._machineAnims.FindById<BitmapTextNode>("MultiplierWhiteTxt3");
      this._multiplierBlueTxt2 = this._machineAnims.FindById<BitmapTextNode>("MultiplierBlueTxt2");
      this._multiplierWhiteTxt2 = this._machineAnims.FindById<BitmapTextNode>("MultiplierWhiteTxt2");
      this._multiplierBlueTxt1 = this._machineAnims.FindById<BitmapTextNode>("MultiplierBlueTxt1");
      this._multiplierWhiteTxt1 = this._machineAnims.FindById<BitmapTextNode>("MultiplierWhiteTxt1");
      this._multiplierBlueTxt6 = this._machineAnims.FindById<BitmapTextNode>("MultiplierBlueTxt6");
      this._multiplierWhiteTxt6 = this._machineAnims.FindById<BitmapTextNode>("MultiplierWhiteTxt6");
      this._multiplierBlueTxt5 = this._machineAnims.FindById<BitmapTextNode>("MultiplierBlueTxt5");
      this._multiplierWhiteTxt5 = this._machineAnims.FindById<BitmapTextNode>("MultiplierWhiteTxt5");
      this._multiplierBlueTxt4 = this._machineAnims.FindById<BitmapTextNode>("MultiplierBlueTxt4");
      this._multiplierWhiteTxt4 = this._machineAnims.FindById<BitmapTextNode>("MultiplierWhiteTxt4");
      this._txtAny2JP = this._machineAnims.FindById<LayeredBitmap3TextNode>("txtAny2JP");
      this._jpX2MultiplierTxt = this._machineAnims.FindById<BitmapTextNode>("JpX2MultiplierTxt");
      this._jpX3MultiplierTxt = this._machineAnims.FindById<BitmapTextNode>("JpX3MultiplierTxt");
      this._jpX3MultiplierTxtPRAS = this._machineAnims.FindById<BitmapTextNode>("JpX3MultiplierTxtPRAS");
      this._lanternIdle = this._machineAnims.FindById<ControlNode>("lanternIdle");
      this._other = this._machineAnims.FindById<ControlNode>("other");
      this._coins_anim = this._machineAnims.FindById<ControlNode>("coins_anim");
      this._pRASBadge = this._machineAnims.FindById<ControlNode>("PRASBadge");
      this._bl = this._machineAnims.FindById<ControlNode>("bl");
      this._multiplierWhiteArea = this._machineAnims.FindById<ControlNode>("MultiplierWhiteArea");
      this._lantern = this._machineAnims.FindById<ControlNode>("lantern");
      this._shine = this._machineAnims.FindById<ControlNode>("shine");
      this._lanternAny2 = this._machineAnims.FindById<ControlNode>("lanternAny2");
      this._lanternAny3 = this._machineAnims.FindById<ControlNode>("lanternAny3");
      this._sound3jp = this._machineAnims.FindById<ControlNode>("sound3jp");
      this._lantern3jp = this._machineAnims.FindById<ControlNode>("lantern3jp");
      this._lanternIdle_PRAS = this._machineAnims.FindById<ControlNode>("lanternIdle_PRAS");
      this._lantern_PRAS = this._machineAnims.FindById<ControlNode>("lantern_PRAS");
      this._lanternAny2_PRAS = this._machineAnims.FindById<ControlNode>("lanternAny2_PRAS");
      this._lanternAny3_PRAS = this._machineAnims.FindById<ControlNode>("lanternAny3_PRAS");
      this._lantern3jp_PRAS = this._machineAnims.FindById<ControlNode>("lantern3jp_PRAS");
      // Both purchase buttons hold a label with the same id, SpinTwicePurchaseBtnTxt, so each
      // label is looked up inside its own button. SetPurchaseText picks between these two fields.
      this._btnSpinTwicePurchaseSpinTwicePurchaseBtnTxt = this._btnSpinTwicePurchase.FindById<BitmapTextNode>("SpinTwicePurchaseBtnTxt");
      this._btnSpinTwicePurchaseSBucksSpinTwicePurchaseBtnTxt = this._btnSpinTwicePurchaseSBucks.FindById<BitmapTextNode>("SpinTwicePurchaseBtnTxt");
      this._secondSpinMultiplier = this._secondSpinIndication.FindById<BitmapTextNode>("secondSpinMultiplier");
      this._firstSpinMultiplier = this._firstSpinIndication.FindById<BitmapTextNode>("firstSpinMultiplier");
      this._multiplierTopTxt1PRAS = this._otherPRAS.FindById<BitmapTextNode>("MultiplierTopTxt1PRAS");
      this._multiplierTopTxt1 = this._other.FindById<LayeredBitmap3TextNode>("MultiplierTopTxt1");
      this._multiplierTopTxt2 = this._other.FindById<LayeredBitmap3TextNode>("MultiplierTopTxt2");
      // FindAllById returns every match of the id inside the indicator, so these fields hold
      // collections rather than one node each.
      this._secondSpinIndicationtxtSpin = this._secondSpinIndication.FindAllById<BitmapTextNode>("txtSpin");
      this._firstSpinIndicationtxtSpin = this._firstSpinIndication.FindAllById<BitmapTextNode>("txtSpin");
      this._secondSpinIndicationtxtSecond = this._secondSpinIndication.FindAllById<BitmapTextNode>("txtSecond");
      this._firstSpinIndicationtxtFirst = this._firstSpinIndication.FindAllById<BitmapTextNode>("txtFirst");
      // Each reel has its own IconCont0 to IconCont4. Looking them up under the parent reel keeps
      // them apart and gives fifteen distinct containers.
      this._reel2IconCont3 = this._reel2.FindById<ControlNode>("IconCont3");
      this._reel1IconCont3 = this._reel1.FindById<ControlNode>("IconCont3");
      this._reel0IconCont3 = this._reel0.FindById<ControlNode>("IconCont3");
      this._reel2IconCont2 = this._reel2.FindById<ControlNode>("IconCont2");
      this._reel1IconCont2 = this._reel1.FindById<ControlNode>("IconCont2");
      this._reel0IconCont2 = this._reel0.FindById<ControlNode>("IconCont2");
      this._reel2IconCont1 = this._reel2.FindById<ControlNode>("IconCont1");
      this._reel1IconCont1 = this._reel1.FindById<ControlNode>("IconCont1");
      this._reel0IconCont1 = this._reel0.FindById<ControlNode>("IconCont1");
      this._reel2IconCont0 = this._reel2.FindById<ControlNode>("IconCont0");
      this._reel1IconCont0 = this._reel1.FindById<ControlNode>("IconCont0");
      this._reel0IconCont0 = this._reel0.FindById<ControlNode>("IconCont0");
      this._reel2IconCont4 = this._reel2.FindById<ControlNode>("IconCont4");
      this._reel1IconCont4 = this._reel1.FindById<ControlNode>("IconCont4");
      this._reel0IconCont4 = this._reel0.FindById<ControlNode>("IconCont4");
      // iconJp repeats inside every container, so it is looked up on each container field, all of
      // which are set above.
      this._reel2IconCont3iconJp = this._reel2IconCont3.FindById<ControlNode>("iconJp");
      this._reel2IconCont2iconJp = this._reel2IconCont2.FindById<ControlNode>("iconJp");
      this._reel2IconCont1iconJp = this._reel2IconCont1.FindById<ControlNode>("iconJp");
      this._reel2IconCont0iconJp = this._reel2IconCont0.FindById<ControlNode>("iconJp");
      this._reel2IconCont4iconJp = this._reel2IconCont4.FindById<ControlNode>("iconJp");
      this._reel1IconCont3iconJp = this._reel1IconCont3.FindById<ControlNode>("iconJp");
      this._reel1IconCont2iconJp = this._reel1IconCont2.FindById<ControlNode>("iconJp");
      this._reel1IconCont1iconJp = this._reel1IconCont1.FindById<ControlNode>("iconJp");
      this._reel1IconCont0iconJp = this._reel1IconCont0.FindById<ControlNode>("iconJp");
      this._reel1IconCont4iconJp = this._reel1IconCont4.FindById<ControlNode>("iconJp");
      this._reel0IconCont3iconJp = this._reel0IconCont3.FindById<ControlNode>("iconJp");
      this._reel0IconCont2iconJp = this._reel0IconCont2.FindById<ControlNode>("iconJp");
      this._reel0IconCont1iconJp = this._reel0IconCont1.FindById<ControlNode>("iconJp");
      this._reel0IconCont0iconJp = this._reel0IconCont0.FindById<ControlNode>("iconJp");
      this._reel0IconCont4iconJp = this._reel0IconCont4.FindById<ControlNode>("iconJp");
      base.InitializeComponents();
    }

    /// <summary>
    /// Raises Swiped only for a SwipeEvent whose direction, after mapping through this view's
    /// TransformModel, is Down. Every other touch event and every other swipe direction returns
    /// without effect. Mapping first means the direction is judged in the view's own frame rather
    /// than in the raw input's.
    /// </summary>
    private void Handle_swipeTouchObject_TouchEvent(
      WidgetNode widget,
      AbstractTouchEvent @event)
    {
      if (!(@event is SwipeEvent swipeEvent) || swipeEvent.ApplyTransformModel(this.TransformModel).Direction != SwipeDirection.Down)
        return;
      this.Swiped();
    }
  }
}
