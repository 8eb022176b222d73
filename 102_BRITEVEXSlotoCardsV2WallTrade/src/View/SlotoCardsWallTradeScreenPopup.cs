/*
 * Drives the trade arena popup. It exposes the sets container, scroll bar container and content
 * manager to whoever fills the scrollable list, and it shows the album name, the no-tradable-cards
 * notice and the ask limitation text. It also switches the ask button between up and disabled.
 * Construction hides both arrows, wires the close and ask buttons, posts the show state and starts
 * with the ask button disabled. Plural texts are read from nodes under the askDelayTxts container:
 * duration resolvers for days, hours and minutes are passed as factories, and the cards form is
 * resolved again on each limitation update.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Localization.API.PluralText;
using System;
using Monosyne.Content;
using Monosyne.Renderers;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.WallTrade.View
{
  [SceneResource("Wall/TradeArenaPopups/sceneSlotoCardsTradeArena@.object")]
  public class SlotoCardsWallTradeScreenPopup : PopupV3<Unit>, ISlotoCardsWallTradeScreenPopup, ISlotoCardsWallAskScrollViewControls
  {
    public ControlNode _popupStates;
    public ContainerNode _setsHolder;
    public ContainerNode _noTradableCardsTxt;
    public ContainerNode _scrollBarContainer;
    public ButtonNode _askBtn;
    public ButtonNode _arrowRightBtn;
    public ButtonNode _arrowLeftBtn;
    public BitmapTextNode _albumNameTxt;
    public BitmapTextNode _askDelayTxt;
    public ContainerNode _askDelayTxts;
    public BitmapTextNode _titelTxt;
    public ButtonNode _closeBtn;
    public MultilineBitmapTextNode _noTradable;
    public BitmapTextNode _askBtnaskBtn;
    /// <summary>
    /// Each variant node id is a pattern plus a plural-category suffix (few, many, two, other,
    /// zero, one), matching the patterns handed to the resolver below.
    /// </summary>
    public BitmapTextNode _askDelayTxt_days_few;
    public BitmapTextNode _askDelayTxt_days_many;
    public BitmapTextNode _askDelayTxt_days_two;
    public BitmapTextNode _askDelayTxt_days_other;
    public BitmapTextNode _askDelayTxt_days_zero;
    public BitmapTextNode _askDelayTxt_days_one;
    public BitmapTextNode _askDelayTxt_hours_few;
    public BitmapTextNode _askDelayTxt_hours_many;
    public BitmapTextNode _askDelayTxt_hours_two;
    public BitmapTextNode _askDelayTxt_hours_other;
    public BitmapTextNode _askDelayTxt_hours_zero;
    public BitmapTextNode _askDelayTxt_hours_one;
    public BitmapTextNode _askDelayTxt_minutes_few;
    public BitmapTextNode _askDelayTxt_minutes_many;
    public BitmapTextNode _askDelayTxt_minutes_two;
    public BitmapTextNode _askDelayTxt_minutes_other;
    public BitmapTextNode _askDelayTxt_minutes_zero;
    public BitmapTextNode _askDelayTxt_minutes_one;
    public BitmapTextNode _askDelayTxt_cards_few;
    public BitmapTextNode _askDelayTxt_cards_many;
    public BitmapTextNode _askDelayTxt_cards_two;
    public BitmapTextNode _askDelayTxt_cards_other;
    public BitmapTextNode _askDelayTxt_cards_zero;
    public BitmapTextNode _askDelayTxt_cards_one;
    private readonly IPluralTextResolver _textResolver;
    private readonly TimeDurationFormatterResolvers _durationResolvers;

    /// <summary>
    /// Starts with a no-op handler, so an ask click can be raised with no subscribers.
    /// </summary>
    public event Action AskButtonClicked = () => { };

    public SlotoCardsWallTradeScreenPopup(
      ContainerNode node,
      IHierarchicContentManager contentManager,
      IPluralTextResolver textResolver)
      : base(node, contentManager)
    {
      // These fields have to be assigned before the constructor body runs, since they are used
      // right away.
      _arrowLeftBtn.Hidden = true;
      _arrowRightBtn.Hidden = true;
      HandleCloseButton(_closeBtn);
      _askBtn.Clicked += () => AskButtonClicked();
      PopupStates_Show();
      // The ask button stays disabled until UpdateAskButtonStateActive(true) is called.
      AskBtn_Disabled();
      _textResolver = textResolver;
      // Each lambda reads its unit's plural texts from askDelayTxts only when it is invoked, and
      // the {0} in the pattern takes the plural category that selects a node.
      _durationResolvers = new TimeDurationFormatterResolvers(() => textResolver.InitFromArt(_askDelayTxts, "askDelayTxt_days_{0}"), () => textResolver.InitFromArt(_askDelayTxts, "askDelayTxt_hours_{0}"), () => textResolver.InitFromArt(_askDelayTxts, "askDelayTxt_minutes_{0}"));
    }

    public TimeDurationFormatterResolvers AskDelayTextsResolvers => _durationResolvers;

    public void SetAlbumName(string albumName)
    {
      _albumNameTxt.TextLineRenderer.Text = albumName;
    }

    public ContainerNode SetsContainer => _setsHolder;

    public ContainerNode ScrollBarContainer => _scrollBarContainer;

    public IContentManager GetContentManager => ContentManager;

    public void UpdateNoTradableIndicationVisible(bool isShown)
    {
      _noTradableCardsTxt.Hidden = !isShown;
    }

    /// <summary>
    /// True posts up, which makes the button usable again, and false posts disabled.
    /// </summary>
    public void UpdateAskButtonStateActive(bool isActive)
    {
      if (isActive)
        AskBtn_Up();
      else
        AskBtn_Disabled();
    }

    /// <summary>
    /// The plural rule for maxActiveRequests picks the cards text variant. That text is then used
    /// as a format string, with {0} filled by the count and {1} by coolDown.
    /// </summary>
    public void UpdateAskLimitation(string coolDown, int maxActiveRequests)
    {
      // The cards resolver is built again from the art on every call instead of being kept in a
      // field.
      string str =
        $"{string.Format(_textResolver.InitFromArt(_askDelayTxts, "askDelayTxt_cards_{0}").Resolve(maxActiveRequests), maxActiveRequests, coolDown)}";
      _askDelayTxt.TextLineRenderer.Text = str;
    }

    /// <summary>
    /// The popup is detached from its parent only on explicit disposal, before base cleanup runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        this.DetachFromParent();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Each of these posts a named event to a node's state machine, so the names have to match the
    /// states defined in the scene.
    /// </summary>
    public void PopupStates_Default() => _popupStates.PostStateMachineEvent("default");

    public void PopupStates_Show() => _popupStates.PostStateMachineEvent("show");

    public void PopupStates_Idle() => _popupStates.PostStateMachineEvent("idle");

    public void PopupStates_Hide() => _popupStates.PostStateMachineEvent("hide");

    public void AskBtn_Up() => _askBtn.PostStateMachineEvent("up");

    public void AskBtn_Disabled() => _askBtn.PostStateMachineEvent("disabled");

    public void ArrowRightBtn_Up() => _arrowRightBtn.PostStateMachineEvent("up");

    public void ArrowLeftBtn_Up() => _arrowLeftBtn.PostStateMachineEvent("up");

    public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent("up");

    protected override void InitializeComponents()
    {
      // Every node except popupStates is found under it or under a child found earlier, so lookup
      // order matters: askDelayTxts comes before its plural nodes, noTradableCardsTxt before
      // noTradable, and askBtn before its label.
      _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
      _setsHolder = _popupStates.FindById<ContainerNode>("setsHolder");
      _noTradableCardsTxt = _popupStates.FindById<ContainerNode>("noTradableCardsTxt");
      _scrollBarContainer = _popupStates.FindById<ContainerNode>("scrollBarContainer");
      _askBtn = _popupStates.FindById<ButtonNode>("askBtn");
      _arrowRightBtn = _popupStates.FindById<ButtonNode>("arrowRightBtn");
      _arrowLeftBtn = _popupStates.FindById<ButtonNode>("arrowLeftBtn");
      _albumNameTxt = _popupStates.FindById<BitmapTextNode>("albumNameTxt");
      _askDelayTxt = _popupStates.FindById<BitmapTextNode>("askDelayTxt");
      _askDelayTxts = _popupStates.FindById<ContainerNode>("askDelayTxts");
      _titelTxt = _popupStates.FindById<BitmapTextNode>("titelTxt");
      _closeBtn = _popupStates.FindById<ButtonNode>("closeBtn");
      _noTradable = _noTradableCardsTxt.FindById<MultilineBitmapTextNode>("noTradable");
      // The ask button's label node uses the same id as the button, askBtn, and is searched only
      // inside the button.
      _askBtnaskBtn = _askBtn.FindById<BitmapTextNode>("askBtn");
      _askDelayTxt_days_few = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_days_few");
      _askDelayTxt_days_many = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_days_many");
      _askDelayTxt_days_two = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_days_two");
      _askDelayTxt_days_other = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_days_other");
      _askDelayTxt_days_zero = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_days_zero");
      _askDelayTxt_days_one = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_days_one");
      _askDelayTxt_hours_few = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_hours_few");
      _askDelayTxt_hours_many = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_hours_many");
      _askDelayTxt_hours_two = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_hours_two");
      _askDelayTxt_hours_other = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_hours_other");
      _askDelayTxt_hours_zero = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_hours_zero");
      _askDelayTxt_hours_one = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_hours_one");
      _askDelayTxt_minutes_few = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_minutes_few");
      _askDelayTxt_minutes_many = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_minutes_many");
      _askDelayTxt_minutes_two = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_minutes_two");
      _askDelayTxt_minutes_other = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_minutes_other");
      _askDelayTxt_minutes_zero = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_minutes_zero");
      _askDelayTxt_minutes_one = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_minutes_one");
      _askDelayTxt_cards_few = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_cards_few");
      _askDelayTxt_cards_many = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_cards_many");
      _askDelayTxt_cards_two = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_cards_two");
      _askDelayTxt_cards_other = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_cards_other");
      _askDelayTxt_cards_zero = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_cards_zero");
      _askDelayTxt_cards_one = _askDelayTxts.FindById<BitmapTextNode>("askDelayTxt_cards_one");
      base.InitializeComponents();
    }
  }
}
