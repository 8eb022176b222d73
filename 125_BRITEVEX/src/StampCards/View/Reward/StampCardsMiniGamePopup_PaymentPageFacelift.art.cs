/*
 * Runs the stamp-card mini-game popup. It is a scene-backed view whose nodes are looked up by id.
 * Its 13 grid tiles and six stamp slots are wrapped in component objects. Its look changes by
 * posting named events to the state machines of single nodes. Callers use the public Show, Hide
 * and Set methods; most forward to one-line wrappers that post a fixed event name, and
 * tile-specific calls are routed through the _tiles map by tile id. In the other direction, button
 * clicks and named animation events, caught by filters on _botPanelStates, _itemAnim and
 * _gameTimerStates, are raised again as C# events. InitializeComponents must fill the node fields
 * before the constructor body builds tiles, stamps and filters, and the Disposing event fires
 * after base disposal.
 */
namespace BRITEVEX.StampCards.View.Reward
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Events.Filters;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Renderers;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common;
    using SF.Common.UI;
    using SF.Common.Utils;
    using BRITEVEX.Localization.API.PluralText;
    using BRITEVEX.Presenters.Presenter;
    using BRITEVEX.StampCards.View.Reward.Interfaces;
    using BRITEVEX.StampCards.Model;
    using XLog;

    /// <summary>
    /// Names the scene object this view is built from, with a screen fit mode and a scene version.
    /// Every id looked up in InitializeComponents is expected to exist inside that scene, because
    /// each field below is bound only by those lookups.
    /// </summary>
    [SceneResource(@"StampCards/MiniGame/sceneStampCardsMiniGame@.object", ScreenConstructor.AdjustToScaledRegion, SceneVersion.Large)]
    public class PaymentPageFaceliftStampMiniGamePopupView :
        PopupV3<Unit>,
        IStampMiniGamePopup,
        IPresenterView,
        IStampMiniGameBottomPanel,
        IStampMiniGameButtonTexts
    {
        /// <summary>
        /// Tile components keyed by their TileId, built once in the constructor by BuildTiles with
        /// ids 0 through 12. Every tile-specific public method looks a tile up here. For an id
        /// outside that set, SetItem, SetTileAmount, ShowTransitionJpTile and both black diamond
        /// methods log an error; SetCoinsSizeImage does nothing and logs nothing.
        /// </summary>
        private readonly IDictionary<int, IStampMiniGameTileComponent> _tiles;
        /// <summary>
        /// Six stamp slots. The array index equals the digit in the node name, so index 0 wraps
        /// _stampItem0 and index 5 wraps _stampItem5. Being readonly, the array is fixed after the
        /// constructor, and GetStampsItems hands out copies of it.
        /// </summary>
        private readonly IStampMiniGameItem[] _stampItems;
        /// <summary>
        /// Holds the resolver returned by InitFromArt in the constructor, not the injected instance
        /// itself. SetTimer passes it to TimeFormatter, so the timer text cannot be formatted
        /// before the constructor finishes.
        /// </summary>
        private readonly IPluralTextResolver _textResolver;
        /// <summary>
        /// Id pattern for the plural day labels. With {0} replaced by zero, one, two, few, many or
        /// other, it gives exactly the ids of the six text nodes found under _texts; for example
        /// "few" gives timerTxt_plural_day_few.
        /// </summary>
        private const string TimerDayTemplate = "timerTxt_plural_day_{0}";

        /// <summary>
        /// Every public node field is assigned only in InitializeComponents, either from the scene
        /// object or from inside a parent node found earlier there. This first group, through
        /// _coinTypeAnimPlayer, is looked up directly in the scene object.
        /// </summary>
        public ControlNode _shockwaveAnimStates;
        public ControlNode _itemWavesStates;
        public ControlNode _itemAnim;
        public ControlNode _botPanelStates;
        public ControlNode _timerStates;
        public ControlNode _topPanelStates;
        public ControlNode _infoBtnStates;
        public ControlNode _stampAnim;
        public ControlNode _stampAnimDoubleStamp;
        public ControlNode _winPopups;
        public ControlNode _containerAnimation;
        /// <summary>
        /// Two render target nodes. _rtJPAnim and _coinsTypeAnim are looked up inside them rather
        /// than in the scene root, so these two must be bound first.
        /// </summary>
        public RenderTargetNode _jpAnimPlayer;
        public RenderTargetNode _coinTypeAnimPlayer;
        /// <summary>
        /// The 13 tile holders, all children of _itemAnim. They are declared and looked up in a
        /// fixed non-numeric order. BuildTiles pairs each holder with its tile id by the digit in
        /// its name, not by where it is declared.
        /// </summary>
        public ControlNode _itemHolder0;
        public ControlNode _itemHolder8;
        public ControlNode _itemHolder10;
        public ControlNode _itemHolder5;
        public ControlNode _itemHolder6;
        public ControlNode _itemHolder12;
        public ControlNode _itemHolder2;
        public ControlNode _itemHolder4;
        public ControlNode _itemHolder11;
        public ControlNode _itemHolder9;
        public ControlNode _itemHolder7;
        public ControlNode _itemHolder1;
        public ControlNode _itemHolder3;
        /// <summary>
        /// This group lives under _botPanelStates: the indicator background, the coin stamp, the
        /// six stamp slots, the new-stamp label and the stamp button.
        /// </summary>
        public ControlNode _indicatorBg;
        public BoundsLayoutElementNode _coinStamp;
        public BoundsLayoutElementNode _stampItem5;
        public BoundsLayoutElementNode _stampItem4;
        public BoundsLayoutElementNode _stampItem3;
        public BoundsLayoutElementNode _stampItem2;
        public BoundsLayoutElementNode _stampItem1;
        public BoundsLayoutElementNode _stampItem0;
        /// <summary>
        /// Shown and hidden through two flags at once, its Hidden flag and its layout element's
        /// Ignore flag, in ShowNewStampItText and HideNewStampItText.
        /// </summary>
        public BoundsLayoutElementNode _newTxt;
        /// <summary>
        /// Its Clicked event raises StampButtonClicked. ShowPlayMiniGameButton sets Disabled to
        /// true while the press-to-play text transition runs and sets it back afterwards.
        /// </summary>
        public ButtonNode _stampBtn;
        /// <summary>
        /// Container for the six plural day label nodes. It is found under _timerStates, which is
        /// also the root handed to InitFromArt.
        /// </summary>
        public ContainerNode _texts;
        /// <summary>
        /// Receives the formatted time left in SetTimer. It sits under _timerStates, next to the
        /// plural labels.
        /// </summary>
        public BitmapTextNode _timerTxt;
        /// <summary>
        /// Header and main prize state machines, both children of _topPanelStates. The header
        /// methods near the middle of the class post events to them in pairs.
        /// </summary>
        public ControlNode _headerStates;
        public ControlNode _mainPrizeStates;
        /// <summary>
        /// Found under _infoBtnStates. Its Clicked event raises InfoButtonClicked.
        /// </summary>
        public ButtonNode _infoBtn;
        /// <summary>
        /// From here through _txtYouWonBigPrize, the nodes are children of _winPopups.
        /// </summary>
        public ControlNode _sparksItem;
        public ControlNode _coinsAnimItem;
        public BitmapTextNode _txtYouWonPrize;
        /// <summary>
        /// Written by SetWinAmount as an asterisk followed by the formatted amount.
        /// </summary>
        public BitmapTextNode _txtCoinPrize;
        /// <summary>
        /// Its click raises CollectButtonClicked. DisableCollectButton sets Disabled, and nothing
        /// in this class clears that flag again.
        /// </summary>
        public ButtonNode _btnCollect;
        public ControlNode _jackpotCoins;
        public ControlNode _brockenParts;
        public BitmapTextNode _txtYouWonBigPrize;
        /// <summary>
        /// Found inside the _jpAnimPlayer render target. The RtJPAnim wrappers post showJPAnim and
        /// hideJPAnim to it.
        /// </summary>
        public ControlNode _rtJPAnim;
        public ControlNode _coinsTypeAnim;
        /// <summary>
        /// Child of _stampBtn. Its timeIsOver animation event raises OnPlayTimeIsOver, and
        /// StopButtonTimerAnim sets the time scale of its frame pulse to 0.
        /// </summary>
        public ControlNode _gameTimerStates;
        /// <summary>
        /// Child of _stampBtn. It receives every button text transition, including the awaited
        /// lastLeftToPressPlay in ShowPlayMiniGameButton.
        /// </summary>
        public ControlNode _txtBtnStates;
        /// <summary>
        /// Plural day labels. Apart from InitFromArt seeing them under _timerStates, code here
        /// reads them only through the TimerTxtPlural…Text properties at the end of the class.
        /// </summary>
        public BitmapTextNode _timerTxt_plural_day_zero;
        public BitmapTextNode _timerTxt_plural_day_one;
        public BitmapTextNode _timerTxt_plural_day_two;
        public BitmapTextNode _timerTxt_plural_day_few;
        public BitmapTextNode _timerTxt_plural_day_many;
        public BitmapTextNode _timerTxt_plural_day_other;
        /// <summary>
        /// Layout groups under _headerStates (0 to 3) and _mainPrizeStates (81 and 91). _layout81
        /// and _layout91 are the parents used to reach _layout8 and _layout9.
        /// </summary>
        public LinearLayoutGroupNode _layout0;
        public LinearLayoutGroupNode _layout1;
        public LinearLayoutGroupNode _layout2;
        public LinearLayoutGroupNode _layout3;
        public LinearLayoutGroupNode _layout81;
        public LinearLayoutGroupNode _layout91;
        /// <summary>
        /// Label inside _btnCollect.
        /// </summary>
        public BitmapTextNode _txtCollect;
        /// <summary>
        /// Container inside _brockenParts.
        /// </summary>
        public ContainerNode _staticBrockenParts;
        /// <summary>
        /// The itemType child of each holder. Its state machine takes the coins, jackpot and black
        /// diamond type events posted by the ItemHolderNitemType wrappers.
        /// </summary>
        public ControlNode _itemHolder0itemType;
        public ControlNode _itemHolder8itemType;
        public ControlNode _itemHolder10itemType;
        public ControlNode _itemHolder5itemType;
        public ControlNode _itemHolder6itemType;
        public ControlNode _itemHolder12itemType;
        public ControlNode _itemHolder2itemType;
        public ControlNode _itemHolder4itemType;
        public ControlNode _itemHolder11itemType;
        public ControlNode _itemHolder9itemType;
        public ControlNode _itemHolder7itemType;
        public ControlNode _itemHolder1itemType;
        public ControlNode _itemHolder3itemType;
        /// <summary>
        /// The stampStates child of each stamp slot. It takes the empty, showStamp and staticStamp
        /// events that BuildStamps hands to each slot's component.
        /// </summary>
        public ControlNode _stampItem5stampStates;
        public ControlNode _stampItem4stampStates;
        public ControlNode _stampItem3stampStates;
        public ControlNode _stampItem2stampStates;
        public ControlNode _stampItem1stampStates;
        public ControlNode _stampItem0stampStates;
        /// <summary>
        /// _layout9 is the parent of both main prize text nodes. _layout8 is found the same way,
        /// under _layout81.
        /// </summary>
        public LinearLayoutGroupNode _layout8;
        public LinearLayoutGroupNode _layout9;
        /// <summary>
        /// Icon size state machines under each itemType: smallAmount, mediumAmount and bigAmount.
        /// BuildTiles passes the three matching wrappers to each tile.
        /// </summary>
        public ControlNode _itemHolder0itemTypecoinsIconAmount;
        public ControlNode _itemHolder8itemTypecoinsIconAmount;
        public ControlNode _itemHolder10itemTypecoinsIconAmount;
        public ControlNode _itemHolder5itemTypecoinsIconAmount;
        public ControlNode _itemHolder6itemTypecoinsIconAmount;
        public ControlNode _itemHolder12itemTypecoinsIconAmount;
        public ControlNode _itemHolder2itemTypecoinsIconAmount;
        public ControlNode _itemHolder4itemTypecoinsIconAmount;
        public ControlNode _itemHolder11itemTypecoinsIconAmount;
        public ControlNode _itemHolder9itemTypecoinsIconAmount;
        public ControlNode _itemHolder7itemTypecoinsIconAmount;
        public ControlNode _itemHolder1itemTypecoinsIconAmount;
        public ControlNode _itemHolder3itemTypecoinsIconAmount;
        /// <summary>
        /// Parents of each tile's coins amount text. They also take the coinsAmountStatic and
        /// coinsAmountAnim events.
        /// </summary>
        public ControlNode _itemHolder0itemTypecoinsAmountStates;
        public ControlNode _itemHolder8itemTypecoinsAmountStates;
        public ControlNode _itemHolder10itemTypecoinsAmountStates;
        public ControlNode _itemHolder5itemTypecoinsAmountStates;
        public ControlNode _itemHolder6itemTypecoinsAmountStates;
        public ControlNode _itemHolder12itemTypecoinsAmountStates;
        public ControlNode _itemHolder2itemTypecoinsAmountStates;
        public ControlNode _itemHolder4itemTypecoinsAmountStates;
        public ControlNode _itemHolder11itemTypecoinsAmountStates;
        public ControlNode _itemHolder9itemTypecoinsAmountStates;
        public ControlNode _itemHolder7itemTypecoinsAmountStates;
        public ControlNode _itemHolder1itemTypecoinsAmountStates;
        public ControlNode _itemHolder3itemTypecoinsAmountStates;
        /// <summary>
        /// Parents of each tile's jackpot amount text. They also take the coinsAmountJPStatic and
        /// coinsAmountJPAnim events.
        /// </summary>
        public ControlNode _itemHolder0itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder8itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder10itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder5itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder6itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder12itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder2itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder4itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder11itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder9itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder7itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder1itemTypecoinsAmountJPStates;
        public ControlNode _itemHolder3itemTypecoinsAmountJPStates;
        /// <summary>
        /// Regular or golden look for each stamp slot, found inside that slot's stampStates, which
        /// must therefore be bound first.
        /// </summary>
        public ControlNode _stampItem5stampStatesstampType;
        public ControlNode _stampItem4stampStatesstampType;
        public ControlNode _stampItem3stampStatesstampType;
        public ControlNode _stampItem2stampStatesstampType;
        public ControlNode _stampItem1stampStatesstampType;
        public ControlNode _stampItem0stampStatesstampType;
        /// <summary>
        /// Header prize text written by SetHeaderPrizeAmount. It is found under _layout9, three
        /// levels below _topPanelStates.
        /// </summary>
        public BitmapTextNode _coinsMainPrizeTxt;
        /// <summary>
        /// DisableGoldenPrizeText hides this node and drops it from layout. Nothing in this class
        /// shows it again.
        /// </summary>
        public BoundsLayoutElementNode _goldenPrizeTxt;
        /// <summary>
        /// Coins text for each tile, passed to that tile's component as the fourth constructor
        /// argument.
        /// </summary>
        public BitmapTextNode _itemHolder0itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder8itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder10itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder5itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder6itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder12itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder2itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder4itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder11itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder9itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder7itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder1itemTypecoinsAmountStatescoinsAmountTxt;
        public BitmapTextNode _itemHolder3itemTypecoinsAmountStatescoinsAmountTxt;
        /// <summary>
        /// Jackpot text for each tile, passed as the third constructor argument, ahead of the coins
        /// text.
        /// </summary>
        public BitmapTextNode _itemHolder0itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder8itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder10itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder5itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder6itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder12itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder2itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder4itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder11itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder9itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder7itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder1itemTypecoinsAmountJPStatesjackpotAmountTxt;
        public BitmapTextNode _itemHolder3itemTypecoinsAmountJPStatesjackpotAmountTxt;

        /// <summary>
        /// One logger shared by all instances, used for the unknown tile id errors and the tile
        /// build summary.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PaymentPageFaceliftStampMiniGamePopupView));

        /// <summary>
        /// Builds a new array from the map values on each read. A caller can't add or remove tiles
        /// through it, but the tile objects themselves are shared with the view.
        /// </summary>
        public IStampMiniGameTileComponent[] GetTiles => _tiles.Values.ToArray();
        /// <summary>
        /// New array on each read, six entries in slot order 0 to 5. Changing the returned array
        /// does not affect _stampItems.
        /// </summary>
        public IStampMiniGameItem[] GetStampsItems => _stampItems.ToArray();
        /// <summary>
        /// Containers for the single and the double stamp hit animations. The StampAnim wrappers
        /// further down post showStampAnim and hideStampAnim to these same nodes.
        /// </summary>
        public ControlNode GetStampAnimContainer => _stampAnim;
        public ControlNode GetDoubleStampAnimContainer => _stampAnimDoubleStamp;

        /// <summary>
        /// Every event starts with a no-op handler, so the raising code calls it directly without a
        /// null check even when nobody has subscribed.
        /// </summary>
        public event Action Disposing = () => { };
        /// <summary>
        /// The events from here through OnStartUpdateCoinsAmount, plus the last four events below,
        /// are raised by the animation event filters the constructor adds. It maps each event name
        /// to one of these events.
        /// </summary>
        public event Action OnStartStampHitAnimation = () => { };
        public event Action OnBottomPanelTransition = () => { };
        public event Action OnCoinTypeToJpTypeTransition = () => { };
        public event Action OnStartUpdateJpAmount = () => { };
        public event Action OnStartUpdateCoinsAmount = () => { };

        /// <summary>
        /// Raised by the handler InitDefaultStates attaches to _stampBtn.Clicked.
        /// </summary>
        public event Action StampButtonClicked = () => { };

        /// <summary>
        /// Raised by the handler InitDefaultStates attaches to _btnCollect.Clicked.
        /// </summary>
        public event Action CollectButtonClicked = () => { };

        /// <summary>
        /// Raised by the handler InitDefaultStates attaches to _infoBtn.Clicked.
        /// </summary>
        public event Action InfoButtonClicked = () => { };

        /// <summary>
        /// Raised only through the timeIsOver filter on _gameTimerStates. The timer's countdown
        /// runs in the scene, so this class never raises the event on its own.
        /// </summary>
        public event Action OnPlayTimeIsOver = () => { };

        /// <summary>
        /// Raised by the setNewStampIt animation event on _botPanelStates. The view doesn't call
        /// ShowNewStampItText in response itself; subscribers decide what to do.
        /// </summary>
        public event Action OnShowNewStampIt = () => { };

        /// <summary>
        /// Raised by showPreviousStampIt on _botPanelStates. It is the counterpart to
        /// OnShowNewStampIt for subscribers that toggle the new-stamp label.
        /// </summary>
        public event Action OnHideNewStampIt = () => { };

        /// <summary>
        /// Raised by the showStampIcon animation event on _botPanelStates.
        /// </summary>
        public event Action OnStampIcon = () => { };

        /// <summary>
        /// Raised by showShockwaveAnim on _botPanelStates. It only notifies subscribers; the
        /// shockwave node itself is driven by ShowShockWave and ShowShockWaveForDoubleStamp.
        /// </summary>
        public event Action OnShockWave = () => { };

        /// <summary>
        /// Builds the popup on top of the base class, then sets up tiles, stamps, default states,
        /// animation filters and the timer resolver, in that order. BuildTiles, BuildStamps,
        /// InitDefaultStates and the filter setup all read node fields, so those fields must
        /// already hold their scene nodes when this body starts running.
        /// </summary>
        public PaymentPageFaceliftStampMiniGamePopupView(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            IPluralTextResolver textResolver) : base(node, contentManager)
        {
            // _tiles and _stampItems are readonly, so they can be filled only here. ToDictionary
            // inside BuildTiles throws if two tiles ever share an id.
            _tiles = BuildTiles();
            _stampItems = BuildStamps();

            // Posts the static info button, top panel and item grid states and subscribes the
            // three buttons. It must run once per instance, since each run adds another click
            // handler and one click would then raise its event twice.
            InitDefaultStates();

            // Each filter listens on one node for one animation event name and raises the matching
            // C# event. The lambda reads the event field when it fires, so subscribers added after
            // construction are still reached.
            _botPanelStates.EventFilters.Add(new EventFilterByEventName("startShowingStampAnim",
                () => OnStartStampHitAnimation()));

            // showTransitionCoinTypeToJPType comes from the bottom panel animation and surfaces as
            // OnCoinTypeToJpTypeTransition.
            _botPanelStates.EventFilters.Add(new EventFilterByEventName("showTransitionCoinTypeToJPType",
                () => OnCoinTypeToJpTypeTransition()));

            // showBotPanelTransition can follow a BotPanelStates_TransitionAnim post, letting
            // subscribers react to the panel move.
            _botPanelStates.EventFilters.Add(new EventFilterByEventName("showBotPanelTransition",
                () => OnBottomPanelTransition()));

            // The pair setNewStampIt and showPreviousStampIt surface as OnShowNewStampIt and
            // OnHideNewStampIt.
            _botPanelStates.EventFilters.Add(new EventFilterByEventName("setNewStampIt",
                () => OnShowNewStampIt()));

            _botPanelStates.EventFilters.Add(new EventFilterByEventName("showPreviousStampIt",
                () => OnHideNewStampIt()));

            // showStampIcon and showShockwaveAnim are the last two bottom panel filters; seven
            // event names are watched on _botPanelStates in all.
            _botPanelStates.EventFilters.Add(new EventFilterByEventName("showStampIcon",
                () => OnStampIcon()));

            _botPanelStates.EventFilters.Add(new EventFilterByEventName("showShockwaveAnim",
                () => OnShockWave()));

            // The two filters on _itemAnim raise the coins and jackpot amount update events.
            // Subscribers learn when the grid animation reaches those points and can then call
            // SetTileAmount.
            _itemAnim.EventFilters.Add(new EventFilterByEventName("updateCoinsAmount",
                () => OnStartUpdateCoinsAmount()));

            _itemAnim.EventFilters.Add(new EventFilterByEventName("updateCoinsAmountJP",
                () => OnStartUpdateJpAmount()));

            // The game timer lives inside _stampBtn, and its timeIsOver event is the only source
            // of OnPlayTimeIsOver.
            _gameTimerStates.EventFilters.Add(new EventFilterByEventName("timeIsOver",
                () => OnPlayTimeIsOver()));

            // Last step: the resolver is built from the plural label nodes under _timerStates
            // using TimerDayTemplate, and its result replaces the injected instance. SetTimer
            // depends on this field, so it must not be reached before construction ends.
            _textResolver = textResolver.InitFromArt(_timerStates, TimerDayTemplate);
        }

        /// <summary>
        /// Empty override, so a back button press runs no code of this view. Closing goes through
        /// ClosePopup.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Puts the info button, top panel and item grid into their static states and connects each
        /// button click to its public event.
        /// </summary>
        private void InitDefaultStates()
        {
            InfoBtnStates_StaticInfoBtn();
            TopPanelStates_StaticTopPanel();
            ItemAnim_StaticItemAnim();

            // Each handler calls the event field directly and relies on its no-op starting value.
            // For example, StampButtonClicked fires even with no subscriber and simply does
            // nothing.
            _stampBtn.Clicked += () => StampButtonClicked();
            _btnCollect.Clicked += () => CollectButtonClicked();
            _infoBtn.Clicked += () => InfoButtonClicked();
        }

        /// <summary>
        /// Hands the item type to the component of tile id, which decides which itemType event to
        /// post. An unknown id logs an error and changes nothing. Unlike SetTileAmount, this method
        /// has no disposed check.
        /// </summary>
        public void SetItem(int id, StampMiniGameItemType itemType)
        {
            // TryGetValue keeps a lookup miss from throwing. For example, id 13 falls through to
            // the error log because BuildTiles only creates ids 0 to 12.
            if (_tiles.TryGetValue(id, out var item))
            {
                item.InitItem(itemType);
                return;
            }

            Log.Error($"Can not SetItem. No tile with id:{id}");
        }

        /// <summary>
        /// Writes a tile's amount through its component. Once IsDisposed is true it returns
        /// silently, so a call arriving after closing touches no tile. Otherwise it follows the
        /// same lookup-or-log pattern as SetItem.
        /// </summary>
        public void SetTileAmount(int id, double amount)
        {
            if (IsDisposed)
            {
                return;
            }

            if (_tiles.TryGetValue(id, out var item))
            {
                item.SetTileAmount(amount);
                return;
            }

            Log.Error($"Can not SetTileAmount. No tile with id:{id}");
        }

        /// <summary>
        /// Writes the prize, formatted by the ToCommaSeparatedString extension, into
        /// _coinsMainPrizeTxt. It does nothing once the view is disposed.
        /// </summary>
        public void SetHeaderPrizeAmount(long amount)
        {
            if (IsDisposed)
            {
                return;
            }

            // The amount is a long here, while SetTileAmount and SetWinAmount take doubles, so
            // this text never shows a fractional part.
            _coinsMainPrizeTxt.TextLineRenderer.Text = amount.ToCommaSeparatedString();
        }

        /// <summary>
        /// Single stamp hit. ShowHitDoubleStampAnimation posts the same event name, showStampAnim,
        /// but to the separate double stamp node.
        /// </summary>
        public void ShowHitStampAnimation()
        {
            StampAnim_ShowStampAnim();
        }

        public void ShowHitDoubleStampAnimation()
        {
            StampAnimDoubleStamp_ShowStampAnim();
        }

        /// <summary>
        /// Posts topStaticPosition to the bottom panel. The DoubleStamp variant below posts
        /// topStaticPositionDoubleStamp instead.
        /// </summary>
        public void ShowBottomPanelStaticPosition()
        {
            BotPanelStates_TopStaticPosition();
        }

        public void ShowBottomPanelStaticPositionDoubleStamp()
        {
            BotPanelStates_TopStaticPositionDoubleStamp();
        }

        /// <summary>
        /// Starts transitionAnim on the bottom panel. If that animation emits
        /// showBotPanelTransition, the filter from the constructor raises OnBottomPanelTransition.
        /// </summary>
        public void ShowBottomPanelTransition()
        {
            BotPanelStates_TransitionAnim();
        }

        /// <summary>
        /// Asks tile itemId to run its coins-to-jackpot transition. Unknown ids are logged and
        /// ignored.
        /// </summary>
        public void ShowTransitionJpTile(int itemId)
        {
            if (_tiles.TryGetValue(itemId, out var item))
            {
                item.ShowTransitionJpTile();
                return;
            }

            Log.Error($"Can not ShowTransitionJpTile. No tile with id:{itemId}");
        }

        /// <summary>
        /// Starts the black diamond idle animation on tile itemId. Unknown ids are logged.
        /// </summary>
        public void SetJpBlackDiamondTileIdleAnim(int itemId)
        {
            if (_tiles.TryGetValue(itemId, out var item))
            {
                item.SetJpBlackDiamondTileIdleAnim();
                return;
            }

            Log.Error($"Can not SetJpTileIdleAnim. No tile with id:{itemId}");
        }

        /// <summary>
        /// Puts tile itemId into the black diamond static look. Unknown ids are logged.
        /// </summary>
        public void SetJpBlackDiamondTileStatic(int itemId)
        {
            if (_tiles.TryGetValue(itemId, out var item))
            {
                item.SetJpBlackDiamondTileStatic();
                return;
            }

            Log.Error($"Can not SetJpBlackDiamondTileStatic. No tile with id:{itemId}");
        }

        /// <summary>
        /// Forces the timer into staticTimer, then writes the time left, formatted from the span's
        /// ticks with the plural resolver. For example, a span of 1 day 2 hours passes
        /// 936,000,000,000 ticks. Each call posts staticTimer again.
        /// </summary>
        public void SetTimer(TimeSpan timerText)
        {
            TimerStates_StaticTimer();
            _timerTxt.TextLineRenderer.Text = TimeFormatter.FormatTimeToEnd(timerText.Ticks, _textResolver);
        }

        /// <summary>
        /// Posts hideTimer. A later SetTimer brings the timer back, because it always posts
        /// staticTimer first.
        /// </summary>
        public void HideTimer()
        {
            TimerStates_HideTimer();
        }

        /// <summary>
        /// Changes two state machines together: the button text goes from press-play to stop, and
        /// the game timer is shown. Once shown, the timer's timeIsOver event is what raises
        /// OnPlayTimeIsOver.
        /// </summary>
        public void SwitchToStopButton()
        {
            TxtBtnStates_PressPlayToStop();
            GameTimerStates_ShowGameTimer();
        }

        /// <summary>
        /// The button text methods map the caller's stage names (fill, half, last) onto the
        /// txtBtnStates event names (lessThenHalf, half, lastLeft). Here half to last posts
        /// halfToLastLeft.
        /// </summary>
        public void ShowFromHalfToLastButton()
        {
            TxtBtnStates_HalfToLastLeft();
        }

        /// <summary>
        /// Fill to half posts lessThenHalfToHalf, following the fill = lessThenHalf naming
        /// described above.
        /// </summary>
        public void ShowFromFillToHalfButton()
        {
            TxtBtnStates_LessThenHalfToHalf();
        }

        /// <summary>
        /// Switches the stamp button to its press-to-play look and keeps the button disabled until
        /// the text transition completes. The method is async void, so the caller gets control back
        /// at the first await and cannot wait for the button to be re-enabled.
        /// </summary>
        public async void ShowPlayMiniGameButton()
        {
            // Disabled before anything is posted, so the button stays disabled for the whole
            // transition.
            _stampBtn.Disabled = true;
            // The background transition is posted without waiting; only the text transition below
            // is awaited.
            GameTimerStates_TransitionToGreenBtnBg();

            // Awaits the async post of lastLeftToPressPlay, the same event name
            // TxtBtnStates_LastLeftToPressPlay posts synchronously. The second argument is the
            // default value for its type.
            await _txtBtnStates.PostStateMachineEventAsync("lastLeftToPressPlay", default);

            // The popup can be disposed while the transition is running. In that case the button
            // is not touched again.
            if (IsDisposed)
            {
                return;
            }

            _stampBtn.Disabled = false;
        }

        /// <summary>
        /// Jumps straight to the green background and the press-play text, without transition
        /// animations. It leaves _stampBtn.Disabled as it is.
        /// </summary>
        public void ShowPressToPlayRestoringButton()
        {
            GameTimerStates_GreenBtnBg();
            TxtBtnStates_PressPlayStaic();
        }

        /// <summary>
        /// Static last-stamp text, with no transition.
        /// </summary>
        public void ShowLastStampStaticButton()
        {
            TxtBtnStates_LastLeftStatic();
        }

        /// <summary>
        /// Last to keep-stamping posts lastLeftToKeepStamping.
        /// </summary>
        public void ShowFromLastToKeepStampingButton()
        {
            TxtBtnStates_LastLeftToKeepStamping();
        }

        /// <summary>
        /// Static half text, with no transition.
        /// </summary>
        public void ShowHalfStaticButton()
        {
            TxtBtnStates_HalfStatic();
        }

        /// <summary>
        /// Half to keep-stamping posts halfToKeepStamping.
        /// </summary>
        public void ShowFromHalfToKeepStampingButton()
        {
            TxtBtnStates_HalfToKeepStamping();
        }

        /// <summary>
        /// The fill stage maps to lessThenHalf, so this posts lessThenHalfStatic.
        /// </summary>
        public void ShowFillToPlayStaticButton()
        {
            TxtBtnStates_LessThenHalfStatic();
        }

        /// <summary>
        /// Fill to keep-stamping posts lessThenHalfToKeepStamping.
        /// </summary>
        public void ShowFromFillToKeepStampingButton()
        {
            TxtBtnStates_LessThenHalfToKeepStamping();
        }

        /// <summary>
        /// Fill to last posts lessThenHalfToLastLeft.
        /// </summary>
        public void ShowFromFillToLastStampButton()
        {
            TxtBtnStates_LessThenHalfToLastLeft();
        }

        /// <summary>
        /// Half back to fill posts halfToLessThenHalf, the reverse of ShowFromFillToHalfButton.
        /// </summary>
        public void ShowFromHalfToFillStampButton()
        {
            TxtBtnStates_HalfToLessThenHalf();
        }

        /// <summary>
        /// Header without stamps. The golden prize text is hidden through DisableGoldenPrizeText,
        /// which also puts the main prize into mainPrize.
        /// </summary>
        public void ShowPreviewHeader()
        {
            HeaderStates_HeaderWithoutStamps();
            DisableGoldenPrizeText();
        }

        /// <summary>
        /// Both the header and the main prize go to their without-stamps-and-prize states. The
        /// golden text flags are left as they are.
        /// </summary>
        public void ShowFillYourStampHeader()
        {
            HeaderStates_HeaderWithoutStampsAndPrize();
            MainPrizeStates_MainPrizeWithoutStampsAndPrize();
        }

        /// <summary>
        /// Posts stampsInProgress and mainPrize. It does not unhide _goldenPrizeTxt, so after
        /// ShowPreviewHeader or ShowFinalStampHeader that text stays hidden.
        /// </summary>
        public void ShowEarnedStampHeader()
        {
            HeaderStates_StampsInProgress();
            MainPrizeStates_MainPrize();
        }

        /// <summary>
        /// All-stamps header, with the golden prize text hidden the same way as in the preview
        /// header.
        /// </summary>
        public void ShowFinalStampHeader()
        {
            HeaderStates_AllStampsCollected();
            DisableGoldenPrizeText();
        }

        /// <summary>
        /// Regular and gold wins post different event names to the same _winPopups state machine.
        /// </summary>
        public void ShowRegularWin()
        {
            WinPopups_ShowRegularWin();
        }

        public void ShowGoldWin()
        {
            WinPopups_ShowGoldWin();
        }

        /// <summary>
        /// The regular and gold item animations have separate hide events on _itemAnim, so the
        /// caller must pick the one matching the win shown.
        /// </summary>
        public void HideItemAnim()
        {
            ItemAnim_HideItemAnim();
        }

        public void HideItemGoldAnim()
        {
            ItemAnim_HideItemGoldAnim();
        }

        /// <summary>
        /// Posts hideInfoBtn. Nothing here blocks _infoBtn clicks, so InfoButtonClicked depends on
        /// the hidden state alone.
        /// </summary>
        public void HideInfoButton()
        {
            InfoBtnStates_HideInfoBtn();
        }

        public void HideTopPanel()
        {
            TopPanelStates_HideTopPanel();
        }

        /// <summary>
        /// Posts bottomHideAnim to the bottom panel.
        /// </summary>
        public void HideBottomAnim()
        {
            BotPanelStates_BottomHideAnim();
        }

        /// <summary>
        /// Has no disposed check. It writes an asterisk, then the amount formatted by
        /// ToCommaSeparatedString; 2500 becomes the asterisk followed by that method's form of
        /// 2500.0.
        /// </summary>
        public void SetWinAmount(double coinsRewardAmount)
        {
            _txtCoinPrize.TextLineRenderer.Text = $"*{coinsRewardAmount.ToCommaSeparatedString()}";
        }

        /// <summary>
        /// Disables the collect button. Nothing in this class enables it again.
        /// </summary>
        public void DisableCollectButton()
        {
            _btnCollect.Disabled = true;
        }

        /// <summary>
        /// Posts bottomStaticPositionHideStamps. The two BottomPanel methods below post the sibling
        /// states bottomStaticPositionWithoutStamps and bottomStaticPosition.
        /// </summary>
        public void HideStampPanel()
        {
            BotPanelStates_BottomStaticPositionHideStamps();
        }

        /// <summary>
        /// Exposes _containerAnimation, a scene root child, as the container for coin animations.
        /// </summary>
        public ControlNode CoinsAnimationContainer => _containerAnimation;

        /// <summary>
        /// Passes the image size to tile itemId. Unlike the other tile methods, an unknown id is
        /// skipped without a log entry.
        /// </summary>
        public void SetCoinsSizeImage(int itemId, StampCardsCoinsImageSize coinsImageSize)
        {
            if (_tiles.TryGetValue(itemId, out var item))
            {
                item.SetCoinsSize(coinsImageSize);
            }
        }

        public void BottomPanelBotStaticPositionWithoutStamps()
        {
            BotPanelStates_BottomStaticPositionWithoutStamps();
        }

        public void BottomPanelBotStaticPosition()
        {
            BotPanelStates_BottomStaticPosition();
        }

        /// <summary>
        /// Clears both flags: Ignore lets the layout count the label again, and Hidden makes it
        /// visible.
        /// </summary>
        public void ShowNewStampItText()
        {
            _newTxt.LayoutElement.Ignore = false;
            _newTxt.Hidden = false;
        }

        /// <summary>
        /// Sets both flags, so the label is not drawn and the layout stops counting it.
        /// </summary>
        public void HideNewStampItText()
        {
            _newTxt.LayoutElement.Ignore = true;
            _newTxt.Hidden = true;
        }

        /// <summary>
        /// Single and double shockwaves post different event names to the same _shockwaveAnimStates
        /// node.
        /// </summary>
        public void ShowShockWave()
        {
            ShockwaveAnimStates_ShowShockwaveAnim();
        }

        public void ShowShockWaveForDoubleStamp()
        {
            ShockwaveAnimStates_ShowDoubledShockwaveAnim();
        }

        /// <summary>
        /// Sets the frame pulse time scale of _gameTimerStates to 0. Nothing in this class restores
        /// a non-zero scale.
        /// </summary>
        public void StopButtonTimerAnim()
        {
            _gameTimerStates.FramePulse.TimeScale = 0;
        }

        /// <summary>
        /// Closes the popup with Unit.Nothing as its result; Unit is the result type declared by
        /// the PopupV3 base.
        /// </summary>
        public void ClosePopup()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Shared by the preview and final headers. It first posts mainPrize, then hides the golden
        /// text and drops it from layout. ShowEarnedStampHeader posts mainPrize without touching
        /// these flags.
        /// </summary>
        private void DisableGoldenPrizeText()
        {
            MainPrizeStates_MainPrize();
            _goldenPrizeTxt.Hidden = true;
            _goldenPrizeTxt.LayoutElement.Ignore = true;
        }

        /// <summary>
        /// Base disposal runs first. Disposing is raised only when disposing is true, so the
        /// finalizer path never notifies subscribers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                Disposing();
            }
        }

        /// <summary>
        /// The three getters return this view under its interface types, so callers holding the
        /// popup interface can reach the panel and button text members without a cast.
        /// </summary>
        public IContentViewWithResult<Unit, AbstractNode> GetView => this;
        public IStampMiniGameBottomPanel GetMiniGameBottomPanel => this;
        public IStampMiniGameButtonTexts GetButtonTexts => this;

        /// <summary>
        /// Creates one component per tile, 0 to 12, each with its holder node, its two amount texts
        /// and twelve callbacks, and returns them keyed by TileId.
        /// </summary>
        private IDictionary<int, IStampMiniGameTileComponent> BuildTiles()
        {
            // Arguments are positional, in this order: id, holder, jackpot text, coins text, then
            // JPType, CoinsType, TransitionToJPType, Dimmed, ShuffleAnim, WinAnim, FadeIn, the
            // small, medium and big size methods, BlackDiamondIdleAnim and BlackDiamondType. All
            // twelve callbacks are methods of the same shape, so a swapped pair would still
            // compile and send the wrong animation.
            var tileComponents = new List<IStampMiniGameTileComponent>();

            // Tile 0
            tileComponents.Add(new StampMiniGameTileComponent(
                0,
                _itemHolder0,
                _itemHolder0itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder0itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder0itemType_JPType,
                ItemHolder0itemType_CoinsType,
                ItemHolder0itemType_TransitionToJPType,
                ItemHolder0_Dimmed,
                ItemHolder0_ShuffleAnim,
                ItemHolder0_WinAnim,
                ItemHolder0_FadeIn,
                ItemHolder0itemTypecoinsIconAmount_SmallAmount,
                ItemHolder0itemTypecoinsIconAmount_MediumAmount,
                ItemHolder0itemTypecoinsIconAmount_BigAmount,
                ItemHolder0itemType_BlackDiamondIdleAnim,
                ItemHolder0itemType_BlackDiamondType));

            // Tile 1
            tileComponents.Add(new StampMiniGameTileComponent(
                1,
                _itemHolder1,
                _itemHolder1itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder1itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder1itemType_JPType,
                ItemHolder1itemType_CoinsType,
                ItemHolder1itemType_TransitionToJPType,
                ItemHolder1_Dimmed,
                ItemHolder1_ShuffleAnim,
                ItemHolder1_WinAnim,
                ItemHolder1_FadeIn,
                ItemHolder1itemTypecoinsIconAmount_SmallAmount,
                ItemHolder1itemTypecoinsIconAmount_MediumAmount,
                ItemHolder1itemTypecoinsIconAmount_BigAmount,
                ItemHolder1itemType_BlackDiamondIdleAnim,
                ItemHolder1itemType_BlackDiamondType));

            // Tile 2
            tileComponents.Add(new StampMiniGameTileComponent(
                2,
                _itemHolder2,
                _itemHolder2itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder2itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder2itemType_JPType,
                ItemHolder2itemType_CoinsType,
                ItemHolder2itemType_TransitionToJPType,
                ItemHolder2_Dimmed,
                ItemHolder2_ShuffleAnim,
                ItemHolder2_WinAnim,
                ItemHolder2_FadeIn,
                ItemHolder2itemTypecoinsIconAmount_SmallAmount,
                ItemHolder2itemTypecoinsIconAmount_MediumAmount,
                ItemHolder2itemTypecoinsIconAmount_BigAmount,
                ItemHolder2itemType_BlackDiamondIdleAnim,
                ItemHolder2itemType_BlackDiamondType));

            // Tile 3
            tileComponents.Add(new StampMiniGameTileComponent(
                3,
                _itemHolder3,
                _itemHolder3itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder3itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder3itemType_JPType,
                ItemHolder3itemType_CoinsType,
                ItemHolder3itemType_TransitionToJPType,
                ItemHolder3_Dimmed,
                ItemHolder3_ShuffleAnim,
                ItemHolder3_WinAnim,
                ItemHolder3_FadeIn,
                ItemHolder3itemTypecoinsIconAmount_SmallAmount,
                ItemHolder3itemTypecoinsIconAmount_MediumAmount,
                ItemHolder3itemTypecoinsIconAmount_BigAmount,
                ItemHolder3itemType_BlackDiamondIdleAnim,
                ItemHolder3itemType_BlackDiamondType));

            // Tile 4
            tileComponents.Add(new StampMiniGameTileComponent(
                4,
                _itemHolder4,
                _itemHolder4itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder4itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder4itemType_JPType,
                ItemHolder4itemType_CoinsType,
                ItemHolder4itemType_TransitionToJPType,
                ItemHolder4_Dimmed,
                ItemHolder4_ShuffleAnim,
                ItemHolder4_WinAnim,
                ItemHolder4_FadeIn,
                ItemHolder4itemTypecoinsIconAmount_SmallAmount,
                ItemHolder4itemTypecoinsIconAmount_MediumAmount,
                ItemHolder4itemTypecoinsIconAmount_BigAmount,
                ItemHolder4itemType_BlackDiamondIdleAnim,
                ItemHolder4itemType_BlackDiamondType));

            // Tile 5
            tileComponents.Add(new StampMiniGameTileComponent(
                5,
                _itemHolder5,
                _itemHolder5itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder5itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder5itemType_JPType,
                ItemHolder5itemType_CoinsType,
                ItemHolder5itemType_TransitionToJPType,
                ItemHolder5_Dimmed,
                ItemHolder5_ShuffleAnim,
                ItemHolder5_WinAnim,
                ItemHolder5_FadeIn,
                ItemHolder5itemTypecoinsIconAmount_SmallAmount,
                ItemHolder5itemTypecoinsIconAmount_MediumAmount,
                ItemHolder5itemTypecoinsIconAmount_BigAmount,
                ItemHolder5itemType_BlackDiamondIdleAnim,
                ItemHolder5itemType_BlackDiamondType));

            // Tile 6
            tileComponents.Add(new StampMiniGameTileComponent(
                6,
                _itemHolder6,
                _itemHolder6itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder6itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder6itemType_JPType,
                ItemHolder6itemType_CoinsType,
                ItemHolder6itemType_TransitionToJPType,
                ItemHolder6_Dimmed,
                ItemHolder6_ShuffleAnim,
                ItemHolder6_WinAnim,
                ItemHolder6_FadeIn,
                ItemHolder6itemTypecoinsIconAmount_SmallAmount,
                ItemHolder6itemTypecoinsIconAmount_MediumAmount,
                ItemHolder6itemTypecoinsIconAmount_BigAmount,
                ItemHolder6itemType_BlackDiamondIdleAnim,
                ItemHolder6itemType_BlackDiamondType));

            // Tile 7
            tileComponents.Add(new StampMiniGameTileComponent(
                7,
                _itemHolder7,
                _itemHolder7itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder7itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder7itemType_JPType,
                ItemHolder7itemType_CoinsType,
                ItemHolder7itemType_TransitionToJPType,
                ItemHolder7_Dimmed,
                ItemHolder7_ShuffleAnim,
                ItemHolder7_WinAnim,
                ItemHolder7_FadeIn,
                ItemHolder7itemTypecoinsIconAmount_SmallAmount,
                ItemHolder7itemTypecoinsIconAmount_MediumAmount,
                ItemHolder7itemTypecoinsIconAmount_BigAmount,
                ItemHolder7itemType_BlackDiamondIdleAnim,
                ItemHolder7itemType_BlackDiamondType));

            // Tile 8
            tileComponents.Add(new StampMiniGameTileComponent(
                8,
                _itemHolder8,
                _itemHolder8itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder8itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder8itemType_JPType,
                ItemHolder8itemType_CoinsType,
                ItemHolder8itemType_TransitionToJPType,
                ItemHolder8_Dimmed,
                ItemHolder8_ShuffleAnim,
                ItemHolder8_WinAnim,
                ItemHolder8_FadeIn,
                ItemHolder8itemTypecoinsIconAmount_SmallAmount,
                ItemHolder8itemTypecoinsIconAmount_MediumAmount,
                ItemHolder8itemTypecoinsIconAmount_BigAmount,
                ItemHolder8itemType_BlackDiamondIdleAnim,
                ItemHolder8itemType_BlackDiamondType));

            // Tile 9
            tileComponents.Add(new StampMiniGameTileComponent(
                9,
                _itemHolder9,
                _itemHolder9itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder9itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder9itemType_JPType,
                ItemHolder9itemType_CoinsType,
                ItemHolder9itemType_TransitionToJPType,
                ItemHolder9_Dimmed,
                ItemHolder9_ShuffleAnim,
                ItemHolder9_WinAnim,
                ItemHolder9_FadeIn,
                ItemHolder9itemTypecoinsIconAmount_SmallAmount,
                ItemHolder9itemTypecoinsIconAmount_MediumAmount,
                ItemHolder9itemTypecoinsIconAmount_BigAmount,
                ItemHolder9itemType_BlackDiamondIdleAnim,
                ItemHolder9itemType_BlackDiamondType));

            // Tile 10
            tileComponents.Add(new StampMiniGameTileComponent(
                10,
                _itemHolder10,
                _itemHolder10itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder10itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder10itemType_JPType,
                ItemHolder10itemType_CoinsType,
                ItemHolder10itemType_TransitionToJPType,
                ItemHolder10_Dimmed,
                ItemHolder10_ShuffleAnim,
                ItemHolder10_WinAnim,
                ItemHolder10_FadeIn,
                ItemHolder10itemTypecoinsIconAmount_SmallAmount,
                ItemHolder10itemTypecoinsIconAmount_MediumAmount,
                ItemHolder10itemTypecoinsIconAmount_BigAmount,
                ItemHolder10itemType_BlackDiamondIdleAnim,
                ItemHolder10itemType_BlackDiamondType));

            // Tile 11
            tileComponents.Add(new StampMiniGameTileComponent(
                11,
                _itemHolder11,
                _itemHolder11itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder11itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder11itemType_JPType,
                ItemHolder11itemType_CoinsType,
                ItemHolder11itemType_TransitionToJPType,
                ItemHolder11_Dimmed,
                ItemHolder11_ShuffleAnim,
                ItemHolder11_WinAnim,
                ItemHolder11_FadeIn,
                ItemHolder11itemTypecoinsIconAmount_SmallAmount,
                ItemHolder11itemTypecoinsIconAmount_MediumAmount,
                ItemHolder11itemTypecoinsIconAmount_BigAmount,
                ItemHolder11itemType_BlackDiamondIdleAnim,
                ItemHolder11itemType_BlackDiamondType));

            // Tile 12
            tileComponents.Add(new StampMiniGameTileComponent(
                12,
                _itemHolder12,
                _itemHolder12itemTypecoinsAmountJPStatesjackpotAmountTxt,
                _itemHolder12itemTypecoinsAmountStatescoinsAmountTxt,
                ItemHolder12itemType_JPType,
                ItemHolder12itemType_CoinsType,
                ItemHolder12itemType_TransitionToJPType,
                ItemHolder12_Dimmed,
                ItemHolder12_ShuffleAnim,
                ItemHolder12_WinAnim,
                ItemHolder12_FadeIn,
                ItemHolder12itemTypecoinsIconAmount_SmallAmount,
                ItemHolder12itemTypecoinsIconAmount_MediumAmount,
                ItemHolder12itemTypecoinsIconAmount_BigAmount,
                ItemHolder12itemType_BlackDiamondIdleAnim,
                ItemHolder12itemType_BlackDiamondType));

            // Counts what was added above, so as written it logs 13.
            Log.Info($"Stamp Card Mini Game tiles built successfully. Amount:{tileComponents.Count}");
            // Keys on the id each component reports. Two equal ids would make ToDictionary throw,
            // and the tile id given must match the digit in the node names, or SetItem(id) would
            // drive another holder.
            return tileComponents.ToDictionary(item => item.TileId);
        }

        /// <summary>
        /// Creates the six stamp slot components, in slot order.
        /// </summary>
        private IStampMiniGameItem[] BuildStamps()
        {
            // For each slot, the arguments in order are: its node, then StaticStamp, ShowStamp,
            // RegularStamp, GoldenStamp and Empty. As with tiles, the order is positional and
            // isn't checked by type.
            return new IStampMiniGameItem[]
            {
            new StampMiniGameItem(
                _stampItem0,
                StampItem0stampStates_StaticStamp,
                StampItem0stampStates_ShowStamp,
                StampItem0stampStatesstampType_RegularStamp,
                StampItem0stampStatesstampType_GoldenStamp,
                StampItem0stampStates_Empty), // 0

            new StampMiniGameItem(
                _stampItem1,
                StampItem1stampStates_StaticStamp,
                StampItem1stampStates_ShowStamp,
                StampItem1stampStatesstampType_RegularStamp,
                StampItem1stampStatesstampType_GoldenStamp,
                StampItem1stampStates_Empty), // 1

            new StampMiniGameItem(
                _stampItem2,
                StampItem2stampStates_StaticStamp,
                StampItem2stampStates_ShowStamp,
                StampItem2stampStatesstampType_RegularStamp,
                StampItem2stampStatesstampType_GoldenStamp,
                StampItem2stampStates_Empty), // 2

            new StampMiniGameItem(
                _stampItem3,
                StampItem3stampStates_StaticStamp,
                StampItem3stampStates_ShowStamp,
                StampItem3stampStatesstampType_RegularStamp,
                StampItem3stampStatesstampType_GoldenStamp,
                StampItem3stampStates_Empty), // 3

            new StampMiniGameItem(
                _stampItem4,
                StampItem4stampStates_StaticStamp,
                StampItem4stampStates_ShowStamp,
                StampItem4stampStatesstampType_RegularStamp,
                StampItem4stampStatesstampType_GoldenStamp,
                StampItem4stampStates_Empty), // 4

            new StampMiniGameItem(
                _stampItem5,
                StampItem5stampStates_StaticStamp,
                StampItem5stampStates_ShowStamp,
                StampItem5stampStatesstampType_RegularStamp,
                StampItem5stampStatesstampType_GoldenStamp,
                StampItem5stampStates_Empty) // 5
            };
        }

        /// <summary>
        /// The wrappers from here on each post one fixed event name to one node's state machine,
        /// with no argument checks. Their public names join the node field name and the event name,
        /// with the first letter capitalized.
        /// </summary>
        public void ShockwaveAnimStates_HideShockwaveAnim()
        {
            _shockwaveAnimStates.PostStateMachineEvent("hideShockwaveAnim");
        }

        public void ShockwaveAnimStates_ShowShockwaveAnim()
        {
            _shockwaveAnimStates.PostStateMachineEvent("showShockwaveAnim");
        }

        /// <summary>
        /// The doubled shockwave is a separate event name on the same node;
        /// ShowShockWaveForDoubleStamp calls this method.
        /// </summary>
        public void ShockwaveAnimStates_ShowDoubledShockwaveAnim()
        {
            _shockwaveAnimStates.PostStateMachineEvent("showDoubledShockwaveAnim");
        }

        /// <summary>
        /// Item wave events go to _itemWavesStates; there is one show event for the whole grid,
        /// plus numbered ones.
        /// </summary>
        public void ItemWavesStates_HideItemWaves()
        {
            _itemWavesStates.PostStateMachineEvent("hideItemWaves");
        }

        public void ItemWavesStates_ShowItemWaves()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves");
        }

        /// <summary>
        /// The numbered variants 0 to 12 post showItemWaves followed by the same number, one for
        /// each tile id.
        /// </summary>
        public void ItemWavesStates_ShowItemWaves0()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves0");
        }

        public void ItemWavesStates_ShowItemWaves1()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves1");
        }

        public void ItemWavesStates_ShowItemWaves2()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves2");
        }

        public void ItemWavesStates_ShowItemWaves3()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves3");
        }

        public void ItemWavesStates_ShowItemWaves4()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves4");
        }

        public void ItemWavesStates_ShowItemWaves5()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves5");
        }

        public void ItemWavesStates_ShowItemWaves6()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves6");
        }

        public void ItemWavesStates_ShowItemWaves7()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves7");
        }

        public void ItemWavesStates_ShowItemWaves8()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves8");
        }

        public void ItemWavesStates_ShowItemWaves9()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves9");
        }

        public void ItemWavesStates_ShowItemWaves10()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves10");
        }

        public void ItemWavesStates_ShowItemWaves11()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves11");
        }

        public void ItemWavesStates_ShowItemWaves12()
        {
            _itemWavesStates.PostStateMachineEvent("showItemWaves12");
        }

        /// <summary>
        /// _itemAnim is the parent of all 13 holders, so its states affect the whole grid at once.
        /// </summary>
        public void ItemAnim_DefaultItemAnim()
        {
            _itemAnim.PostStateMachineEvent("defaultItemAnim");
        }

        public void ItemAnim_IntroItemAnim()
        {
            _itemAnim.PostStateMachineEvent("introItemAnim");
        }

        /// <summary>
        /// Posted once by InitDefaultStates during construction.
        /// </summary>
        public void ItemAnim_StaticItemAnim()
        {
            _itemAnim.PostStateMachineEvent("staticItemAnim");
        }

        public void ItemAnim_UpdateItemAnim()
        {
            _itemAnim.PostStateMachineEvent("updateItemAnim");
        }

        public void ItemAnim_HideItemAnim()
        {
            _itemAnim.PostStateMachineEvent("hideItemAnim");
        }

        public void ItemAnim_HideItemGoldAnim()
        {
            _itemAnim.PostStateMachineEvent("hideItemGoldAnim");
        }

        /// <summary>
        /// Holder of tile 0. These five events go to the holder node itself; BuildTiles passes
        /// Dimmed, ShuffleAnim, WinAnim and FadeIn to the tile component.
        /// </summary>
        public void ItemHolder0_Static()
        {
            _itemHolder0.PostStateMachineEvent("static");
        }

        public void ItemHolder0_ShuffleAnim()
        {
            _itemHolder0.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder0_WinAnim()
        {
            _itemHolder0.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder0_Dimmed()
        {
            _itemHolder0.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder0_FadeIn()
        {
            _itemHolder0.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// These go to the holder's itemType child rather than the holder. BuildTiles passes them
        /// in the order JPType, CoinsType, TransitionToJPType, not the order written here.
        /// </summary>
        public void ItemHolder0itemType_CoinsType()
        {
            _itemHolder0itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder0itemType_TransitionToJPType()
        {
            _itemHolder0itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder0itemType_JPType()
        {
            _itemHolder0itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder0itemType_BlackDiamondIdleAnim()
        {
            _itemHolder0itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder0itemType_BlackDiamondType()
        {
            _itemHolder0itemType.PostStateMachineEvent("blackDiamondType");
        }

        /// <summary>
        /// Icon size events for tile 0, posted to coinsIconAmount under its itemType.
        /// </summary>
        public void ItemHolder0itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder0itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder0itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder0itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder0itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder0itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        /// <summary>
        /// Coins amount states for tile 0. The jackpot pair below targets the sibling
        /// coinsAmountJPStates node.
        /// </summary>
        public void ItemHolder0itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder0itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder0itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder0itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder0itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder0itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder0itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder0itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 8; same five holder events as tile 0, routed to _itemHolder8.
        /// </summary>
        public void ItemHolder8_Static()
        {
            _itemHolder8.PostStateMachineEvent("static");
        }

        public void ItemHolder8_ShuffleAnim()
        {
            _itemHolder8.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder8_WinAnim()
        {
            _itemHolder8.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder8_Dimmed()
        {
            _itemHolder8.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder8_FadeIn()
        {
            _itemHolder8.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Type events for tile 8 target _itemHolder8itemType; the icon size and amount wrappers
        /// below go to its children.
        /// </summary>
        public void ItemHolder8itemType_CoinsType()
        {
            _itemHolder8itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder8itemType_TransitionToJPType()
        {
            _itemHolder8itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder8itemType_JPType()
        {
            _itemHolder8itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder8itemType_BlackDiamondIdleAnim()
        {
            _itemHolder8itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder8itemType_BlackDiamondType()
        {
            _itemHolder8itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder8itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder8itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder8itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder8itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder8itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder8itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder8itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder8itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder8itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder8itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder8itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder8itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder8itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder8itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 10. The component built with id 10 receives these callbacks, so
        /// SetItem(10) ends up posting to _itemHolder10 and its children.
        /// </summary>
        public void ItemHolder10_Static()
        {
            _itemHolder10.PostStateMachineEvent("static");
        }

        public void ItemHolder10_ShuffleAnim()
        {
            _itemHolder10.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder10_WinAnim()
        {
            _itemHolder10.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder10_Dimmed()
        {
            _itemHolder10.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder10_FadeIn()
        {
            _itemHolder10.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Tile 10 type events; BlackDiamondIdleAnim and BlackDiamondType are the last two
        /// callbacks BuildTiles passes.
        /// </summary>
        public void ItemHolder10itemType_CoinsType()
        {
            _itemHolder10itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder10itemType_TransitionToJPType()
        {
            _itemHolder10itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder10itemType_JPType()
        {
            _itemHolder10itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder10itemType_BlackDiamondIdleAnim()
        {
            _itemHolder10itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder10itemType_BlackDiamondType()
        {
            _itemHolder10itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder10itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder10itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder10itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder10itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder10itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder10itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder10itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder10itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder10itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder10itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder10itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder10itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder10itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder10itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 5, routed to _itemHolder5.
        /// </summary>
        public void ItemHolder5_Static()
        {
            _itemHolder5.PostStateMachineEvent("static");
        }

        public void ItemHolder5_ShuffleAnim()
        {
            _itemHolder5.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder5_WinAnim()
        {
            _itemHolder5.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder5_Dimmed()
        {
            _itemHolder5.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder5_FadeIn()
        {
            _itemHolder5.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Tile 5 type events, posted to _itemHolder5itemType.
        /// </summary>
        public void ItemHolder5itemType_CoinsType()
        {
            _itemHolder5itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder5itemType_TransitionToJPType()
        {
            _itemHolder5itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder5itemType_JPType()
        {
            _itemHolder5itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder5itemType_BlackDiamondIdleAnim()
        {
            _itemHolder5itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder5itemType_BlackDiamondType()
        {
            _itemHolder5itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder5itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder5itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder5itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder5itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder5itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder5itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder5itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder5itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder5itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder5itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder5itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder5itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder5itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder5itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 6, routed to _itemHolder6.
        /// </summary>
        public void ItemHolder6_Static()
        {
            _itemHolder6.PostStateMachineEvent("static");
        }

        public void ItemHolder6_ShuffleAnim()
        {
            _itemHolder6.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder6_WinAnim()
        {
            _itemHolder6.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder6_Dimmed()
        {
            _itemHolder6.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder6_FadeIn()
        {
            _itemHolder6.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Tile 6 type events, posted to _itemHolder6itemType.
        /// </summary>
        public void ItemHolder6itemType_CoinsType()
        {
            _itemHolder6itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder6itemType_TransitionToJPType()
        {
            _itemHolder6itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder6itemType_JPType()
        {
            _itemHolder6itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder6itemType_BlackDiamondIdleAnim()
        {
            _itemHolder6itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder6itemType_BlackDiamondType()
        {
            _itemHolder6itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder6itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder6itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder6itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder6itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder6itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder6itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder6itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder6itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder6itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder6itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder6itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder6itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder6itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder6itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 12, the highest id in _tiles.
        /// </summary>
        public void ItemHolder12_Static()
        {
            _itemHolder12.PostStateMachineEvent("static");
        }

        public void ItemHolder12_ShuffleAnim()
        {
            _itemHolder12.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder12_WinAnim()
        {
            _itemHolder12.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder12_Dimmed()
        {
            _itemHolder12.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder12_FadeIn()
        {
            _itemHolder12.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Tile 12 type events; they appear in BuildTiles as the last tile's callbacks.
        /// </summary>
        public void ItemHolder12itemType_CoinsType()
        {
            _itemHolder12itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder12itemType_TransitionToJPType()
        {
            _itemHolder12itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder12itemType_JPType()
        {
            _itemHolder12itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder12itemType_BlackDiamondIdleAnim()
        {
            _itemHolder12itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder12itemType_BlackDiamondType()
        {
            _itemHolder12itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder12itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder12itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder12itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder12itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder12itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder12itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder12itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder12itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder12itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder12itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder12itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder12itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder12itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder12itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 2, routed to _itemHolder2.
        /// </summary>
        public void ItemHolder2_Static()
        {
            _itemHolder2.PostStateMachineEvent("static");
        }

        public void ItemHolder2_ShuffleAnim()
        {
            _itemHolder2.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder2_WinAnim()
        {
            _itemHolder2.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder2_Dimmed()
        {
            _itemHolder2.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder2_FadeIn()
        {
            _itemHolder2.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Tile 2 type events, posted to _itemHolder2itemType.
        /// </summary>
        public void ItemHolder2itemType_CoinsType()
        {
            _itemHolder2itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder2itemType_TransitionToJPType()
        {
            _itemHolder2itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder2itemType_JPType()
        {
            _itemHolder2itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder2itemType_BlackDiamondIdleAnim()
        {
            _itemHolder2itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder2itemType_BlackDiamondType()
        {
            _itemHolder2itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder2itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder2itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder2itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder2itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder2itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder2itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder2itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder2itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder2itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder2itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder2itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder2itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder2itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder2itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 4, routed to _itemHolder4.
        /// </summary>
        public void ItemHolder4_Static()
        {
            _itemHolder4.PostStateMachineEvent("static");
        }

        public void ItemHolder4_ShuffleAnim()
        {
            _itemHolder4.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder4_WinAnim()
        {
            _itemHolder4.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder4_Dimmed()
        {
            _itemHolder4.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder4_FadeIn()
        {
            _itemHolder4.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Tile 4 type events, posted to _itemHolder4itemType.
        /// </summary>
        public void ItemHolder4itemType_CoinsType()
        {
            _itemHolder4itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder4itemType_TransitionToJPType()
        {
            _itemHolder4itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder4itemType_JPType()
        {
            _itemHolder4itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder4itemType_BlackDiamondIdleAnim()
        {
            _itemHolder4itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder4itemType_BlackDiamondType()
        {
            _itemHolder4itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder4itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder4itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder4itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder4itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder4itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder4itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder4itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder4itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder4itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder4itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder4itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder4itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder4itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder4itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 11, routed to _itemHolder11.
        /// </summary>
        public void ItemHolder11_Static()
        {
            _itemHolder11.PostStateMachineEvent("static");
        }

        public void ItemHolder11_ShuffleAnim()
        {
            _itemHolder11.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder11_WinAnim()
        {
            _itemHolder11.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder11_Dimmed()
        {
            _itemHolder11.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder11_FadeIn()
        {
            _itemHolder11.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Tile 11 type events, posted to _itemHolder11itemType.
        /// </summary>
        public void ItemHolder11itemType_CoinsType()
        {
            _itemHolder11itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder11itemType_TransitionToJPType()
        {
            _itemHolder11itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder11itemType_JPType()
        {
            _itemHolder11itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder11itemType_BlackDiamondIdleAnim()
        {
            _itemHolder11itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder11itemType_BlackDiamondType()
        {
            _itemHolder11itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder11itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder11itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder11itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder11itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder11itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder11itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder11itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder11itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder11itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder11itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder11itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder11itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder11itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder11itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 9, routed to _itemHolder9.
        /// </summary>
        public void ItemHolder9_Static()
        {
            _itemHolder9.PostStateMachineEvent("static");
        }

        public void ItemHolder9_ShuffleAnim()
        {
            _itemHolder9.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder9_WinAnim()
        {
            _itemHolder9.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder9_Dimmed()
        {
            _itemHolder9.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder9_FadeIn()
        {
            _itemHolder9.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Tile 9 type events, posted to _itemHolder9itemType.
        /// </summary>
        public void ItemHolder9itemType_CoinsType()
        {
            _itemHolder9itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder9itemType_TransitionToJPType()
        {
            _itemHolder9itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder9itemType_JPType()
        {
            _itemHolder9itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder9itemType_BlackDiamondIdleAnim()
        {
            _itemHolder9itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder9itemType_BlackDiamondType()
        {
            _itemHolder9itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder9itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder9itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder9itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder9itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder9itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder9itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder9itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder9itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder9itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder9itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder9itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder9itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder9itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder9itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 7, routed to _itemHolder7.
        /// </summary>
        public void ItemHolder7_Static()
        {
            _itemHolder7.PostStateMachineEvent("static");
        }

        public void ItemHolder7_ShuffleAnim()
        {
            _itemHolder7.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder7_WinAnim()
        {
            _itemHolder7.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder7_Dimmed()
        {
            _itemHolder7.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder7_FadeIn()
        {
            _itemHolder7.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Tile 7 type events, posted to _itemHolder7itemType.
        /// </summary>
        public void ItemHolder7itemType_CoinsType()
        {
            _itemHolder7itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder7itemType_TransitionToJPType()
        {
            _itemHolder7itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder7itemType_JPType()
        {
            _itemHolder7itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder7itemType_BlackDiamondIdleAnim()
        {
            _itemHolder7itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder7itemType_BlackDiamondType()
        {
            _itemHolder7itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder7itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder7itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder7itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder7itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder7itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder7itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder7itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder7itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder7itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder7itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder7itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder7itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder7itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder7itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 1, routed to _itemHolder1.
        /// </summary>
        public void ItemHolder1_Static()
        {
            _itemHolder1.PostStateMachineEvent("static");
        }

        public void ItemHolder1_ShuffleAnim()
        {
            _itemHolder1.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder1_WinAnim()
        {
            _itemHolder1.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder1_Dimmed()
        {
            _itemHolder1.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder1_FadeIn()
        {
            _itemHolder1.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Tile 1 type events, posted to _itemHolder1itemType.
        /// </summary>
        public void ItemHolder1itemType_CoinsType()
        {
            _itemHolder1itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder1itemType_TransitionToJPType()
        {
            _itemHolder1itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder1itemType_JPType()
        {
            _itemHolder1itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder1itemType_BlackDiamondIdleAnim()
        {
            _itemHolder1itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder1itemType_BlackDiamondType()
        {
            _itemHolder1itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder1itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder1itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder1itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder1itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder1itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder1itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder1itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder1itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder1itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder1itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder1itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder1itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder1itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder1itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Holder of tile 3, the last holder group in this class.
        /// </summary>
        public void ItemHolder3_Static()
        {
            _itemHolder3.PostStateMachineEvent("static");
        }

        public void ItemHolder3_ShuffleAnim()
        {
            _itemHolder3.PostStateMachineEvent("shuffleAnim");
        }

        public void ItemHolder3_WinAnim()
        {
            _itemHolder3.PostStateMachineEvent("winAnim");
        }

        public void ItemHolder3_Dimmed()
        {
            _itemHolder3.PostStateMachineEvent("dimmed");
        }

        public void ItemHolder3_FadeIn()
        {
            _itemHolder3.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Tile 3 type events, posted to _itemHolder3itemType.
        /// </summary>
        public void ItemHolder3itemType_CoinsType()
        {
            _itemHolder3itemType.PostStateMachineEvent("coinsType");
        }

        public void ItemHolder3itemType_TransitionToJPType()
        {
            _itemHolder3itemType.PostStateMachineEvent("transitionToJPType");
        }

        public void ItemHolder3itemType_JPType()
        {
            _itemHolder3itemType.PostStateMachineEvent("JPType");
        }

        public void ItemHolder3itemType_BlackDiamondIdleAnim()
        {
            _itemHolder3itemType.PostStateMachineEvent("blackDiamondIdleAnim");
        }

        public void ItemHolder3itemType_BlackDiamondType()
        {
            _itemHolder3itemType.PostStateMachineEvent("blackDiamondType");
        }

        public void ItemHolder3itemTypecoinsIconAmount_SmallAmount()
        {
            _itemHolder3itemTypecoinsIconAmount.PostStateMachineEvent("smallAmount");
        }

        public void ItemHolder3itemTypecoinsIconAmount_MediumAmount()
        {
            _itemHolder3itemTypecoinsIconAmount.PostStateMachineEvent("mediumAmount");
        }

        public void ItemHolder3itemTypecoinsIconAmount_BigAmount()
        {
            _itemHolder3itemTypecoinsIconAmount.PostStateMachineEvent("bigAmount");
        }

        public void ItemHolder3itemTypecoinsAmountStates_CoinsAmountStatic()
        {
            _itemHolder3itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountStatic");
        }

        public void ItemHolder3itemTypecoinsAmountStates_CoinsAmountAnim()
        {
            _itemHolder3itemTypecoinsAmountStates.PostStateMachineEvent("coinsAmountAnim");
        }

        public void ItemHolder3itemTypecoinsAmountJPStates_CoinsAmountJPStatic()
        {
            _itemHolder3itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPStatic");
        }

        public void ItemHolder3itemTypecoinsAmountJPStates_CoinsAmountJPAnim()
        {
            _itemHolder3itemTypecoinsAmountJPStates.PostStateMachineEvent("coinsAmountJPAnim");
        }

        /// <summary>
        /// Bottom panel positions. Besides these wrappers, seven animation events on this node are
        /// turned into C# events by the constructor.
        /// </summary>
        public void BotPanelStates_HideBotPanel()
        {
            _botPanelStates.PostStateMachineEvent("hideBotPanel");
        }

        /// <summary>
        /// Called by ShowBottomPanelStaticPosition; the DoubleStamp variant below serves the double
        /// stamp path.
        /// </summary>
        public void BotPanelStates_TopStaticPosition()
        {
            _botPanelStates.PostStateMachineEvent("topStaticPosition");
        }

        public void BotPanelStates_TopStaticPositionDoubleStamp()
        {
            _botPanelStates.PostStateMachineEvent("topStaticPositionDoubleStamp");
        }

        /// <summary>
        /// Called by ShowBottomPanelTransition. Watch for showBotPanelTransition if subscribers
        /// must react.
        /// </summary>
        public void BotPanelStates_TransitionAnim()
        {
            _botPanelStates.PostStateMachineEvent("transitionAnim");
        }

        public void BotPanelStates_BottomStaticPosition()
        {
            _botPanelStates.PostStateMachineEvent("bottomStaticPosition");
        }

        public void BotPanelStates_BottomStaticPositionHideStamps()
        {
            _botPanelStates.PostStateMachineEvent("bottomStaticPositionHideStamps");
        }

        public void BotPanelStates_BottomStaticPositionWithoutStamps()
        {
            _botPanelStates.PostStateMachineEvent("bottomStaticPositionWithoutStamps");
        }

        public void BotPanelStates_IntroAnim()
        {
            _botPanelStates.PostStateMachineEvent("introAnim");
        }

        /// <summary>
        /// Called by HideBottomAnim.
        /// </summary>
        public void BotPanelStates_BottomHideAnim()
        {
            _botPanelStates.PostStateMachineEvent("bottomHideAnim");
        }

        /// <summary>
        /// Small and big sizes of the indicator background under the bottom panel.
        /// </summary>
        public void IndicatorBg_IndicatorBgSmall()
        {
            _indicatorBg.PostStateMachineEvent("indicatorBgSmall");
        }

        public void IndicatorBg_IndicatorBgBig()
        {
            _indicatorBg.PostStateMachineEvent("indicatorBgBig");
        }

        /// <summary>
        /// Slot 5 stamp states. BuildStamps passes StaticStamp, ShowStamp, RegularStamp,
        /// GoldenStamp and Empty to that slot's component in that order.
        /// </summary>
        public void StampItem5stampStates_Empty()
        {
            _stampItem5stampStates.PostStateMachineEvent("empty");
        }

        public void StampItem5stampStates_ShowStamp()
        {
            _stampItem5stampStates.PostStateMachineEvent("showStamp");
        }

        public void StampItem5stampStates_StaticStamp()
        {
            _stampItem5stampStates.PostStateMachineEvent("staticStamp");
        }

        /// <summary>
        /// The stamp type events target the stampType child of stampStates, not stampStates itself.
        /// </summary>
        public void StampItem5stampStatesstampType_GoldenStamp()
        {
            _stampItem5stampStatesstampType.PostStateMachineEvent("goldenStamp");
        }

        public void StampItem5stampStatesstampType_RegularStamp()
        {
            _stampItem5stampStatesstampType.PostStateMachineEvent("regularStamp");
        }

        /// <summary>
        /// Slot 4 stamp states, routed to _stampItem4stampStates.
        /// </summary>
        public void StampItem4stampStates_Empty()
        {
            _stampItem4stampStates.PostStateMachineEvent("empty");
        }

        public void StampItem4stampStates_ShowStamp()
        {
            _stampItem4stampStates.PostStateMachineEvent("showStamp");
        }

        public void StampItem4stampStates_StaticStamp()
        {
            _stampItem4stampStates.PostStateMachineEvent("staticStamp");
        }

        public void StampItem4stampStatesstampType_GoldenStamp()
        {
            _stampItem4stampStatesstampType.PostStateMachineEvent("goldenStamp");
        }

        public void StampItem4stampStatesstampType_RegularStamp()
        {
            _stampItem4stampStatesstampType.PostStateMachineEvent("regularStamp");
        }

        /// <summary>
        /// Slot 3 stamp states, routed to _stampItem3stampStates.
        /// </summary>
        public void StampItem3stampStates_Empty()
        {
            _stampItem3stampStates.PostStateMachineEvent("empty");
        }

        public void StampItem3stampStates_ShowStamp()
        {
            _stampItem3stampStates.PostStateMachineEvent("showStamp");
        }

        public void StampItem3stampStates_StaticStamp()
        {
            _stampItem3stampStates.PostStateMachineEvent("staticStamp");
        }

        public void StampItem3stampStatesstampType_GoldenStamp()
        {
            _stampItem3stampStatesstampType.PostStateMachineEvent("goldenStamp");
        }

        public void StampItem3stampStatesstampType_RegularStamp()
        {
            _stampItem3stampStatesstampType.PostStateMachineEvent("regularStamp");
        }

        /// <summary>
        /// Slot 2 stamp states, routed to _stampItem2stampStates.
        /// </summary>
        public void StampItem2stampStates_Empty()
        {
            _stampItem2stampStates.PostStateMachineEvent("empty");
        }

        public void StampItem2stampStates_ShowStamp()
        {
            _stampItem2stampStates.PostStateMachineEvent("showStamp");
        }

        public void StampItem2stampStates_StaticStamp()
        {
            _stampItem2stampStates.PostStateMachineEvent("staticStamp");
        }

        public void StampItem2stampStatesstampType_GoldenStamp()
        {
            _stampItem2stampStatesstampType.PostStateMachineEvent("goldenStamp");
        }

        public void StampItem2stampStatesstampType_RegularStamp()
        {
            _stampItem2stampStatesstampType.PostStateMachineEvent("regularStamp");
        }

        /// <summary>
        /// Slot 1 stamp states, routed to _stampItem1stampStates.
        /// </summary>
        public void StampItem1stampStates_Empty()
        {
            _stampItem1stampStates.PostStateMachineEvent("empty");
        }

        public void StampItem1stampStates_ShowStamp()
        {
            _stampItem1stampStates.PostStateMachineEvent("showStamp");
        }

        public void StampItem1stampStates_StaticStamp()
        {
            _stampItem1stampStates.PostStateMachineEvent("staticStamp");
        }

        public void StampItem1stampStatesstampType_GoldenStamp()
        {
            _stampItem1stampStatesstampType.PostStateMachineEvent("goldenStamp");
        }

        public void StampItem1stampStatesstampType_RegularStamp()
        {
            _stampItem1stampStatesstampType.PostStateMachineEvent("regularStamp");
        }

        /// <summary>
        /// Slot 0 stamp states, the first entry of _stampItems.
        /// </summary>
        public void StampItem0stampStates_Empty()
        {
            _stampItem0stampStates.PostStateMachineEvent("empty");
        }

        public void StampItem0stampStates_ShowStamp()
        {
            _stampItem0stampStates.PostStateMachineEvent("showStamp");
        }

        public void StampItem0stampStates_StaticStamp()
        {
            _stampItem0stampStates.PostStateMachineEvent("staticStamp");
        }

        public void StampItem0stampStatesstampType_GoldenStamp()
        {
            _stampItem0stampStatesstampType.PostStateMachineEvent("goldenStamp");
        }

        public void StampItem0stampStatesstampType_RegularStamp()
        {
            _stampItem0stampStatesstampType.PostStateMachineEvent("regularStamp");
        }

        /// <summary>
        /// Hover and up events for the stamp button's own state machine. They are separate from its
        /// Disabled flag, which ShowPlayMiniGameButton sets directly.
        /// </summary>
        public void StampBtn_NoSoundHover()
        {
            _stampBtn.PostStateMachineEvent("noSoundHover");
        }

        public void StampBtn_YesSoundHover()
        {
            _stampBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void StampBtn_Up()
        {
            _stampBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Posts the disabled event name. ShowPlayMiniGameButton sets the Disabled property instead
        /// and doesn't call this.
        /// </summary>
        public void StampBtn_Disabled()
        {
            _stampBtn.PostStateMachineEvent("disabled");
        }

        /// <summary>
        /// Game timer background states inside _stampBtn.
        /// </summary>
        public void GameTimerStates_DefaultBtnBg()
        {
            _gameTimerStates.PostStateMachineEvent("defaultBtnBg");
        }

        public void GameTimerStates_GreenBtnBg()
        {
            _gameTimerStates.PostStateMachineEvent("greenBtnBg");
        }

        /// <summary>
        /// Posted at the start of ShowPlayMiniGameButton without waiting, alongside the awaited
        /// text transition.
        /// </summary>
        public void GameTimerStates_TransitionToGreenBtnBg()
        {
            _gameTimerStates.PostStateMachineEvent("transitionToGreenBtnBg");
        }

        /// <summary>
        /// Called by SwitchToStopButton. After this, the timer's timeIsOver event can raise
        /// OnPlayTimeIsOver.
        /// </summary>
        public void GameTimerStates_ShowGameTimer()
        {
            _gameTimerStates.PostStateMachineEvent("showGameTimer");
        }

        /// <summary>
        /// Button text states. The event names use lessThenHalf, half, lastLeft, pressPlay and
        /// stop, and transitions are named from-To-to.
        /// </summary>
        public void TxtBtnStates_LessThenHalfStatic()
        {
            _txtBtnStates.PostStateMachineEvent("lessThenHalfStatic");
        }

        public void TxtBtnStates_LessThenHalfToHalf()
        {
            _txtBtnStates.PostStateMachineEvent("lessThenHalfToHalf");
        }

        public void TxtBtnStates_LessThenHalfToKeepStamping()
        {
            _txtBtnStates.PostStateMachineEvent("lessThenHalfToKeepStamping");
        }

        public void TxtBtnStates_HalfToLessThenHalf()
        {
            _txtBtnStates.PostStateMachineEvent("halfToLessThenHalf");
        }

        public void TxtBtnStates_HalfToKeepStamping()
        {
            _txtBtnStates.PostStateMachineEvent("halfToKeepStamping");
        }

        public void TxtBtnStates_HalfStatic()
        {
            _txtBtnStates.PostStateMachineEvent("halfStatic");
        }

        public void TxtBtnStates_KeepStampingStatic()
        {
            _txtBtnStates.PostStateMachineEvent("keepStampingStatic");
        }

        public void TxtBtnStates_HalfToLastLeft()
        {
            _txtBtnStates.PostStateMachineEvent("halfToLastLeft");
        }

        public void TxtBtnStates_LastLeftStatic()
        {
            _txtBtnStates.PostStateMachineEvent("lastLeftStatic");
        }

        /// <summary>
        /// Synchronous post of the same event ShowPlayMiniGameButton awaits. It doesn't disable or
        /// re-enable the button.
        /// </summary>
        public void TxtBtnStates_LastLeftToPressPlay()
        {
            _txtBtnStates.PostStateMachineEvent("lastLeftToPressPlay");
        }

        /// <summary>
        /// Posts the event name pressPlayStaic as spelled; the state machine must have an event of
        /// exactly that name.
        /// </summary>
        public void TxtBtnStates_PressPlayStaic()
        {
            _txtBtnStates.PostStateMachineEvent("pressPlayStaic");
        }

        /// <summary>
        /// Called by SwitchToStopButton together with GameTimerStates_ShowGameTimer.
        /// </summary>
        public void TxtBtnStates_PressPlayToStop()
        {
            _txtBtnStates.PostStateMachineEvent("pressPlayToStop");
        }

        public void TxtBtnStates_StopStatic()
        {
            _txtBtnStates.PostStateMachineEvent("stopStatic");
        }

        public void TxtBtnStates_LessThenHalfToLastLeft()
        {
            _txtBtnStates.PostStateMachineEvent("lessThenHalfToLastLeft");
        }

        public void TxtBtnStates_LastLeftToKeepStamping()
        {
            _txtBtnStates.PostStateMachineEvent("lastLeftToKeepStamping");
        }

        /// <summary>
        /// Timer states. SetTimer always posts staticTimer before writing the text.
        /// </summary>
        public void TimerStates_DefaultTimer()
        {
            _timerStates.PostStateMachineEvent("defaultTimer");
        }

        public void TimerStates_IntroTimer()
        {
            _timerStates.PostStateMachineEvent("introTimer");
        }

        public void TimerStates_StaticTimer()
        {
            _timerStates.PostStateMachineEvent("staticTimer");
        }

        public void TimerStates_HideTimer()
        {
            _timerStates.PostStateMachineEvent("hideTimer");
        }

        /// <summary>
        /// Top panel states. InitDefaultStates posts staticTopPanel during construction.
        /// </summary>
        public void TopPanelStates_DefaultTopPanel()
        {
            _topPanelStates.PostStateMachineEvent("defaultTopPanel");
        }

        public void TopPanelStates_IntroTopPanel()
        {
            _topPanelStates.PostStateMachineEvent("introTopPanel");
        }

        public void TopPanelStates_StaticTopPanel()
        {
            _topPanelStates.PostStateMachineEvent("staticTopPanel");
        }

        public void TopPanelStates_UpdateTopPanel()
        {
            _topPanelStates.PostStateMachineEvent("updateTopPanel");
        }

        public void TopPanelStates_HideTopPanel()
        {
            _topPanelStates.PostStateMachineEvent("hideTopPanel");
        }

        /// <summary>
        /// Header states inside _topPanelStates; the Show…Header methods pair them with main prize
        /// states.
        /// </summary>
        public void HeaderStates_HeaderWithoutStampsAndPrize()
        {
            _headerStates.PostStateMachineEvent("headerWithoutStampsAndPrize");
        }

        public void HeaderStates_HeaderWithoutStamps()
        {
            _headerStates.PostStateMachineEvent("headerWithoutStamps");
        }

        public void HeaderStates_StampsInProgress()
        {
            _headerStates.PostStateMachineEvent("stampsInProgress");
        }

        public void HeaderStates_AllStampsCollected()
        {
            _headerStates.PostStateMachineEvent("allStampsCollected");
        }

        /// <summary>
        /// Main prize states. mainPrize is also posted by DisableGoldenPrizeText.
        /// </summary>
        public void MainPrizeStates_MainPrizeWithoutStampsAndPrize()
        {
            _mainPrizeStates.PostStateMachineEvent("mainPrizeWithoutStampsAndPrize");
        }

        public void MainPrizeStates_MainPrize()
        {
            _mainPrizeStates.PostStateMachineEvent("mainPrize");
        }

        /// <summary>
        /// Info button container states. staticInfoBtn is posted during construction and
        /// hideInfoBtn by HideInfoButton.
        /// </summary>
        public void InfoBtnStates_DefaultInfoBtn()
        {
            _infoBtnStates.PostStateMachineEvent("defaultInfoBtn");
        }

        public void InfoBtnStates_IntroInfoBtn()
        {
            _infoBtnStates.PostStateMachineEvent("introInfoBtn");
        }

        public void InfoBtnStates_StaticInfoBtn()
        {
            _infoBtnStates.PostStateMachineEvent("staticInfoBtn");
        }

        public void InfoBtnStates_HideInfoBtn()
        {
            _infoBtnStates.PostStateMachineEvent("hideInfoBtn");
        }

        /// <summary>
        /// Hover and up events for the info button's own state machine.
        /// </summary>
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

        /// <summary>
        /// Single stamp animation node, exposed by GetStampAnimContainer.
        /// </summary>
        public void StampAnim_HideStampAnim()
        {
            _stampAnim.PostStateMachineEvent("hideStampAnim");
        }

        public void StampAnim_ShowStampAnim()
        {
            _stampAnim.PostStateMachineEvent("showStampAnim");
        }

        /// <summary>
        /// Double stamp animation node. It uses the same event names as the single one, but on
        /// _stampAnimDoubleStamp.
        /// </summary>
        public void StampAnimDoubleStamp_HideStampAnim()
        {
            _stampAnimDoubleStamp.PostStateMachineEvent("hideStampAnim");
        }

        public void StampAnimDoubleStamp_ShowStampAnim()
        {
            _stampAnimDoubleStamp.PostStateMachineEvent("showStampAnim");
        }

        /// <summary>
        /// Win popup states. ShowRegularWin and ShowGoldWin post the show events; the static and
        /// hide events are available only through these wrappers.
        /// </summary>
        public void WinPopups_Default()
        {
            _winPopups.PostStateMachineEvent("default");
        }

        public void WinPopups_ShowRegularWin()
        {
            _winPopups.PostStateMachineEvent("showRegularWin");
        }

        public void WinPopups_StaticRegularWin()
        {
            _winPopups.PostStateMachineEvent("staticRegularWin");
        }

        public void WinPopups_HideRegularWin()
        {
            _winPopups.PostStateMachineEvent("hideRegularWin");
        }

        public void WinPopups_ShowGoldWin()
        {
            _winPopups.PostStateMachineEvent("showGoldWin");
        }

        public void WinPopups_StaticGoldWin()
        {
            _winPopups.PostStateMachineEvent("staticGoldWin");
        }

        public void WinPopups_HideGoldWin()
        {
            _winPopups.PostStateMachineEvent("hideGoldWin");
        }

        /// <summary>
        /// Sparks effect inside the win popups.
        /// </summary>
        public void SparksItem_StaticSparks()
        {
            _sparksItem.PostStateMachineEvent("staticSparks");
        }

        public void SparksItem_AnimSparks()
        {
            _sparksItem.PostStateMachineEvent("animSparks");
        }

        /// <summary>
        /// Coins effect inside the win popups.
        /// </summary>
        public void CoinsAnimItem_StaticCoins()
        {
            _coinsAnimItem.PostStateMachineEvent("staticCoins");
        }

        public void CoinsAnimItem_AnimCoins()
        {
            _coinsAnimItem.PostStateMachineEvent("animCoins");
        }

        /// <summary>
        /// Hover and up events for the collect button.
        /// </summary>
        public void BtnCollect_NoSoundHover()
        {
            _btnCollect.PostStateMachineEvent("noSoundHover");
        }

        public void BtnCollect_YesSoundHover()
        {
            _btnCollect.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Jackpot coins effect inside the win popups.
        /// </summary>
        public void JackpotCoins_StaticJackpotCoins()
        {
            _jackpotCoins.PostStateMachineEvent("staticJackpotCoins");
        }

        public void JackpotCoins_AnimJackpotCoins()
        {
            _jackpotCoins.PostStateMachineEvent("animJackpotCoins");
        }

        /// <summary>
        /// Posts the event names as spelled in the scene, staticBrockenParts and showBrockenParts.
        /// </summary>
        public void BrockenParts_StaticBrockenParts()
        {
            _brockenParts.PostStateMachineEvent("staticBrockenParts");
        }

        public void BrockenParts_ShowBrockenParts()
        {
            _brockenParts.PostStateMachineEvent("showBrockenParts");
        }

        /// <summary>
        /// Jackpot animation inside the _jpAnimPlayer render target.
        /// </summary>
        public void RtJPAnim_ShowJPAnim()
        {
            _rtJPAnim.PostStateMachineEvent("showJPAnim");
        }

        public void RtJPAnim_HideJPAnim()
        {
            _rtJPAnim.PostStateMachineEvent("hideJPAnim");
        }

        /// <summary>
        /// Coins type background inside the _coinTypeAnimPlayer render target, in a static and an
        /// animated form.
        /// </summary>
        public void CoinsTypeAnim_ShowCoinsTypeStaticBg()
        {
            _coinsTypeAnim.PostStateMachineEvent("showCoinsTypeStaticBg");
        }

        public void CoinsTypeAnim_ShowCoinsTypeAnimBg()
        {
            _coinsTypeAnim.PostStateMachineEvent("showCoinsTypeAnimBg");
        }

        /// <summary>
        /// Binds every node field by id. Each lookup runs on a node bound earlier in this method,
        /// so the order is a chain of parents before children; for example _coinsMainPrizeTxt needs
        /// _layout9, which needs _layout91, then _mainPrizeStates, then _topPanelStates. Base
        /// initialization runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Scene root lookups first. Every later lookup starts from one of these nodes or their
            // descendants.
            _shockwaveAnimStates = _sceneObject.FindById<ControlNode>("shockwaveAnimStates");
            _itemWavesStates = _sceneObject.FindById<ControlNode>("itemWavesStates");
            _itemAnim = _sceneObject.FindById<ControlNode>("itemAnim");
            _botPanelStates = _sceneObject.FindById<ControlNode>("botPanelStates");
            _timerStates = _sceneObject.FindById<ControlNode>("timerStates");
            _topPanelStates = _sceneObject.FindById<ControlNode>("topPanelStates");
            _infoBtnStates = _sceneObject.FindById<ControlNode>("infoBtnStates");
            _stampAnim = _sceneObject.FindById<ControlNode>("stampAnim");
            _stampAnimDoubleStamp = _sceneObject.FindById<ControlNode>("stampAnimDoubleStamp");
            _winPopups = _sceneObject.FindById<ControlNode>("winPopups");
            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
            _jpAnimPlayer = _sceneObject.FindById<RenderTargetNode>("jpAnimPlayer");
            _coinTypeAnimPlayer = _sceneObject.FindById<RenderTargetNode>("coinTypeAnimPlayer");
            // Holders are searched inside _itemAnim, so _itemAnim must be bound before them.
            _itemHolder0 = _itemAnim.FindById<ControlNode>("itemHolder0");
            _itemHolder8 = _itemAnim.FindById<ControlNode>("itemHolder8");
            _itemHolder10 = _itemAnim.FindById<ControlNode>("itemHolder10");
            _itemHolder5 = _itemAnim.FindById<ControlNode>("itemHolder5");
            _itemHolder6 = _itemAnim.FindById<ControlNode>("itemHolder6");
            _itemHolder12 = _itemAnim.FindById<ControlNode>("itemHolder12");
            _itemHolder2 = _itemAnim.FindById<ControlNode>("itemHolder2");
            _itemHolder4 = _itemAnim.FindById<ControlNode>("itemHolder4");
            _itemHolder11 = _itemAnim.FindById<ControlNode>("itemHolder11");
            _itemHolder9 = _itemAnim.FindById<ControlNode>("itemHolder9");
            _itemHolder7 = _itemAnim.FindById<ControlNode>("itemHolder7");
            _itemHolder1 = _itemAnim.FindById<ControlNode>("itemHolder1");
            _itemHolder3 = _itemAnim.FindById<ControlNode>("itemHolder3");
            // Bottom panel children, including _stampBtn, which later serves as parent for the
            // timer and text state machines.
            _indicatorBg = _botPanelStates.FindById<ControlNode>("indicatorBg");
            _coinStamp = _botPanelStates.FindById<BoundsLayoutElementNode>("coinStamp");
            _stampItem5 = _botPanelStates.FindById<BoundsLayoutElementNode>("stampItem5");
            _stampItem4 = _botPanelStates.FindById<BoundsLayoutElementNode>("stampItem4");
            _stampItem3 = _botPanelStates.FindById<BoundsLayoutElementNode>("stampItem3");
            _stampItem2 = _botPanelStates.FindById<BoundsLayoutElementNode>("stampItem2");
            _stampItem1 = _botPanelStates.FindById<BoundsLayoutElementNode>("stampItem1");
            _stampItem0 = _botPanelStates.FindById<BoundsLayoutElementNode>("stampItem0");
            _newTxt = _botPanelStates.FindById<BoundsLayoutElementNode>("newTxt");
            _stampBtn = _botPanelStates.FindById<ButtonNode>("stampBtn");
            // Timer, top panel, info button and win popup children, each found inside its parent
            // bound above.
            _texts = _timerStates.FindById<ContainerNode>("texts");
            _timerTxt = _timerStates.FindById<BitmapTextNode>("timerTxt");
            _headerStates = _topPanelStates.FindById<ControlNode>("headerStates");
            _mainPrizeStates = _topPanelStates.FindById<ControlNode>("mainPrizeStates");
            _infoBtn = _infoBtnStates.FindById<ButtonNode>("infoBtn");
            _sparksItem = _winPopups.FindById<ControlNode>("sparksItem");
            _coinsAnimItem = _winPopups.FindById<ControlNode>("coinsAnimItem");
            _txtYouWonPrize = _winPopups.FindById<BitmapTextNode>("txtYouWonPrize");
            _txtCoinPrize = _winPopups.FindById<BitmapTextNode>("txtCoinPrize");
            _btnCollect = _winPopups.FindById<ButtonNode>("btnCollect");
            _jackpotCoins = _winPopups.FindById<ControlNode>("jackpotCoins");
            _brockenParts = _winPopups.FindById<ControlNode>("brockenParts");
            _txtYouWonBigPrize = _winPopups.FindById<BitmapTextNode>("txtYouWonBigPrize");
            // The two animation nodes are searched inside the render targets, not in the scene
            // root.
            _rtJPAnim = _jpAnimPlayer.FindById<ControlNode>("rtJPAnim");
            _coinsTypeAnim = _coinTypeAnimPlayer.FindById<ControlNode>("coinsTypeAnim");
            // Both button state machines are searched inside _stampBtn; the constructor's
            // timeIsOver filter depends on _gameTimerStates being bound here.
            _gameTimerStates = _stampBtn.FindById<ControlNode>("gameTimerStates");
            _txtBtnStates = _stampBtn.FindById<ControlNode>("txtBtnStates");
            // The six plural labels, found inside _texts under _timerStates. InitFromArt later
            // reads _timerStates with TimerDayTemplate.
            _timerTxt_plural_day_zero = _texts.FindById<BitmapTextNode>("timerTxt_plural_day_zero");
            _timerTxt_plural_day_one = _texts.FindById<BitmapTextNode>("timerTxt_plural_day_one");
            _timerTxt_plural_day_two = _texts.FindById<BitmapTextNode>("timerTxt_plural_day_two");
            _timerTxt_plural_day_few = _texts.FindById<BitmapTextNode>("timerTxt_plural_day_few");
            _timerTxt_plural_day_many = _texts.FindById<BitmapTextNode>("timerTxt_plural_day_many");
            _timerTxt_plural_day_other = _texts.FindById<BitmapTextNode>("timerTxt_plural_day_other");
            // The header layouts, then _layout81 and _layout91, which are needed to reach _layout8
            // and _layout9 further down.
            _layout0 = _headerStates.FindById<LinearLayoutGroupNode>("layout0");
            _layout1 = _headerStates.FindById<LinearLayoutGroupNode>("layout1");
            _layout2 = _headerStates.FindById<LinearLayoutGroupNode>("layout2");
            _layout3 = _headerStates.FindById<LinearLayoutGroupNode>("layout3");
            _layout81 = _mainPrizeStates.FindById<LinearLayoutGroupNode>("layout81");
            _layout91 = _mainPrizeStates.FindById<LinearLayoutGroupNode>("layout91");
            _txtCollect = _btnCollect.FindById<BitmapTextNode>("txtCollect");
            _staticBrockenParts = _brockenParts.FindById<ContainerNode>("staticBrockenParts");
            // The same child id, itemType, is looked up inside each holder, so each field gets the
            // child of its own holder rather than a shared node.
            _itemHolder0itemType = _itemHolder0.FindById<ControlNode>("itemType");
            _itemHolder8itemType = _itemHolder8.FindById<ControlNode>("itemType");
            _itemHolder10itemType = _itemHolder10.FindById<ControlNode>("itemType");
            _itemHolder5itemType = _itemHolder5.FindById<ControlNode>("itemType");
            _itemHolder6itemType = _itemHolder6.FindById<ControlNode>("itemType");
            _itemHolder12itemType = _itemHolder12.FindById<ControlNode>("itemType");
            _itemHolder2itemType = _itemHolder2.FindById<ControlNode>("itemType");
            _itemHolder4itemType = _itemHolder4.FindById<ControlNode>("itemType");
            _itemHolder11itemType = _itemHolder11.FindById<ControlNode>("itemType");
            _itemHolder9itemType = _itemHolder9.FindById<ControlNode>("itemType");
            _itemHolder7itemType = _itemHolder7.FindById<ControlNode>("itemType");
            _itemHolder1itemType = _itemHolder1.FindById<ControlNode>("itemType");
            _itemHolder3itemType = _itemHolder3.FindById<ControlNode>("itemType");
            // The same id, stampStates, is looked up inside each stamp slot.
            _stampItem5stampStates = _stampItem5.FindById<ControlNode>("stampStates");
            _stampItem4stampStates = _stampItem4.FindById<ControlNode>("stampStates");
            _stampItem3stampStates = _stampItem3.FindById<ControlNode>("stampStates");
            _stampItem2stampStates = _stampItem2.FindById<ControlNode>("stampStates");
            _stampItem1stampStates = _stampItem1.FindById<ControlNode>("stampStates");
            _stampItem0stampStates = _stampItem0.FindById<ControlNode>("stampStates");
            // Second-level layouts. _layout9 must be bound before the main prize texts.
            _layout8 = _layout81.FindById<LinearLayoutGroupNode>("layout8");
            _layout9 = _layout91.FindById<LinearLayoutGroupNode>("layout9");
            // Icon size, coins amount and jackpot amount nodes, each searched inside its holder's
            // itemType. These fields feed BuildTiles.
            _itemHolder0itemTypecoinsIconAmount = _itemHolder0itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder8itemTypecoinsIconAmount = _itemHolder8itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder10itemTypecoinsIconAmount = _itemHolder10itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder5itemTypecoinsIconAmount = _itemHolder5itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder6itemTypecoinsIconAmount = _itemHolder6itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder12itemTypecoinsIconAmount = _itemHolder12itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder2itemTypecoinsIconAmount = _itemHolder2itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder4itemTypecoinsIconAmount = _itemHolder4itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder11itemTypecoinsIconAmount = _itemHolder11itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder9itemTypecoinsIconAmount = _itemHolder9itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder7itemTypecoinsIconAmount = _itemHolder7itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder1itemTypecoinsIconAmount = _itemHolder1itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder3itemTypecoinsIconAmount = _itemHolder3itemType.FindById<ControlNode>("coinsIconAmount");
            _itemHolder0itemTypecoinsAmountStates = _itemHolder0itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder8itemTypecoinsAmountStates = _itemHolder8itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder10itemTypecoinsAmountStates = _itemHolder10itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder5itemTypecoinsAmountStates = _itemHolder5itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder6itemTypecoinsAmountStates = _itemHolder6itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder12itemTypecoinsAmountStates = _itemHolder12itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder2itemTypecoinsAmountStates = _itemHolder2itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder4itemTypecoinsAmountStates = _itemHolder4itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder11itemTypecoinsAmountStates = _itemHolder11itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder9itemTypecoinsAmountStates = _itemHolder9itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder7itemTypecoinsAmountStates = _itemHolder7itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder1itemTypecoinsAmountStates = _itemHolder1itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder3itemTypecoinsAmountStates = _itemHolder3itemType.FindById<ControlNode>("coinsAmountStates");
            _itemHolder0itemTypecoinsAmountJPStates = _itemHolder0itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder8itemTypecoinsAmountJPStates = _itemHolder8itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder10itemTypecoinsAmountJPStates = _itemHolder10itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder5itemTypecoinsAmountJPStates = _itemHolder5itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder6itemTypecoinsAmountJPStates = _itemHolder6itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder12itemTypecoinsAmountJPStates = _itemHolder12itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder2itemTypecoinsAmountJPStates = _itemHolder2itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder4itemTypecoinsAmountJPStates = _itemHolder4itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder11itemTypecoinsAmountJPStates = _itemHolder11itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder9itemTypecoinsAmountJPStates = _itemHolder9itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder7itemTypecoinsAmountJPStates = _itemHolder7itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder1itemTypecoinsAmountJPStates = _itemHolder1itemType.FindById<ControlNode>("coinsAmountJPStates");
            _itemHolder3itemTypecoinsAmountJPStates = _itemHolder3itemType.FindById<ControlNode>("coinsAmountJPStates");
            // stampType inside each slot's stampStates, which were bound just above.
            _stampItem5stampStatesstampType = _stampItem5stampStates.FindById<ControlNode>("stampType");
            _stampItem4stampStatesstampType = _stampItem4stampStates.FindById<ControlNode>("stampType");
            _stampItem3stampStatesstampType = _stampItem3stampStates.FindById<ControlNode>("stampType");
            _stampItem2stampStatesstampType = _stampItem2stampStates.FindById<ControlNode>("stampType");
            _stampItem1stampStatesstampType = _stampItem1stampStates.FindById<ControlNode>("stampType");
            _stampItem0stampStatesstampType = _stampItem0stampStates.FindById<ControlNode>("stampType");
            // Main prize texts inside _layout9.
            _coinsMainPrizeTxt = _layout9.FindById<BitmapTextNode>("coinsMainPrizeTxt");
            _goldenPrizeTxt = _layout9.FindById<BoundsLayoutElementNode>("goldenPrizeTxt");
            // Innermost lookups: the per-tile coins and jackpot texts that BuildTiles passes to
            // each component.
            _itemHolder0itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder0itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder8itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder8itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder10itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder10itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder5itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder5itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder6itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder6itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder12itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder12itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder2itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder2itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder4itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder4itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder11itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder11itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder9itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder9itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder7itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder7itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder1itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder1itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder3itemTypecoinsAmountStatescoinsAmountTxt = _itemHolder3itemTypecoinsAmountStates.FindById<BitmapTextNode>("coinsAmountTxt");
            _itemHolder0itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder0itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder8itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder8itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder10itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder10itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder5itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder5itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder6itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder6itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder12itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder12itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder2itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder2itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder4itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder4itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder11itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder11itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder9itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder9itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder7itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder7itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder1itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder1itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            _itemHolder3itemTypecoinsAmountJPStatesjackpotAmountTxt = _itemHolder3itemTypecoinsAmountJPStates.FindById<BitmapTextNode>("jackpotAmountTxt");
            // The base class initializes after every field here is bound.
            base.InitializeComponents();
        }

        /// <summary>
        /// Each property returns the text currently shown by one plural day label, read through
        /// GetVisualText. There is one property for each of the six suffixes that TimerDayTemplate
        /// produces.
        /// </summary>
        public string TimerTxtPluralDayZeroText => _timerTxt_plural_day_zero.GetVisualText();
        public string TimerTxtPluralDayOneText => _timerTxt_plural_day_one.GetVisualText();
        public string TimerTxtPluralDayTwoText => _timerTxt_plural_day_two.GetVisualText();
        public string TimerTxtPluralDayFewText => _timerTxt_plural_day_few.GetVisualText();
        public string TimerTxtPluralDayManyText => _timerTxt_plural_day_many.GetVisualText();
        public string TimerTxtPluralDayOtherText => _timerTxt_plural_day_other.GetVisualText();
    }
}
