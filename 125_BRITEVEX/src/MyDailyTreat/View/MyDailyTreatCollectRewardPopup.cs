/*
 * Drives the collect-reward popup scene: it looks up named nodes in the loaded scene, turns the
 * collect button click and the gems indicator's animation-finished event into plain events, and
 * changes the scene by posting state-machine event names to those nodes. A presenter fills texts
 * through SetAmount, SetTimerText and the exposed amount nodes, picks a benefits look with
 * SetBonusType, and runs Show, Hide and Destroy. The timer container and text resolver are exposed
 * together so a caller can build countdown text with MyDailyTreatTimeFormatter.TicksToTime.
 * Disposing fires before the base class disposes.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.MyDailyTreat.View
{
  /// <summary>
  /// The scene path and constructor mode bind this class to one scene asset; the ids looked up in
  /// InitializeComponents refer to nodes of that asset.
  /// </summary>
  [SceneResource(
      "Popups/MyDailyTreat/sceneCollectTreatPopup@.object",
      ScreenConstructor.NodeAndContentManager,
      SceneVersion.Version1)]
  public class MyDailyTreatCollectRewardPopup : PopupV3<Unit>, IMyDailyTreatCollectRewardView, IPresenterView, IMyDailyTreatCollectRewardCustomizable, IMyDailyTreatCollectRewardPlaceholders, IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable
  {
    /// <summary>
    /// Kept only to be handed out by TextResolver; nothing in this class formats text with it.
    /// </summary>
    private readonly IPluralTextResolver _textResolver;
    /// <summary>
    /// The node fields are public but are assigned in InitializeComponents; assigning them from
    /// outside would change which nodes the layout methods and setters act on.
    /// </summary>
    public ControlNode _collectTreatPopup;
    public ControlNode _texts;
    public BitmapTextNode _txtAmount;
    public BitmapTextNode _txtAmount_MyDailyTreat_SlotoClubPoints_amount;
    public BitmapTextNode _txtAmount_MyDailyTreat_DashPoints_amount;
    public ControlNode _benefits;
    public ControlNode _timer;
    public ButtonNode _btnCollect;
    public ContainerNode _gemsIndicatorObject;
    public ControlNode _sounds;
    public BitmapTextNode _txt_1;
    public BitmapTextNode _txt_1_dashPoints;
    public BitmapTextNode _txt_1_coins;
    public BitmapTextNode _txt_1_diceBooster;
    public BitmapTextNode _txt_1_doubleXp;
    public BitmapTextNode _txt_1_balinko;
    public BitmapTextNode _txt_1_vegasCash;
    public BitmapTextNode _txt_1_turbo;
    /// <summary>
    /// Only this node is a MultilineBitmapTextNode, so its lookup uses that type while the other
    /// txt_ nodes use BitmapTextNode.
    /// </summary>
    public MultilineBitmapTextNode _txt_1_levelBoom;
    public BitmapTextNode _txt_1_club;
    public BitmapTextNode _txt_1_gems;
    public BitmapTextNode _txt_0;
    public BitmapTextNode _txt_0_diceBooster;
    public BitmapTextNode _txt_0_doubleXp;
    public BitmapTextNode _txt_0_balinko;
    public BitmapTextNode _txt_0_vegasCash;
    public BitmapTextNode _txt_0_turbo;
    public BitmapTextNode _txt_0_levelBoom;
    public BitmapTextNode _txtTimer;
    /// <summary>
    /// The hr and day ids share the "txtTimer_hr_" and "txtTimer_day_" prefixes that
    /// MyDailyTreatTimeFormatter passes to the resolver together with the timer container, so these
    /// nodes and that template id must stay in step.
    /// </summary>
    public BitmapTextNode _txtTimer_hr_one;
    public BitmapTextNode _txtTimer_hr_other;
    public BitmapTextNode _txtTimer_hr_many;
    public BitmapTextNode _txtTimer_hr_few;
    public BitmapTextNode _txtTimer_hr_two;
    public BitmapTextNode _txtTimer_hr_zero;
    public BitmapTextNode _txtTimer_day_one;
    public BitmapTextNode _txtTimer_day_other;
    public BitmapTextNode _txtTimer_day_many;
    public BitmapTextNode _txtTimer_day_few;
    public BitmapTextNode _txtTimer_day_two;
    public BitmapTextNode _txtTimer_day_zero;
    public BitmapTextNode _txtCollect;

    /// <summary>
    /// Each event starts with an empty handler, so raising it needs no null check even when nobody
    /// has subscribed.
    /// </summary>
    public event Action CollectClick = (Action) (() => {});

    /// <summary>
    /// Raised when the gems indicator node receives an "animationFinished" event, not by Hide
    /// itself.
    /// </summary>
    public event Action HideCompleted = (Action) (() => {});
    
    /// <summary>
    /// Raised from Dispose before the base class disposes, so handlers run while the popup's nodes
    /// are still in place.
    /// </summary>
    public event Action Disposing = (Action) (() => { });

    /// <summary>
    /// _btnCollect and _gemsIndicatorObject are assigned in InitializeComponents, so they must
    /// already be set when this body runs or the subscriptions fail with a null reference.
    /// </summary>
    public MyDailyTreatCollectRewardPopup(
      ContainerNode node,
      IHierarchicContentManager contentManager,
      IPluralTextResolver textResolver)
      : base(node, contentManager)
    {
      this._btnCollect.Clicked += (Action) (() => this.CollectClick());
      // The filter matches the event by its name on the gems indicator node and forwards it as
      // HideCompleted.
      this._gemsIndicatorObject.EventFilters.Add((AbstractEventFilter) new EventFilterByEventName("animationFinished", (Action) (() => this.HideCompleted())));
      this._textResolver = textResolver;
    }

    /// <summary>
    /// World position of the collect button, read at the moment of the call, so it follows the
    /// current layout.
    /// </summary>
    public Vector2D CoinsStartPoint
    {
      get
      {
        return this._btnCollect.TransformModel.WorldTransform.Position;
      }
    }

    public ContainerNode GemsIndicationPlaceholder
    {
      get
      {
        return this._gemsIndicatorObject;
      }
    }

    /// <summary>
    /// These two amount nodes are never written here; SetAmount fills only the main _txtAmount, and
    /// callers set these through the properties.
    /// </summary>
    public BitmapTextNode AmountSlotoClubPoints
    {
      get
      {
        return this._txtAmount_MyDailyTreat_SlotoClubPoints_amount;
      }
    }

    public BitmapTextNode AmountDashPoints
    {
      get
      {
        return this._txtAmount_MyDailyTreat_DashPoints_amount;
      }
    }

    /// <summary>
    /// Exposed with TextResolver so countdown text can be built by TicksToTime and then passed back
    /// through SetTimerText.
    /// </summary>
    public ControlNode TimerContainer
    {
      get
      {
        return this._timer;
      }
    }

    public IPluralTextResolver TextResolver
    {
      get
      {
        return this._textResolver;
      }
    }

    public void Show()
    {
      this.CollectTreatPopup_Show();
    }

    /// <summary>
    /// Sends the alias to the benefits state machine as a string-parameter event, unlike the
    /// Benefits_ methods below, which post fixed event names.
    /// </summary>
    public void SetBonusType(string stateAlias)
    {
      this._benefits.StateMachine.SendEvent((Event) new ParamEvent<string>(stateAlias));
    }

    public void SetAmount(string txt)
    {
      this._txtAmount.TextRenderer.Text = txt;
    }

    public void SetTimerText(string txt)
    {
      this._txtTimer.TextRenderer.Text = txt;
    }

    public void Hide()
    {
      this.CollectTreatPopup_Hide();
    }
    
    /// <summary>
    /// Closes the popup with the Unit result through DoClose; Hide only posts the hide state event.
    /// </summary>
    public void Destroy()
    {
      this.DoClose(Unit.Nothing);
    }
    
    protected override void Dispose(bool disposing)
    {
      this.Disposing();
      
      base.Dispose(disposing);
    }
    
    #region Layouts
    /// <summary>
    /// Each layout method posts one fixed event name to one node's state machine; the names must
    /// match states defined in the scene asset, and a misspelled name is not caught at compile
    /// time.
    /// </summary>
    public void CollectTreatPopup_Default()
    {
      this._collectTreatPopup.PostStateMachineEvent("default");
    }

    public void CollectTreatPopup_Show()
    {
      this._collectTreatPopup.PostStateMachineEvent("show");
    }

    public void CollectTreatPopup_Hide()
    {
      this._collectTreatPopup.PostStateMachineEvent("hide");
    }

    /// <summary>
    /// The texts node receives names that have no Benefits_ counterpart, such as lottoBonus,
    /// megaBonus, doubleXP, gameMania and turbo.
    /// </summary>
    public void Texts_MegaBonanza()
    {
      this._texts.PostStateMachineEvent("megaBonanza");
    }

    public void Texts_DashPoints()
    {
      this._texts.PostStateMachineEvent("dashPoints");
    }

    public void Texts_Coins()
    {
      this._texts.PostStateMachineEvent("coins");
    }

    public void Texts_LottoBonus()
    {
      this._texts.PostStateMachineEvent("lottoBonus");
    }

    public void Texts_StarDice()
    {
      this._texts.PostStateMachineEvent("starDice");
    }

    public void Texts_MegaBonus()
    {
      this._texts.PostStateMachineEvent("megaBonus");
    }

    public void Texts_DoubleXP()
    {
      this._texts.PostStateMachineEvent("doubleXP");
    }

    public void Texts_Ballinko()
    {
      this._texts.PostStateMachineEvent("ballinko");
    }

    public void Texts_GameMania()
    {
      this._texts.PostStateMachineEvent("gameMania");
    }

    public void Texts_Turbo()
    {
      this._texts.PostStateMachineEvent("turbo");
    }

    public void Texts_LevelBoom()
    {
      this._texts.PostStateMachineEvent("levelBoom");
    }

    public void Texts_ClubPoints()
    {
      this._texts.PostStateMachineEvent("clubPoints");
    }

    public void Texts_Gems()
    {
      this._texts.PostStateMachineEvent("gems");
    }

    public void Benefits_MegaBonanza()
    {
      this._benefits.PostStateMachineEvent("megaBonanza");
    }

    public void Benefits_DashPoints()
    {
      this._benefits.PostStateMachineEvent("dashPoints");
    }

    public void Benefits_Coins()
    {
      this._benefits.PostStateMachineEvent("coins");
    }

    public void Benefits_StarDice()
    {
      this._benefits.PostStateMachineEvent("starDice");
    }

    public void Benefits_Ballinko()
    {
      this._benefits.PostStateMachineEvent("ballinko");
    }

    public void Benefits_LevelBoom()
    {
      this._benefits.PostStateMachineEvent("levelBoom");
    }

    public void Benefits_ClubPoints()
    {
      this._benefits.PostStateMachineEvent("clubPoints");
    }

    public void Benefits_Gems()
    {
      this._benefits.PostStateMachineEvent("gems");
    }

    /// <summary>
    /// Timer variants are posted for only five bonus names, plus default.
    /// </summary>
    public void Timer_Default()
    {
      this._timer.PostStateMachineEvent("default");
    }

    public void Timer_StarDice()
    {
      this._timer.PostStateMachineEvent("starDice");
    }

    public void Timer_GameMania()
    {
      this._timer.PostStateMachineEvent("gameMania");
    }

    public void Timer_Turbo()
    {
      this._timer.PostStateMachineEvent("turbo");
    }

    public void Timer_LevelBoom()
    {
      this._timer.PostStateMachineEvent("levelBoom");
    }

    public void Timer_MegaBonanza()
    {
      this._timer.PostStateMachineEvent("megaBonanza");
    }

    /// <summary>
    /// These states target the collect button's own state machine, separate from the Clicked event
    /// the constructor subscribes to.
    /// </summary>
    public void BtnCollect_NoSoundHover()
    {
      this._btnCollect.PostStateMachineEvent("noSoundHover");
    }

    public void BtnCollect_YesSoundHover()
    {
      this._btnCollect.PostStateMachineEvent("yesSoundHover");
    }

    public void BtnCollect_Up()
    {
      this._btnCollect.PostStateMachineEvent("up");
    }

    public void Sounds_Default()
    {
      this._sounds.PostStateMachineEvent("default");
    }

    public void Sounds_Play()
    {
      this._sounds.PostStateMachineEvent("play");
    }
    #endregion /Layouts

    /// <summary>
    /// Lookups are scoped to parent nodes, so the order matters: CollectTreatPopup comes first,
    /// then texts and timer, and only then their children; txtCollect is searched inside the
    /// button.
    /// </summary>
    protected override void InitializeComponents()
    {
      this._collectTreatPopup = this._sceneObject.FindById<ControlNode>("CollectTreatPopup");
      this._texts = this._collectTreatPopup.FindById<ControlNode>("texts");
      this._txtAmount = this._collectTreatPopup.FindById<BitmapTextNode>("txtAmount");
      this._txtAmount_MyDailyTreat_SlotoClubPoints_amount = this._collectTreatPopup.FindById<BitmapTextNode>("txtAmount_MyDailyTreat_SlotoClubPoints_amount");
      this._txtAmount_MyDailyTreat_DashPoints_amount = this._collectTreatPopup.FindById<BitmapTextNode>("txtAmount_MyDailyTreat_DashPoints_amount");
      this._benefits = this._collectTreatPopup.FindById<ControlNode>("benefits");
      this._timer = this._collectTreatPopup.FindById<ControlNode>("timer");
      this._btnCollect = this._collectTreatPopup.FindById<ButtonNode>("btnCollect");
      this._gemsIndicatorObject = this._collectTreatPopup.FindById<ContainerNode>("gemsIndicatorObject");
      this._sounds = this._collectTreatPopup.FindById<ControlNode>("sounds");
      this._txt_1 = this._texts.FindById<BitmapTextNode>("txt_1");
      this._txt_1_dashPoints = this._texts.FindById<BitmapTextNode>("txt_1_dashPoints");
      this._txt_1_coins = this._texts.FindById<BitmapTextNode>("txt_1_coins");
      this._txt_1_diceBooster = this._texts.FindById<BitmapTextNode>("txt_1_diceBooster");
      this._txt_1_doubleXp = this._texts.FindById<BitmapTextNode>("txt_1_doubleXp");
      this._txt_1_balinko = this._texts.FindById<BitmapTextNode>("txt_1_balinko");
      this._txt_1_vegasCash = this._texts.FindById<BitmapTextNode>("txt_1_vegasCash");
      this._txt_1_turbo = this._texts.FindById<BitmapTextNode>("txt_1_turbo");
      this._txt_1_levelBoom = this._texts.FindById<MultilineBitmapTextNode>("txt_1_levelBoom");
      this._txt_1_club = this._texts.FindById<BitmapTextNode>("txt_1_club");
      this._txt_1_gems = this._texts.FindById<BitmapTextNode>("txt_1_gems");
      this._txt_0 = this._texts.FindById<BitmapTextNode>("txt_0");
      this._txt_0_diceBooster = this._texts.FindById<BitmapTextNode>("txt_0_diceBooster");
      this._txt_0_doubleXp = this._texts.FindById<BitmapTextNode>("txt_0_doubleXp");
      this._txt_0_balinko = this._texts.FindById<BitmapTextNode>("txt_0_balinko");
      this._txt_0_vegasCash = this._texts.FindById<BitmapTextNode>("txt_0_vegasCash");
      this._txt_0_turbo = this._texts.FindById<BitmapTextNode>("txt_0_turbo");
      this._txt_0_levelBoom = this._texts.FindById<BitmapTextNode>("txt_0_levelBoom");
      this._txtTimer = this._timer.FindById<BitmapTextNode>("txtTimer");
      this._txtTimer_hr_one = this._timer.FindById<BitmapTextNode>("txtTimer_hr_one");
      this._txtTimer_hr_other = this._timer.FindById<BitmapTextNode>("txtTimer_hr_other");
      this._txtTimer_hr_many = this._timer.FindById<BitmapTextNode>("txtTimer_hr_many");
      this._txtTimer_hr_few = this._timer.FindById<BitmapTextNode>("txtTimer_hr_few");
      this._txtTimer_hr_two = this._timer.FindById<BitmapTextNode>("txtTimer_hr_two");
      this._txtTimer_hr_zero = this._timer.FindById<BitmapTextNode>("txtTimer_hr_zero");
      this._txtTimer_day_one = this._timer.FindById<BitmapTextNode>("txtTimer_day_one");
      this._txtTimer_day_other = this._timer.FindById<BitmapTextNode>("txtTimer_day_other");
      this._txtTimer_day_many = this._timer.FindById<BitmapTextNode>("txtTimer_day_many");
      this._txtTimer_day_few = this._timer.FindById<BitmapTextNode>("txtTimer_day_few");
      this._txtTimer_day_two = this._timer.FindById<BitmapTextNode>("txtTimer_day_two");
      this._txtTimer_day_zero = this._timer.FindById<BitmapTextNode>("txtTimer_day_zero");
      this._txtCollect = this._btnCollect.FindById<BitmapTextNode>("txtCollect");
      // The base call runs only after every field has been set.
      base.InitializeComponents();
    }
  }
}
