/*
 * Shows a horizontally scrolling progress map and then either leaves it on screen or plays one
 * transition before closing itself. InitializeComponents looks up the scene nodes by id, and
 * WithData supplies the map model and the average bet. OnShow then starts BuildProgressMapFlow,
 * which wraps the sliders in scroll areas, dims the items already passed, fills the prize tables
 * ahead and picks a static, path or SCG presentation. Scrolling the item layer moves three
 * background layers at fixed or scaled rates and hides every node that lies outside a buffered
 * window around the viewport. Closing always goes through DoClosePopup, which reports the stored
 * _predefinedResult to the base class. Most of the small public methods only post one named event
 * to one node's state machine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core.Utils;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Publish;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.GrizzlyKingMap.Contracts;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.ProgressMap.Model;
using BRITEVEX.ProgressMap.UI;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using XLog;

namespace BRITEVEX.GrizzlyKingMap.UI
{
    /// <summary>
    /// Binds the popup to the listed scene resource; the other two arguments pick how the screen is
    /// constructed and which scene version it is built from.
    /// </summary>
    [SceneResource("ProgressMapsModule/progressMap_4/scene@.object", ScreenConstructor.FromSceneVersionSuffix, SceneVersion.New)]
    public class GrizzlyKingMapSelectionPopup : MapSelectionPopupBase
    {
        /// <summary>
        /// Used only when the progress reset status request throws.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GrizzlyKingMapSelectionPopup));

        /// <summary>
        /// Kept for its FramePulse, which drives the count-up text animations in
        /// IncrementAnimation.
        /// </summary>
        private readonly Game _game;
        /// <summary>
        /// Carries the request that asks whether progress was reset; see IsProgressReseted.
        /// </summary>
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Item nodes found under item_slider. Every loop and lookup treats index i as item number
        /// i, so index 0 is the starting node, the layout loop skips it, and the last index is the
        /// target whenever the path level went down.
        /// </summary>
        private readonly ControlNode[] _mapItems;
        /// <summary>
        /// Built from the short range presets; FormatBalance uses it for every positive amount
        /// shown on the map.
        /// </summary>
        private readonly RangeFormatContainer _rangeFormat;
        /// <summary>
        /// Only this area gets real bounds, a visible scroll duration and touch input, and its
        /// Scroll event drives all the background layers.
        /// </summary>
        private ScrollAreaNode _mainScrollArea;
        /// <summary>
        /// Background scroll areas created in InitScrollAreas. Layers 0 and 1 follow the main area
        /// at a scaled rate, and layer 2 follows it one to one.
        /// </summary>
        private ScrollAreaNode _bgScrollArea0;
        private ScrollAreaNode _bgScrollArea1;
        private ScrollAreaNode _bgScrollArea2;
        /// <summary>
        /// Snapshots of each background slider's children, taken when the scroll areas are built
        /// and then used for per-layer visibility culling.
        /// </summary>
        private AbstractNode[] _bgItems0;
        private AbstractNode[] _bgItems1;
        private AbstractNode[] _bgItems2;
        /// <summary>
        /// First SCG item ahead of the hero's position, or null when there is none. Each static
        /// build resets it, and BuildScgInfoTransition depends on it being set.
        /// </summary>
        private ControlNode _activeScgItem;
        /// <summary>
        /// Starts as MapModel.Empty and is replaced by WithData; BuildProgressMapFlow reads the
        /// PATH and REPEAT_WIN levels and the increased and decreased lists from it.
        /// </summary>
        private MapModel _mapModel;
        /// <summary>
        /// Result handed to OnClosePopup. Each flow resets it to None with -1, and it becomes
        /// Transition with -1 when progress was reset or when a path transition lands on the active
        /// SCG item.
        /// </summary>
        private MapSelectionPopupResult _predefinedResult;
        /// <summary>
        /// When true, DoClosePopup jumps the map straight to its default state instead of waiting
        /// for the hide animation. Path transitions set it, and BuildStaticMapState clears it again
        /// when the reached item is the first SCG item.
        /// </summary>
        private bool _isForcedClose;
        /// <summary>
        /// Base unit for every table amount: each start, extra and total value is this bet
        /// multiplied by a multiplier or a level.
        /// </summary>
        private double _averageBet;
        /// <summary>
        /// Prize data paired with _activeScgItem; its Multiplier gives the fixed start part of the
        /// counted-up totals.
        /// </summary>
        private PrizeData _activeScgData;
        /// <summary>
        /// Non-null while an arrow-triggered scroll is in progress, so further arrow clicks are
        /// ignored until ScrollFinished fires.
        /// </summary>
        private CancellationTokenSource _scrollByButtonToken;
        /// <summary>
        /// Scene nodes assigned in InitializeComponents. Each name is the node id with a leading
        /// underscore, and nested nodes are prefixed with their parent's name.
        /// </summary>
        public ControlNode _map;
        public ContainerNode _bg_slider_0;
        public ContainerNode _bg_slider_1;
        public ContainerNode _bg_slider_2;
        public ContainerNode _item_slider;
        public ContainerNode _frame;
        public BitmapTextNode _txt_averageBet;
        public ContainerNode _slider_holder;
        public ContainerNode _indent_holder_0;
        public RenderTargetNode _rt_items;
        public RenderTargetNode _rt_items_tables;
        public ControlNode _info_holder;
        /// <summary>
        /// Animated moose nodes living inside background layer 2, so they scroll one to one with
        /// the item row.
        /// </summary>
        public ControlNode _moose_2;
        public ControlNode _moose_1;
        public ControlNode _moose;
        public ControlNode _moose_3;
        /// <summary>
        /// Hero node inside the item row. BuildStaticMapState moves it to the current item's x
        /// position, and transitions play its move events.
        /// </summary>
        public ControlNode _hero;
        /// <summary>
        /// The item fields are declared in a non-numeric order in places, but each one is bound by
        /// its own id, so the order has no effect.
        /// </summary>
        public ControlNode _item1;
        public ControlNode _item2;
        public ControlNode _item3;
        public ControlNode _item5;
        public ControlNode _item4;
        public ControlNode _item6;
        public ControlNode _item7;
        public ControlNode _item8;
        public ControlNode _item10;
        public ControlNode _item9;
        public ControlNode _item11;
        public ControlNode _item12;
        public ControlNode _item13;
        public ControlNode _item14;
        public ControlNode _item15;
        public ControlNode _item16;
        public ControlNode _item17;
        public ControlNode _item18;
        public ControlNode _item19;
        public ControlNode _item20;
        public ControlNode _item21;
        public ControlNode _item23;
        public ControlNode _item22;
        public ControlNode _item24;
        public ControlNode _item25;
        public ControlNode _item26;
        public ControlNode _item27;
        public ControlNode _item28;
        public ControlNode _item29;
        public ControlNode _item30;
        public ControlNode _item31;
        public ControlNode _item32;
        public ControlNode _item33;
        public ControlNode _item34;
        public ControlNode _item35;
        public ControlNode _item36;
        public ControlNode _item37;
        public ControlNode _item38;
        public ControlNode _item39;
        public ControlNode _item41;
        public ControlNode _item40;
        public ControlNode _item42;
        public ControlNode _item43;
        public ControlNode _item44;
        public ControlNode _item45;
        public ControlNode _item46;
        public ControlNode _item47;
        public ControlNode _item48;
        public ControlNode _item49;
        public ControlNode _item50;
        public ControlNode _item51;
        public ControlNode _item52;
        public ControlNode _item54;
        public ControlNode _item53;
        public ControlNode _item55;
        public ControlNode _item56;
        public ControlNode _item57;
        public ControlNode _item58;
        public ControlNode _item59;
        public ControlNode _item60;
        public ControlNode _item61;
        public ControlNode _item62;
        public ControlNode _item63;
        public ControlNode _item64;
        public ControlNode _item65;
        public ControlNode _item66;
        public ControlNode _item67;
        public ControlNode _item68;
        public ControlNode _item69;
        public ControlNode _item70;
        public ControlNode _item71;
        public ControlNode _item72;
        public ControlNode _item73;
        public ControlNode _item74;
        public ControlNode _item75;
        public ControlNode _item76;
        public ControlNode _item77;
        public ControlNode _item78;
        public ControlNode _item79;
        public ControlNode _item80;
        public ControlNode _item81;
        public ControlNode _item82;
        public ControlNode _item83;
        public ControlNode _item85;
        public ControlNode _item84;
        public ControlNode _item86;
        public ControlNode _item87;
        public ControlNode _item88;
        public ControlNode _item89;
        public ControlNode _item90;
        public ControlNode _item91;
        public ControlNode _item92;
        public ControlNode _item93;
        public ControlNode _item94;
        public ControlNode _item95;
        public ControlNode _item96;
        public ControlNode _item97;
        public ControlNode _item98;
        public ControlNode _item99;
        public ControlNode _item100;
        /// <summary>
        /// Starting node. Besides its helpers, only a transition to index 1 uses it, posting "anim"
        /// to it.
        /// </summary>
        public ControlNode _item0;
        /// <summary>
        /// Controls under the frame: info opens the rules, the back button closes the popup, and
        /// the arrows scroll the row by half a viewport.
        /// </summary>
        public ButtonNode _btn_info;
        public ButtonNode _btn_backToGame;
        public ButtonNode _left_arrow;
        public ButtonNode _right_arrow;
        /// <summary>
        /// Render target children; only the Rt_ helper methods below touch them.
        /// </summary>
        public ControlNode _rt_crystals;
        public ControlNode _rt_tables;
        /// <summary>
        /// Rig containers of the four moose nodes, resolved level by level in InitializeComponents.
        /// </summary>
        public ContainerNode _moose_2root;
        public ContainerNode _moose_1root;
        public ContainerNode _mooseroot;
        public ContainerNode _moose_3root;
        public TexturedSkinnerNode _moose_2moose;
        public TexturedSkinnerNode _moose_1moose;
        public TexturedSkinnerNode _moosemoose;
        public TexturedSkinnerNode _moose_3moose;
        /// <summary>
        /// Table texts of particular items. The layout code in this class reaches the same texts
        /// through BfSearch on each item node rather than through these fields.
        /// </summary>
        public BitmapTextNode _item4txt_table_total;
        public BitmapTextNode _item9txt_table_total;
        public BitmapTextNode _item12txt_table_total;
        public BitmapTextNode _item18txt_table_total;
        public BitmapTextNode _item22txt_table_total;
        public BitmapTextNode _item25txt_table_total;
        public BitmapTextNode _item31txt_table_total;
        public BitmapTextNode _item35txt_table_total;
        public BitmapTextNode _item40txt_table_total;
        public BitmapTextNode _item44txt_table_total;
        public BitmapTextNode _item48txt_table_total;
        public BitmapTextNode _item53txt_table_total;
        public BitmapTextNode _item56txt_table_total;
        public BitmapTextNode _item62txt_table_total;
        public BitmapTextNode _item66txt_table_total;
        public BitmapTextNode _item69txt_table_total;
        public BitmapTextNode _item75txt_table_total;
        public BitmapTextNode _item79txt_table_total;
        public BitmapTextNode _item84txt_table_total;
        public BitmapTextNode _item88txt_table_total;
        public BitmapTextNode _item92txt_table_total;
        public BitmapTextNode _item100txt_table_total;
        public BitmapTextNode _item4txt_table_extra;
        public BitmapTextNode _item9txt_table_extra;
        public BitmapTextNode _item12txt_table_extra;
        public BitmapTextNode _item18txt_table_extra;
        public BitmapTextNode _item22txt_table_extra;
        public BitmapTextNode _item25txt_table_extra;
        public BitmapTextNode _item31txt_table_extra;
        public BitmapTextNode _item35txt_table_extra;
        public BitmapTextNode _item40txt_table_extra;
        public BitmapTextNode _item44txt_table_extra;
        public BitmapTextNode _item48txt_table_extra;
        public BitmapTextNode _item53txt_table_extra;
        public BitmapTextNode _item56txt_table_extra;
        public BitmapTextNode _item62txt_table_extra;
        public BitmapTextNode _item66txt_table_extra;
        public BitmapTextNode _item69txt_table_extra;
        public BitmapTextNode _item75txt_table_extra;
        public BitmapTextNode _item79txt_table_extra;
        public BitmapTextNode _item84txt_table_extra;
        public BitmapTextNode _item88txt_table_extra;
        public BitmapTextNode _item92txt_table_extra;
        public BitmapTextNode _item100txt_table_extra;
        public BitmapTextNode _item4txt_table_start;
        public BitmapTextNode _item9txt_table_start;
        public BitmapTextNode _item12txt_table_start;
        public BitmapTextNode _item18txt_table_start;
        public BitmapTextNode _item22txt_table_start;
        public BitmapTextNode _item25txt_table_start;
        public BitmapTextNode _item31txt_table_start;
        public BitmapTextNode _item35txt_table_start;
        public BitmapTextNode _item40txt_table_start;
        public BitmapTextNode _item44txt_table_start;
        public BitmapTextNode _item48txt_table_start;
        public BitmapTextNode _item53txt_table_start;
        public BitmapTextNode _item56txt_table_start;
        public BitmapTextNode _item62txt_table_start;
        public BitmapTextNode _item66txt_table_start;
        public BitmapTextNode _item69txt_table_start;
        public BitmapTextNode _item75txt_table_start;
        public BitmapTextNode _item79txt_table_start;
        public BitmapTextNode _item84txt_table_start;
        public BitmapTextNode _item88txt_table_start;
        public BitmapTextNode _item92txt_table_start;
        public BitmapTextNode _item100txt_table_start;
        /// <summary>
        /// Deeper moose rig bones; each level is looked up inside the one above it, so the lookups
        /// have to run from the top down.
        /// </summary>
        public ContainerNode _moose_2rootmoose;
        public ContainerNode _moose_1rootmoose;
        public ContainerNode _mooserootmoose;
        public ContainerNode _moose_3rootmoose;
        public ContainerNode _moose_2rootbone;
        public ContainerNode _moose_1rootbone;
        public ContainerNode _mooserootbone;
        public ContainerNode _moose_3rootbone;
        public ContainerNode _moose_2rootmoosemoose3;
        public ContainerNode _moose_1rootmoosemoose3;
        public ContainerNode _mooserootmoosemoose3;
        public ContainerNode _moose_3rootmoosemoose3;
        public ContainerNode _moose_2rootmoosemoose10;
        public ContainerNode _moose_1rootmoosemoose10;
        public ContainerNode _mooserootmoosemoose10;
        public ContainerNode _moose_3rootmoosemoose10;
        public ContainerNode _moose_2rootmoosemoose12;
        public ContainerNode _moose_1rootmoosemoose12;
        public ContainerNode _mooserootmoosemoose12;
        public ContainerNode _moose_3rootmoosemoose12;
        public ContainerNode _moose_2rootbonebone2;
        public ContainerNode _moose_1rootbonebone2;
        public ContainerNode _mooserootbonebone2;
        public ContainerNode _moose_3rootbonebone2;
        public ContainerNode _moose_2rootmoosemoose3moose4;
        public ContainerNode _moose_1rootmoosemoose3moose4;
        public ContainerNode _mooserootmoosemoose3moose4;
        public ContainerNode _moose_3rootmoosemoose3moose4;
        public ContainerNode _moose_2rootmoosemoose3moose8;
        public ContainerNode _moose_1rootmoosemoose3moose8;
        public ContainerNode _mooserootmoosemoose3moose8;
        public ContainerNode _moose_3rootmoosemoose3moose8;
        public ContainerNode _moose_2rootmoosemoose3moose2;
        public ContainerNode _moose_1rootmoosemoose3moose2;
        public ContainerNode _mooserootmoosemoose3moose2;
        public ContainerNode _moose_3rootmoosemoose3moose2;
        public ContainerNode _moose_2rootmoosemoose10moose11;
        public ContainerNode _moose_1rootmoosemoose10moose11;
        public ContainerNode _mooserootmoosemoose10moose11;
        public ContainerNode _moose_3rootmoosemoose10moose11;
        public ContainerNode _moose_2rootmoosemoose12moose13;
        public ContainerNode _moose_1rootmoosemoose12moose13;
        public ContainerNode _mooserootmoosemoose12moose13;
        public ContainerNode _moose_3rootmoosemoose12moose13;
        public ContainerNode _moose_2rootmoosemoose3moose4moose5;
        public ContainerNode _moose_1rootmoosemoose3moose4moose5;
        public ContainerNode _mooserootmoosemoose3moose4moose5;
        public ContainerNode _moose_3rootmoosemoose3moose4moose5;
        public ContainerNode _moose_2rootmoosemoose3moose8moose9;
        public ContainerNode _moose_1rootmoosemoose3moose8moose9;
        public ContainerNode _mooserootmoosemoose3moose8moose9;
        public ContainerNode _moose_3rootmoosemoose3moose8moose9;
        public ContainerNode _moose_2rootmoosemoose3moose4moose5moose6;
        public ContainerNode _moose_1rootmoosemoose3moose4moose5moose6;
        public ContainerNode _mooserootmoosemoose3moose4moose5moose6;
        public ContainerNode _moose_3rootmoosemoose3moose4moose5moose6;
        public ContainerNode _moose_2rootmoosemoose3moose4moose5moose7;
        public ContainerNode _moose_1rootmoosemoose3moose4moose5moose7;
        public ContainerNode _mooserootmoosemoose3moose4moose5moose7;
        public ContainerNode _moose_3rootmoosemoose3moose4moose5moose7;
        public ContainerNode _moose_2rootmoosemoose3moose4moose5moose6moose14;
        public ContainerNode _moose_1rootmoosemoose3moose4moose5moose6moose14;
        public ContainerNode _mooserootmoosemoose3moose4moose5moose6moose14;
        public ContainerNode _moose_3rootmoosemoose3moose4moose5moose6moose14;
        public ContainerNode _moose_2rootmoosemoose3moose4moose5moose6moose16;
        public ContainerNode _moose_1rootmoosemoose3moose4moose5moose6moose16;
        public ContainerNode _mooserootmoosemoose3moose4moose5moose6moose16;
        public ContainerNode _moose_3rootmoosemoose3moose4moose5moose6moose16;
        public ContainerNode _moose_2rootmoosemoose3moose4moose5moose6moose14moose15;
        public ContainerNode _moose_1rootmoosemoose3moose4moose5moose6moose14moose15;
        public ContainerNode _mooserootmoosemoose3moose4moose5moose6moose14moose15;
        public ContainerNode _moose_3rootmoosemoose3moose4moose5moose6moose14moose15;
        public ContainerNode _moose_2rootmoosemoose3moose4moose5moose6moose16moose17;
        public ContainerNode _moose_1rootmoosemoose3moose4moose5moose6moose16moose17;
        public ContainerNode _mooserootmoosemoose3moose4moose5moose6moose16moose17;
        public ContainerNode _moose_3rootmoosemoose3moose4moose5moose6moose16moose17;

        /// <summary>
        /// The base constructor receives the scene node and content manager; the remaining setup
        /// here depends on scene fields already being bound.
        /// </summary>
        public GrizzlyKingMapSelectionPopup(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager, Game game, IEventBusService eventBusService) : base(node, contentManager)
        {
            _game = game;
            _eventBusService = eventBusService;

            // Short range format presets for all amounts shown on the map.
            _rangeFormat = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);
            // Reads _item_slider, so that field must already be assigned when this runs; the
            // collected children are copied into an array once and never refreshed.
            _mapItems = _item_slider.GetAllChildByPattern<ControlNode>("item{0}", 0).ToArray();

            // Back button clicks go through the same close path as the hardware back key, so the
            // stored result and the close animation are handled the same way.
            _btn_backToGame.Clicked += DoClosePopup;
            // Shows the base class rules view inside info_holder.
            _btn_info.Clicked += () => ShowRules(_info_holder);

            // Default model until WithData replaces it.
            _mapModel = MapModel.Empty;
        }

        /// <summary>
        /// Each show runs the base logic first, then starts the map flow and wires the arrows.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            // The returned task is not awaited: the flow runs synchronously up to its first await,
            // then continues after OnShow has returned.
            BuildProgressMapFlow();
            // The left arrow calls ScrollToRight, which passes a positive half viewport width;
            // ScrollTo subtracts it from the offset, so the row moves back toward its start, and
            // the right arrow does the reverse.
            _left_arrow.Clicked += ScrollToRight;
            _right_arrow.Clicked += ScrollToLeft;
        }

        /// <summary>
        /// Stores the model and the average bet and returns this instance for chaining. It must run
        /// before OnShow, or the flow works with MapModel.Empty and a zero bet, which FormatBalance
        /// renders as "-".
        /// </summary>
        public override MapSelectionPopupBase WithData(MapModel model, ChipsDtoModel chipsModel)
        {
            _mapModel = model;
            _averageBet = chipsModel.AverageBet;
            return this;
        }

        /// <summary>
        /// Returns a new empty dictionary on every call; this popup supplies no keyed button
        /// entries to the base class.
        /// </summary>
        protected override Dictionary<int, KeyValuePair<ButtonNode, string>[]> BuildSelectableItems()
        {
            return new Dictionary<int, KeyValuePair<ButtonNode, string>[]>();
        }

        /// <summary>
        /// Close sequence: either jump the map to "default" at once, or await its "hide" animation,
        /// and only then report _predefinedResult to the base class.
        /// </summary>
        protected async void DoClosePopup()
        {
            // Forced close skips the hide animation after path transitions; a SCG count-up or a
            // static view waits for it instead.
            if (_isForcedClose)
            {
                _map.PostStateMachineEvent("default");
            }
            else
            {
                await _map.PostStateMachineEventAsync("hide");
            }
            OnClosePopup(_predefinedResult);
        }

        /// <summary>
        /// The back key acts only while the back button is visible. Transitions and the reset case
        /// hide that button, so the key is also ignored until the timed close.
        /// </summary>
        protected override void OnBackButton()
        {
            if (_btn_backToGame.Visible)
            {
                DoClosePopup();
            }
        }

        /// <summary>
        /// Main flow. It resets the result, reads the levels from the model, builds the scroll
        /// areas, then either shows a static map (closing on its own if progress was reset) or
        /// hands off to one transition.
        /// </summary>
        private async Task BuildProgressMapFlow()
        {
            _predefinedResult = new MapSelectionPopupResult(MapSelectionType.None, -1);
            // The REPEAT_WIN level from the cached DTO is passed on as the previous SCG level for
            // count-ups. With no cached DTO it is 0, so a count-up starts from zero and the extra
            // text starts as "-". First throws if the list holds no REPEAT_WIN item.
            var crystalSetLevel = _mapModel.CachedDto != null ? _mapModel.CachedDto.items.First(i => i.type == "REPEAT_WIN").level : 0;
            // Current hero position on the path and current SCG level; like the line above, each
            // First call throws when no item of that type exists.
            var pathItemsPosition = _mapModel.All.First(i => i.type == "PATH").level;
            var repeatedWinPosition = _mapModel.All.First(i => i.type == "REPEAT_WIN").level;
            var withDecreasedItems = _mapModel.WithDecreasedLevel;
            var withIncreasedItems = _mapModel.WithIncreasedLevel;

            // A decrease counts only when the first decreased entry is a PATH item; any other
            // decrease on its own leads to the static view.
            var isLevelDecreased = withDecreasedItems.Length > 0 && withDecreasedItems.First().type == "PATH";
            var isLevelIncreased = withIncreasedItems.Length > 0;

            // Must run before BuildStaticMapState, which reads the scroll areas and background
            // arrays created here. It runs again on every show.
            InitScrollAreas();
            _txt_averageBet.TextLineRenderer.Text = FormatBalance(_averageBet);
            // No level change: lay out the map at its current position, centre the current item,
            // and ask whether progress was reset.
            if (isLevelIncreased == false && isLevelDecreased == false)
            {
                // The cached level goes in as prevScgPosition, but the static mode ignores it
                // because both transition flags are false.
                BuildStaticMapState(pathItemsPosition, repeatedWinPosition, crystalSetLevel);
                CorrectScenePosition(pathItemsPosition);
                // Any failure or incomplete request counts as not reset.
                var isProgressReseted = await IsProgressReseted();
                if (isProgressReseted)
                {
                    // After a reset the back button is hidden, the result becomes Transition, and
                    // the map closes by itself 3.5 seconds after showing.
                    SetTransitionButtonStates();
                    _predefinedResult = new MapSelectionPopupResult(MapSelectionType.Transition, -1);

                    Map_Show();
                    await DelayClosePopup();
                    return;
                }

                // Plain static view: the popup stays open until the user closes it, with the None
                // result.
                Map_Show();
                return;
            }

            // An increase wins over a decrease. Its first item's type picks the branch: "PATH"
            // animates the hero, and any other type counts up the SCG table. A PATH decrease also
            // uses the path branch, targeting the last item.
            var transitionName = isLevelIncreased ? withIncreasedItems.First().type : "PATH";
            // Example: with 101 entries, a decrease gives index 100, and the regular transition
            // then puts the hero at 99 and animates it onto 100.
            var itemPositionIndex = isLevelIncreased ? pathItemsPosition : _mapItems.Length - 1;
            BuildTransitionMapState(transitionName, itemPositionIndex, repeatedWinPosition, crystalSetLevel);
        }

        /// <summary>
        /// Lays out the whole row. Items up to the hero's position are dimmed, each SCG item ahead
        /// gets its table texts, and the hero, scroll and visibility state are set. The two flags
        /// choose between the static, SCG transition and regular transition starting states.
        /// </summary>
        private void BuildStaticMapState(int itemPosition, int scgPosition, int prevScgPosition, bool isScgTransition = false, bool isRegularTransition = false)
        {
            // For a regular transition the hero starts one item short of the target, so the
            // animation can move it onto itemPosition.
            var curItemPosition = isRegularTransition ? itemPosition - 1 : itemPosition;
            // For a SCG transition the active table first shows the previous level, and the
            // count-up then raises it to scgPosition.
            var scgInitActivePosition = isScgTransition ? prevScgPosition : scgPosition;

            // The hero goes back to idle; it switches to default only when it stands on a SCG item
            // in the static view.
            Hero_Idle();
            // Cleared so the first SCG item found past the hero becomes the active one on this
            // build.
            _activeScgItem = null;
            // Starts at 1, so item0 is neither dimmed nor given a table here.
            for (var i = 1; i < _mapItems.Length; i++)
            {
                // Passed items, including the one under the hero, are dimmed and never receive
                // table text.
                if (i <= curItemPosition)
                {
                    _mapItems[i].PostStateMachineEvent("dim");
                    // Static view only: when the hero already stands on a SCG item, the hero plays
                    // its default state instead of idle.
                    if (i == itemPosition && isRegularTransition == false
                        && isScgTransition == false && GrizzlyKingMapConstants.MapSuperCoinGrabPrizeIndex.ContainsKey(i))
                    {
                        Hero_Default();
                    }
                    continue;
                }
                // Items ahead that are not SCG keys keep whatever state they already had.
                if (GrizzlyKingMapConstants.MapSuperCoinGrabPrizeIndex.ContainsKey(i) == false)
                    continue;

                var item = _mapItems[i];
                // The item index maps to a prize index, which selects the PrizeData whose
                // multiplier sets the table start value.
                var data = GrizzlyKingMapConstants.PrizeData[GrizzlyKingMapConstants.MapSuperCoinGrabPrizeIndex[i]];
                // Only the nearest SCG item ahead of the hero is active and shows a level; every
                // later SCG item shows level 0.
                if (_activeScgItem == null)
                {
                    _activeScgItem = item;
                    _activeScgData = data;
                    // A path transition that lands on the active SCG item shows the previous
                    // level, makes the result Transition and switches off the forced close, so the
                    // map waits for its hide animation. Example: target 5 with 5 a key gives cur
                    // 4, so at i = 5 this branch runs.
                    if (isRegularTransition == true && i == itemPosition)
                    {
                        SetScgItemState(item, data, prevScgPosition);
                        _predefinedResult = new MapSelectionPopupResult(MapSelectionType.Transition, -1);
                        _isForcedClose = false;
                    }
                    else
                    {
                        SetScgItemState(item, data, scgInitActivePosition);
                    }
                }
                else
                {
                    // Level 0 makes the extra amount 0, which FormatBalance shows as "-", and the
                    // total equals the start amount.
                    SetScgItemState(item, data, 0);
                }
            }

            // At position 0 the hero keeps its scene position, since item0 is not part of the
            // layout loop.
            if (curItemPosition > 0)
            {
                _hero.TransformModel.PositionX = _mapItems[curItemPosition].TransformModel.PositionX;
            }

            // Culls the nodes for the current offsets right away, because the Scroll handlers only
            // run when the areas actually scroll.
            SetItemsVisibility(_mainScrollArea.ContentOffset);
            SetBgVisibility(_bgScrollArea0.ContentOffset, _bgItems0, GrizzlyKingMapConstants.Bg0VisibilityBuffer);
            SetBgVisibility(_bgScrollArea1.ContentOffset, _bgItems1, GrizzlyKingMapConstants.Bg1VisibilityBuffer);
            SetBgVisibility(_bgScrollArea2.ContentOffset, _bgItems2, GrizzlyKingMapConstants.Bg2VisibilityBuffer);
        }

        /// <summary>
        /// Asks through the event bus whether progress was reset and returns the reported status.
        /// It returns false when the request throws (the failure is logged) or is not completed
        /// after the await.
        /// </summary>
        private async Task<bool> IsProgressReseted()
        {
            try
            {
                var chipsProgressStatusRequest = _eventBusService.PublishRequest<ProgressStatusDto>("BRITEVEX.ChipsProgressBar", "CheckResetedProgress", new ResetedProgressDto());
                var progressStatus = await chipsProgressStatusRequest.Task;
                if (chipsProgressStatusRequest.IsCompleted)
                {
                    return progressStatus.ProgressStatus;
                }
            }
            catch (Exception)
            {
                Log.Error("Can not get progress status");
            }
            return false;
        }

        /// <summary>
        /// Fills the three table texts of one SCG item. Example: bet 2000, multiplier 5 and level 3
        /// give start 10000, extra 6000 and total 16000, each shown through FormatBalance.
        /// </summary>
        private void SetScgItemState(ControlNode scgItem, PrizeData scgData, int scgLevel)
        {
            // Found by name beneath the item node, so every SCG item must contain these three text
            // nodes.
            var item4txt = scgItem.BfSearch<BitmapTextNode>("txt_table_start");
            var item5txt = scgItem.BfSearch<BitmapTextNode>("txt_table_extra");
            var item6txt = scgItem.BfSearch<BitmapTextNode>("txt_table_total");
            var scgBalance = _averageBet * scgData.Multiplier;
            var scgCoinCount = _averageBet * scgLevel;
            var scgItemTotalBalance = scgBalance + scgCoinCount;
            item4txt.ChangeText(FormatBalance(scgBalance));
            item5txt.ChangeText(FormatBalance(scgCoinCount));
            item6txt.ChangeText(FormatBalance(scgItemTotalBalance));
        }


        /// <summary>
        /// Runs one transition and then the timed close. The back button is hidden and the item row
        /// stops taking touch, so the user cannot interfere until the popup closes.
        /// </summary>
        private async void BuildTransitionMapState(string itemsType, int itemPositionIndex, int scgPositionIndex, int prevScgPositionIndex)
        {
            SetTransitionButtonStates();
            // An empty touchable rectangle stops dragging of the main area; the code can still
            // scroll it.
            _mainScrollArea.TouchableArea = Rectangle.Empty;
            if (itemsType == "PATH")
            {
                // Path transition: set the forced close and the Transition result before the
                // layout, which may clear the forced close again when the target is the active SCG
                // item.
                _isForcedClose = true;
                _predefinedResult = new MapSelectionPopupResult(MapSelectionType.Transition, -1);
                // Builds the regular transition state, with the hero one item short of
                // itemPositionIndex.
                BuildStaticMapState(itemPositionIndex, scgPositionIndex, prevScgPositionIndex, false, true);
                CorrectScenePosition(itemPositionIndex);
                await BuildTransitionAnimation(itemPositionIndex);
            }
            else
            {
                // SCG transition: the hero stays at the current path position and the active table
                // starts at the previous level for the count-up.
                BuildStaticMapState(itemPositionIndex, scgPositionIndex, prevScgPositionIndex, true);
                CorrectScenePosition(itemPositionIndex);
                await BuildScgInfoTransition(scgPositionIndex, prevScgPositionIndex);
            }

            // Both branches finish with the 3.5 second wait and the close.
            await DelayClosePopup();
        }

        /// <summary>
        /// Waits 3500 ms on this node's frame pulse, then starts the close sequence without
        /// awaiting it.
        /// </summary>
        private async Task DelayClosePopup()
        {
            await GameTimer.Wait(3500, this.GetFramePulse());
            DoClosePopup();
        }

        /// <summary>
        /// Shows the map, then plays the hero move and the target item's "win". Index 1 also
        /// animates item0, a SCG target uses "move_table" with a 1000 ms lead, and every other case
        /// uses "move_crystal" with 500 ms.
        /// </summary>
        private async Task BuildTransitionAnimation(int itemPositionIndex)
        {
            var activeItem = _mapItems[itemPositionIndex];

            // Awaited, so the hero only moves once the map's show state has completed.
            await _map.PostStateMachineEventAsync("show");

            if (itemPositionIndex == 1)
            {
                _item0.PostStateMachineEvent("anim");
                await BuildItemSelectorAnimation("move_crystal", 500, activeItem);
                return;
            }

            // Landing on a SCG item uses the table move and the longer lead before "win".
            if (GrizzlyKingMapConstants.MapSuperCoinGrabPrizeIndex.ContainsKey(itemPositionIndex))
            {
                await BuildItemSelectorAnimation("move_table", 1000, activeItem);
                return;
            }

            if (GrizzlyKingMapConstants.MapSuperCoinGrabPrizeIndex.ContainsKey(itemPositionIndex - 1))
            {
                await BuildItemSelectorAnimation("move_crystal", 500, activeItem);
                return;
            }

            await BuildItemSelectorAnimation("move_crystal", 500, activeItem);
        }

        /// <summary>
        /// Scrolls the active SCG item into place, then counts its extra and total texts up from
        /// the previous level to the new one. Example: bet 1000, multiplier 10 and levels 2 to 3
        /// take extra from 2000 to 3000 and total from 12000 to 13000. Needs _activeScgItem and
        /// _activeScgData set by the preceding layout.
        /// </summary>
        private async Task BuildScgInfoTransition(int scgLevel, int prevScgLevel)
        {
            await _map.PostStateMachineEventAsync("show");
            // Target offset from the viewport's left edge: half the holder width minus the indent.
            // Example: width 1200 and indent 100 give 500, so an item at x 3000 scrolls to offset
            // 2500.
            var scrollPosition = _slider_holder.BoundingRect.Width / 2 - _indent_holder_0.BoundingRect.Width;
            _mainScrollArea.ScrollTo(new Vector2D(_activeScgItem.TransformModel.PositionX - scrollPosition, 0));
            // Waits for the main area's scroll-to animation to finish before any text starts
            // counting.
            await TaskUtils.FromEvent(s => _mainScrollArea.ScrollToBehaviour.ScrollFinished += s, s => _mainScrollArea.ScrollToBehaviour.ScrollFinished -= s);

            var infoTable = _activeScgItem.BfSearch<BitmapTextNode>("txt_table_extra");
            var totalTable = _activeScgItem.BfSearch<BitmapTextNode>("txt_table_total");
            var scgBalance = _averageBet * _activeScgData.Multiplier;
            var scgPrevCoinCount = _averageBet * prevScgLevel;
            var scgPrevTotalBalance = scgBalance + scgPrevCoinCount;
            var scgCoinCount = _averageBet * scgLevel;
            var scgItemTotalBalance = scgBalance + scgCoinCount;
            // Both count-ups run at the same time with the same time value; the delay below keeps
            // the method running for 3500 ms while they play.
            IncrementAnimation(infoTable, scgPrevCoinCount, scgCoinCount, 3500f);
            IncrementAnimation(totalTable, scgPrevTotalBalance, scgItemTotalBalance, 3500f);
            await Task.Delay(TimeSpan.FromMilliseconds(3500));
        }

        /// <summary>
        /// Moves the offset down by half the viewport width, toward the start of the row.
        /// </summary>
        private void ScrollToRight()
        {
            ScrollTo(_slider_holder.BoundingRect.Width / 2);
        }

        /// <summary>
        /// Moves the offset up by half the viewport width, toward the end of the row.
        /// </summary>
        private void ScrollToLeft()
        {
            ScrollTo(-_slider_holder.BoundingRect.Width / 2);
        }

        /// <summary>
        /// Animated scroll by a signed amount, clamped to the scrollable range, with only one such
        /// scroll at a time. Example: viewport 1200, content 6000, offset 400 and a step of 600
        /// give -200, clamped to 0; a step of -600 gives 1000.
        /// </summary>
        private async Task ScrollTo(int position)
        {
            // A scroll already in progress makes further clicks return at once, without queuing.
            if (_scrollByButtonToken != null)
                return;
            _scrollByButtonToken = new CancellationTokenSource();
            var nextPosition = _mainScrollArea.ContentOffset.X - position;

            const int min = 0;
            // Largest offset that still fills the viewport. The max check runs last, so it wins
            // when content is narrower than the viewport and max is negative.
            var max = _mainScrollArea.ContentSize.Width - _mainScrollArea.BoundingRect.Width;
            if (nextPosition < min)
                nextPosition = min;
            if (nextPosition > max)
                nextPosition = max;

            _mainScrollArea.ScrollTo(new Vector2D(nextPosition, 0));
            // Waits for ScrollFinished, passing the token; the busy flag is cleared only when this
            // wait completes.
            await TaskUtils.FromEvent(s => _mainScrollArea.ScrollToBehaviour.ScrollFinished += s,
                                      s => _mainScrollArea.ScrollToBehaviour.ScrollFinished -= s,
                                      _scrollByButtonToken.Token);

            _scrollByButtonToken = null;
        }

        /// <summary>
        /// Wraps each slider in a scroll area, stores the background children and hooks the main
        /// area's Scroll event. That event culls items, moves layer 2 one to one and moves layers 0
        /// and 1 at reduced speed. Each background area then culls its own children when it
        /// scrolls.
        /// </summary>
        private void InitScrollAreas()
        {
            _bgScrollArea0 = SetScrollArea(_bg_slider_0);
            _bgScrollArea1 = SetScrollArea(_bg_slider_1);
            _bgScrollArea2 = SetScrollArea(_bg_slider_2);
            // Only the item slider is the control area, with the holder's bounds, touch input and
            // a 1.7 second scroll animation; the background areas have empty bounds and zero
            // duration, so their ScrollTo jumps at once.
            _mainScrollArea = SetScrollArea(_item_slider, true);

            _bgItems0 = _bg_slider_0.Children.ToArray();
            _bgItems1 = _bg_slider_1.Children.ToArray();
            _bgItems2 = _bg_slider_2.Children.ToArray();
            // Scale = main content width / (layer width - holder width). Example: main 10000,
            // layer 4200 and holder 1200 give 3.33, so a main offset of 3000 puts the layer at 900
            // and it reaches its end together with the main area.
            var scrollScale0 = CalculateScrollScale(_mainScrollArea, _bgScrollArea0);
            var scrollScale1 = CalculateScrollScale(_mainScrollArea, _bgScrollArea1);

            // Handlers run in the order they are added, and items are culled before the layers
            // move.
            _mainScrollArea.Scroll += SetItemsVisibility;
            _mainScrollArea.Scroll += position => OnScrollLayerRegular(position, _bgScrollArea2);
            _mainScrollArea.Scroll += position => OnScrollLayerSlowUp(position, _bgScrollArea1, scrollScale1);
            _mainScrollArea.Scroll += position => OnScrollLayerSlowUp(position, _bgScrollArea0, scrollScale0);

            // Each layer culls against its own offset, so the buffer is applied in that layer's
            // coordinates.
            _bgScrollArea0.Scroll += position => SetBgVisibility(position, _bgItems0, GrizzlyKingMapConstants.Bg0VisibilityBuffer);
            _bgScrollArea1.Scroll += position => SetBgVisibility(position, _bgItems1, GrizzlyKingMapConstants.Bg1VisibilityBuffer);
            _bgScrollArea2.Scroll += position => SetBgVisibility(position, _bgItems2, GrizzlyKingMapConstants.Bg2VisibilityBuffer);
        }

        /// <summary>
        /// Shows only the items whose x lies in a window around the viewport. The buffer Key widens
        /// the window to the left and the buffer Value narrows it on the right, and SCG items use
        /// their own buffer pair.
        /// </summary>
        private void SetItemsVisibility(Vector2D position)
        {
            for (var i = 0; i < _mapItems.Length; i++)
            {
                var mapItemBuffer = GrizzlyKingMapConstants.MapSuperCoinGrabPrizeIndex.ContainsKey(i)
                    ? GrizzlyKingMapConstants.SuperCoinGrabItemVisibilityBuffer
                    : GrizzlyKingMapConstants.ItemVisibilityBuffer;
                var mapItem = _mapItems[i];
                // Example: offset 2000, holder 1200 and buffer (300, 100) keep items with x from
                // 1700 to 3100 visible.
                mapItem.Visible = mapItem.TransformModel.PositionX >= position.X - mapItemBuffer.Key &&
                                  mapItem.TransformModel.PositionX <= position.X + _slider_holder.BoundingRect.Width - mapItemBuffer.Value;
            }
        }

        /// <summary>
        /// Same window rule as SetItemsVisibility, applied to every stored child of one background
        /// layer with that layer's buffer.
        /// </summary>
        private void SetBgVisibility(Vector2D position, AbstractNode[] items, KeyValuePair<int, int> visibilityBuffer)
        {
            foreach (var item in items)
            {
                item.Visible = item.TransformModel.PositionX >= position.X - visibilityBuffer.Key &&
                               item.TransformModel.PositionX <= position.X + _slider_holder.BoundingRect.Width - visibilityBuffer.Value;
            }
        }

        /// <summary>
        /// Divides the main offset by the layer's scale, so a scale above 1 moves the layer more
        /// slowly; zero duration makes the move immediate.
        /// </summary>
        private void OnScrollLayerSlowUp(Vector2D position, ScrollAreaNode scrollArea, float scrollScale)
        {
            scrollArea.ScrollTo(new Vector2D(position.X / scrollScale, 0));
        }

        /// <summary>
        /// Copies the main offset directly, with no scroll animation, keeping layer 2 and its moose
        /// locked to the item row.
        /// </summary>
        private void OnScrollLayerRegular(Vector2D position, ScrollAreaNode scrollArea)
        {
            scrollArea.ContentOffset = new Vector2D(position.X, 0);
        }

        /// <summary>
        /// Reparents a content node into a new horizontal scroll area, sized to the content's
        /// width, with zero-resistance bounce scrolling. Control areas take the holder's rectangle,
        /// and all others get an empty one.
        /// </summary>
        private ScrollAreaNode SetScrollArea(AbstractNode content, bool isControlArea = false)
        {
            var scrollArea = new ScrollAreaNode(Game, Size.Empty, 0)
            {
                ContentSize = new Monosyne.Size(content.BoundingRect.Width, 0),
                ScrollBehaviour =
                    new BounceableScrollBehavior(FramePulse)
                    { Resistance = 0 },
                BoundingRect =
                    isControlArea ? new Rectangle
                    (
                        _slider_holder.BoundingRect.Position(),
                        _slider_holder.BoundingRect.Size()
                    ) : Rectangle.Empty
            };
            ((InterpolateScrollToBehavior)scrollArea.ScrollToBehaviour).Action.DurationInSeconds = isControlArea ? 1.7f : 0;

            // The content must have a ContainerNode parent. It is removed and placed inside the
            // scroll area, and the area is added where the content used to sit.
            var parent = (ContainerNode)content.Parent;
            parent.RemoveChild(content);
            scrollArea.AddContent(content);
            parent.AddChild(scrollArea);
            // Copying the content's draw order keeps the wrapped layer at the same depth as before
            // it was wrapped.
            scrollArea.DrawOrder = content.DrawOrder;

            return scrollArea;
        }

        /// <summary>
        /// Ratio of the main content width to the distance a background layer can scroll. The
        /// isSpeedUp form adds the holder width instead of subtracting it; the calls here use the
        /// default.
        /// </summary>
        private float CalculateScrollScale(ScrollAreaNode mainScrollArea, ScrollAreaNode secondaryScrollArea, bool isSpeedUp = false)
        {
            var bgContainer = isSpeedUp ?
                secondaryScrollArea.ContentSize.Width + _slider_holder.BoundingRect.Width :
                secondaryScrollArea.ContentSize.Width - _slider_holder.BoundingRect.Width;
            return (float)mainScrollArea.ContentSize.Width / bgContainer;
        }

        /// <summary>
        /// Posts the hero animation, waits the given lead in milliseconds, then posts "win" to the
        /// target item. The win task is not awaited, so callers resume as soon as it is posted.
        /// </summary>
        private async Task BuildItemSelectorAnimation(string animationName, int timeDelay, ControlNode activeItem)
        {
            _hero.PostStateMachineEvent(animationName);
            await Task.Delay(timeDelay);
            activeItem.PostStateMachineEventAsync("win");
        }

        /// <summary>
        /// Scrolls the row, without animation, so the given item sits at a fixed point in the
        /// viewport; items already left of that point leave the offset unchanged.
        /// </summary>
        private void CorrectScenePosition(int itemPositionIndex)
        {
            var activeItem = _mapItems[itemPositionIndex];
            // The last item sits further right in the viewport (width / 1.3) than the others
            // (width / 2). Example: width 1200 and indent 100 give 500 for the others and about
            // 823 for the last; an item at x 4000 then needs offset 3500 or about 3177.
            var coefficient = _mapItems.Length - 1 == itemPositionIndex ? 1.3f : 2f;
            var itemScenePos = _slider_holder.BoundingRect.Width / coefficient - _indent_holder_0.BoundingRect.Width;
            if (activeItem.TransformModel.PositionX > itemScenePos)
            {
                _mainScrollArea.ContentOffset = new Vector2D(activeItem.TransformModel.PositionX - itemScenePos, 0);
            }
        }

        /// <summary>
        /// Hiding the back button also blocks the back key, because OnBackButton checks its
        /// visibility.
        /// </summary>
        private void SetTransitionButtonStates()
        {
            _btn_backToGame.Visible = false;
        }

        /// <summary>
        /// Zero and negative amounts show as "-". Everything else goes through the short range
        /// formatter, and the count-ups use it for each intermediate value.
        /// </summary>
        private string FormatBalance(double balance)
        {
            if (balance <= 0)
                return "-";

            return _rangeFormat.Format(balance);
        }

        /// <summary>
        /// Starts a ProgressAnimator on the game's frame pulse from prevBalance to balance; on each
        /// step it rewrites the text node with the formatted value.
        /// </summary>
        public void IncrementAnimation(BitmapTextNode textNode, double prevBalance, double balance, float time)
        {
            new ProgressAnimator(_game.FramePulse, prevBalance, value => textNode.ChangeText(FormatBalance(value)))
                .Animate(balance, time);
        }

        /// <summary>
        /// Map state helpers; the flow itself posts "show", "hide" and "default" to _map directly.
        /// </summary>
        public void Map_Default()
        {
            _map.PostStateMachineEvent("default");
        }

        public void Map_Show()
        {
            _map.PostStateMachineEvent("show");
        }

        public void Map_Base()
        {
            _map.PostStateMachineEvent("base");
        }

        public void Map_Hide()
        {
            _map.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// State helpers for the four moose nodes in background layer 2, each offering default,
        /// animation and animation_repeat. None of the flow methods here call them.
        /// </summary>
        public void Moose_2_Default()
        {
            _moose_2.PostStateMachineEvent("default");
        }

        public void Moose_2_Animation()
        {
            _moose_2.PostStateMachineEvent("animation");
        }

        public void Moose_2_AnimationRepeat()
        {
            _moose_2.PostStateMachineEvent("animation_repeat");
        }

        public void Moose_1_Default()
        {
            _moose_1.PostStateMachineEvent("default");
        }

        public void Moose_1_Animation()
        {
            _moose_1.PostStateMachineEvent("animation");
        }

        public void Moose_1_AnimationRepeat()
        {
            _moose_1.PostStateMachineEvent("animation_repeat");
        }

        public void Moose_Default()
        {
            _moose.PostStateMachineEvent("default");
        }

        public void Moose_Animation()
        {
            _moose.PostStateMachineEvent("animation");
        }

        public void Moose_AnimationRepeat()
        {
            _moose.PostStateMachineEvent("animation_repeat");
        }

        public void Moose_3_Default()
        {
            _moose_3.PostStateMachineEvent("default");
        }

        public void Moose_3_Animation()
        {
            _moose_3.PostStateMachineEvent("animation");
        }

        public void Moose_3_AnimationRepeat()
        {
            _moose_3.PostStateMachineEvent("animation_repeat");
        }

        /// <summary>
        /// Hero helpers. BuildStaticMapState calls the default and idle ones, and the move events
        /// are also posted directly by BuildItemSelectorAnimation with the same names.
        /// </summary>
        public void Hero_Default()
        {
            _hero.PostStateMachineEvent("default");
        }

        public void Hero_Idle()
        {
            _hero.PostStateMachineEvent("idle");
        }

        public void Hero_MoveCrystal()
        {
            _hero.PostStateMachineEvent("move_crystal");
        }

        public void Hero_MoveTable()
        {
            _hero.PostStateMachineEvent("move_table");
        }

        /// <summary>
        /// Per-item helpers with default, win and dim for items 1 to 100. The layout and transition
        /// code posts "dim" and "win" through _mapItems instead.
        /// </summary>
        public void Item1_Default()
        {
            _item1.PostStateMachineEvent("default");
        }

        public void Item1_Win()
        {
            _item1.PostStateMachineEvent("win");
        }

        public void Item1_Dim()
        {
            _item1.PostStateMachineEvent("dim");
        }

        public void Item2_Default()
        {
            _item2.PostStateMachineEvent("default");
        }

        public void Item2_Win()
        {
            _item2.PostStateMachineEvent("win");
        }

        public void Item2_Dim()
        {
            _item2.PostStateMachineEvent("dim");
        }

        public void Item3_Default()
        {
            _item3.PostStateMachineEvent("default");
        }

        public void Item3_Win()
        {
            _item3.PostStateMachineEvent("win");
        }

        public void Item3_Dim()
        {
            _item3.PostStateMachineEvent("dim");
        }

        public void Item5_Default()
        {
            _item5.PostStateMachineEvent("default");
        }

        public void Item5_Win()
        {
            _item5.PostStateMachineEvent("win");
        }

        public void Item5_Dim()
        {
            _item5.PostStateMachineEvent("dim");
        }

        public void Item4_Default()
        {
            _item4.PostStateMachineEvent("default");
        }

        public void Item4_Win()
        {
            _item4.PostStateMachineEvent("win");
        }

        public void Item4_Dim()
        {
            _item4.PostStateMachineEvent("dim");
        }

        public void Item6_Default()
        {
            _item6.PostStateMachineEvent("default");
        }

        public void Item6_Win()
        {
            _item6.PostStateMachineEvent("win");
        }

        public void Item6_Dim()
        {
            _item6.PostStateMachineEvent("dim");
        }

        public void Item7_Default()
        {
            _item7.PostStateMachineEvent("default");
        }

        public void Item7_Win()
        {
            _item7.PostStateMachineEvent("win");
        }

        public void Item7_Dim()
        {
            _item7.PostStateMachineEvent("dim");
        }

        public void Item8_Default()
        {
            _item8.PostStateMachineEvent("default");
        }

        public void Item8_Win()
        {
            _item8.PostStateMachineEvent("win");
        }

        public void Item8_Dim()
        {
            _item8.PostStateMachineEvent("dim");
        }

        public void Item10_Default()
        {
            _item10.PostStateMachineEvent("default");
        }

        public void Item10_Win()
        {
            _item10.PostStateMachineEvent("win");
        }

        public void Item10_Dim()
        {
            _item10.PostStateMachineEvent("dim");
        }

        public void Item9_Default()
        {
            _item9.PostStateMachineEvent("default");
        }

        public void Item9_Win()
        {
            _item9.PostStateMachineEvent("win");
        }

        public void Item9_Dim()
        {
            _item9.PostStateMachineEvent("dim");
        }

        public void Item11_Default()
        {
            _item11.PostStateMachineEvent("default");
        }

        public void Item11_Win()
        {
            _item11.PostStateMachineEvent("win");
        }

        public void Item11_Dim()
        {
            _item11.PostStateMachineEvent("dim");
        }

        public void Item12_Default()
        {
            _item12.PostStateMachineEvent("default");
        }

        public void Item12_Win()
        {
            _item12.PostStateMachineEvent("win");
        }

        public void Item12_Dim()
        {
            _item12.PostStateMachineEvent("dim");
        }

        public void Item13_Default()
        {
            _item13.PostStateMachineEvent("default");
        }

        public void Item13_Win()
        {
            _item13.PostStateMachineEvent("win");
        }

        public void Item13_Dim()
        {
            _item13.PostStateMachineEvent("dim");
        }

        public void Item14_Default()
        {
            _item14.PostStateMachineEvent("default");
        }

        public void Item14_Win()
        {
            _item14.PostStateMachineEvent("win");
        }

        public void Item14_Dim()
        {
            _item14.PostStateMachineEvent("dim");
        }

        public void Item15_Default()
        {
            _item15.PostStateMachineEvent("default");
        }

        public void Item15_Win()
        {
            _item15.PostStateMachineEvent("win");
        }

        public void Item15_Dim()
        {
            _item15.PostStateMachineEvent("dim");
        }

        public void Item16_Default()
        {
            _item16.PostStateMachineEvent("default");
        }

        public void Item16_Win()
        {
            _item16.PostStateMachineEvent("win");
        }

        public void Item16_Dim()
        {
            _item16.PostStateMachineEvent("dim");
        }

        public void Item17_Default()
        {
            _item17.PostStateMachineEvent("default");
        }

        public void Item17_Win()
        {
            _item17.PostStateMachineEvent("win");
        }

        public void Item17_Dim()
        {
            _item17.PostStateMachineEvent("dim");
        }

        public void Item18_Default()
        {
            _item18.PostStateMachineEvent("default");
        }

        public void Item18_Win()
        {
            _item18.PostStateMachineEvent("win");
        }

        public void Item18_Dim()
        {
            _item18.PostStateMachineEvent("dim");
        }

        public void Item19_Default()
        {
            _item19.PostStateMachineEvent("default");
        }

        public void Item19_Win()
        {
            _item19.PostStateMachineEvent("win");
        }

        public void Item19_Dim()
        {
            _item19.PostStateMachineEvent("dim");
        }

        public void Item20_Default()
        {
            _item20.PostStateMachineEvent("default");
        }

        public void Item20_Win()
        {
            _item20.PostStateMachineEvent("win");
        }

        public void Item20_Dim()
        {
            _item20.PostStateMachineEvent("dim");
        }

        public void Item21_Default()
        {
            _item21.PostStateMachineEvent("default");
        }

        public void Item21_Win()
        {
            _item21.PostStateMachineEvent("win");
        }

        public void Item21_Dim()
        {
            _item21.PostStateMachineEvent("dim");
        }

        public void Item23_Default()
        {
            _item23.PostStateMachineEvent("default");
        }

        public void Item23_Win()
        {
            _item23.PostStateMachineEvent("win");
        }

        public void Item23_Dim()
        {
            _item23.PostStateMachineEvent("dim");
        }

        public void Item22_Default()
        {
            _item22.PostStateMachineEvent("default");
        }

        public void Item22_Win()
        {
            _item22.PostStateMachineEvent("win");
        }

        public void Item22_Dim()
        {
            _item22.PostStateMachineEvent("dim");
        }

        public void Item24_Default()
        {
            _item24.PostStateMachineEvent("default");
        }

        public void Item24_Win()
        {
            _item24.PostStateMachineEvent("win");
        }

        public void Item24_Dim()
        {
            _item24.PostStateMachineEvent("dim");
        }

        public void Item25_Default()
        {
            _item25.PostStateMachineEvent("default");
        }

        public void Item25_Win()
        {
            _item25.PostStateMachineEvent("win");
        }

        public void Item25_Dim()
        {
            _item25.PostStateMachineEvent("dim");
        }

        public void Item26_Default()
        {
            _item26.PostStateMachineEvent("default");
        }

        public void Item26_Win()
        {
            _item26.PostStateMachineEvent("win");
        }

        public void Item26_Dim()
        {
            _item26.PostStateMachineEvent("dim");
        }

        public void Item27_Default()
        {
            _item27.PostStateMachineEvent("default");
        }

        public void Item27_Win()
        {
            _item27.PostStateMachineEvent("win");
        }

        public void Item27_Dim()
        {
            _item27.PostStateMachineEvent("dim");
        }

        public void Item28_Default()
        {
            _item28.PostStateMachineEvent("default");
        }

        public void Item28_Win()
        {
            _item28.PostStateMachineEvent("win");
        }

        public void Item28_Dim()
        {
            _item28.PostStateMachineEvent("dim");
        }

        public void Item29_Default()
        {
            _item29.PostStateMachineEvent("default");
        }

        public void Item29_Win()
        {
            _item29.PostStateMachineEvent("win");
        }

        public void Item29_Dim()
        {
            _item29.PostStateMachineEvent("dim");
        }

        public void Item30_Default()
        {
            _item30.PostStateMachineEvent("default");
        }

        public void Item30_Win()
        {
            _item30.PostStateMachineEvent("win");
        }

        public void Item30_Dim()
        {
            _item30.PostStateMachineEvent("dim");
        }

        public void Item31_Default()
        {
            _item31.PostStateMachineEvent("default");
        }

        public void Item31_Win()
        {
            _item31.PostStateMachineEvent("win");
        }

        public void Item31_Dim()
        {
            _item31.PostStateMachineEvent("dim");
        }

        public void Item32_Default()
        {
            _item32.PostStateMachineEvent("default");
        }

        public void Item32_Win()
        {
            _item32.PostStateMachineEvent("win");
        }

        public void Item32_Dim()
        {
            _item32.PostStateMachineEvent("dim");
        }

        public void Item33_Default()
        {
            _item33.PostStateMachineEvent("default");
        }

        public void Item33_Win()
        {
            _item33.PostStateMachineEvent("win");
        }

        public void Item33_Dim()
        {
            _item33.PostStateMachineEvent("dim");
        }

        public void Item34_Default()
        {
            _item34.PostStateMachineEvent("default");
        }

        public void Item34_Win()
        {
            _item34.PostStateMachineEvent("win");
        }

        public void Item34_Dim()
        {
            _item34.PostStateMachineEvent("dim");
        }

        public void Item35_Default()
        {
            _item35.PostStateMachineEvent("default");
        }

        public void Item35_Win()
        {
            _item35.PostStateMachineEvent("win");
        }

        public void Item35_Dim()
        {
            _item35.PostStateMachineEvent("dim");
        }

        public void Item36_Default()
        {
            _item36.PostStateMachineEvent("default");
        }

        public void Item36_Win()
        {
            _item36.PostStateMachineEvent("win");
        }

        public void Item36_Dim()
        {
            _item36.PostStateMachineEvent("dim");
        }

        public void Item37_Default()
        {
            _item37.PostStateMachineEvent("default");
        }

        public void Item37_Win()
        {
            _item37.PostStateMachineEvent("win");
        }

        public void Item37_Dim()
        {
            _item37.PostStateMachineEvent("dim");
        }

        public void Item38_Default()
        {
            _item38.PostStateMachineEvent("default");
        }

        public void Item38_Win()
        {
            _item38.PostStateMachineEvent("win");
        }

        public void Item38_Dim()
        {
            _item38.PostStateMachineEvent("dim");
        }

        public void Item39_Default()
        {
            _item39.PostStateMachineEvent("default");
        }

        public void Item39_Win()
        {
            _item39.PostStateMachineEvent("win");
        }

        public void Item39_Dim()
        {
            _item39.PostStateMachineEvent("dim");
        }

        public void Item41_Default()
        {
            _item41.PostStateMachineEvent("default");
        }

        public void Item41_Win()
        {
            _item41.PostStateMachineEvent("win");
        }

        public void Item41_Dim()
        {
            _item41.PostStateMachineEvent("dim");
        }

        public void Item40_Default()
        {
            _item40.PostStateMachineEvent("default");
        }

        public void Item40_Win()
        {
            _item40.PostStateMachineEvent("win");
        }

        public void Item40_Dim()
        {
            _item40.PostStateMachineEvent("dim");
        }

        public void Item42_Default()
        {
            _item42.PostStateMachineEvent("default");
        }

        public void Item42_Win()
        {
            _item42.PostStateMachineEvent("win");
        }

        public void Item42_Dim()
        {
            _item42.PostStateMachineEvent("dim");
        }

        public void Item43_Default()
        {
            _item43.PostStateMachineEvent("default");
        }

        public void Item43_Win()
        {
            _item43.PostStateMachineEvent("win");
        }

        public void Item43_Dim()
        {
            _item43.PostStateMachineEvent("dim");
        }

        public void Item44_Default()
        {
            _item44.PostStateMachineEvent("default");
        }

        public void Item44_Win()
        {
            _item44.PostStateMachineEvent("win");
        }

        public void Item44_Dim()
        {
            _item44.PostStateMachineEvent("dim");
        }

        public void Item45_Default()
        {
            _item45.PostStateMachineEvent("default");
        }

        public void Item45_Win()
        {
            _item45.PostStateMachineEvent("win");
        }

        public void Item45_Dim()
        {
            _item45.PostStateMachineEvent("dim");
        }

        public void Item46_Default()
        {
            _item46.PostStateMachineEvent("default");
        }

        public void Item46_Win()
        {
            _item46.PostStateMachineEvent("win");
        }

        public void Item46_Dim()
        {
            _item46.PostStateMachineEvent("dim");
        }

        public void Item47_Default()
        {
            _item47.PostStateMachineEvent("default");
        }

        public void Item47_Win()
        {
            _item47.PostStateMachineEvent("win");
        }

        public void Item47_Dim()
        {
            _item47.PostStateMachineEvent("dim");
        }

        public void Item48_Default()
        {
            _item48.PostStateMachineEvent("default");
        }

        public void Item48_Win()
        {
            _item48.PostStateMachineEvent("win");
        }

        public void Item48_Dim()
        {
            _item48.PostStateMachineEvent("dim");
        }

        public void Item49_Default()
        {
            _item49.PostStateMachineEvent("default");
        }

        public void Item49_Win()
        {
            _item49.PostStateMachineEvent("win");
        }

        public void Item49_Dim()
        {
            _item49.PostStateMachineEvent("dim");
        }

        public void Item50_Default()
        {
            _item50.PostStateMachineEvent("default");
        }

        public void Item50_Win()
        {
            _item50.PostStateMachineEvent("win");
        }

        public void Item50_Dim()
        {
            _item50.PostStateMachineEvent("dim");
        }

        public void Item51_Default()
        {
            _item51.PostStateMachineEvent("default");
        }

        public void Item51_Win()
        {
            _item51.PostStateMachineEvent("win");
        }

        public void Item51_Dim()
        {
            _item51.PostStateMachineEvent("dim");
        }

        public void Item52_Default()
        {
            _item52.PostStateMachineEvent("default");
        }

        public void Item52_Win()
        {
            _item52.PostStateMachineEvent("win");
        }

        public void Item52_Dim()
        {
            _item52.PostStateMachineEvent("dim");
        }

        public void Item54_Default()
        {
            _item54.PostStateMachineEvent("default");
        }

        public void Item54_Win()
        {
            _item54.PostStateMachineEvent("win");
        }

        public void Item54_Dim()
        {
            _item54.PostStateMachineEvent("dim");
        }

        public void Item53_Default()
        {
            _item53.PostStateMachineEvent("default");
        }

        public void Item53_Win()
        {
            _item53.PostStateMachineEvent("win");
        }

        public void Item53_Dim()
        {
            _item53.PostStateMachineEvent("dim");
        }

        public void Item55_Default()
        {
            _item55.PostStateMachineEvent("default");
        }

        public void Item55_Win()
        {
            _item55.PostStateMachineEvent("win");
        }

        public void Item55_Dim()
        {
            _item55.PostStateMachineEvent("dim");
        }

        public void Item56_Default()
        {
            _item56.PostStateMachineEvent("default");
        }

        public void Item56_Win()
        {
            _item56.PostStateMachineEvent("win");
        }

        public void Item56_Dim()
        {
            _item56.PostStateMachineEvent("dim");
        }

        public void Item57_Default()
        {
            _item57.PostStateMachineEvent("default");
        }

        public void Item57_Win()
        {
            _item57.PostStateMachineEvent("win");
        }

        public void Item57_Dim()
        {
            _item57.PostStateMachineEvent("dim");
        }

        public void Item58_Default()
        {
            _item58.PostStateMachineEvent("default");
        }

        public void Item58_Win()
        {
            _item58.PostStateMachineEvent("win");
        }

        public void Item58_Dim()
        {
            _item58.PostStateMachineEvent("dim");
        }

        public void Item59_Default()
        {
            _item59.PostStateMachineEvent("default");
        }

        public void Item59_Win()
        {
            _item59.PostStateMachineEvent("win");
        }

        public void Item59_Dim()
        {
            _item59.PostStateMachineEvent("dim");
        }

        public void Item60_Default()
        {
            _item60.PostStateMachineEvent("default");
        }

        public void Item60_Win()
        {
            _item60.PostStateMachineEvent("win");
        }

        public void Item60_Dim()
        {
            _item60.PostStateMachineEvent("dim");
        }

        public void Item61_Default()
        {
            _item61.PostStateMachineEvent("default");
        }

        public void Item61_Win()
        {
            _item61.PostStateMachineEvent("win");
        }

        public void Item61_Dim()
        {
            _item61.PostStateMachineEvent("dim");
        }

        public void Item62_Default()
        {
            _item62.PostStateMachineEvent("default");
        }

        public void Item62_Win()
        {
            _item62.PostStateMachineEvent("win");
        }

        public void Item62_Dim()
        {
            _item62.PostStateMachineEvent("dim");
        }

        public void Item63_Default()
        {
            _item63.PostStateMachineEvent("default");
        }

        public void Item63_Win()
        {
            _item63.PostStateMachineEvent("win");
        }

        public void Item63_Dim()
        {
            _item63.PostStateMachineEvent("dim");
        }

        public void Item64_Default()
        {
            _item64.PostStateMachineEvent("default");
        }

        public void Item64_Win()
        {
            _item64.PostStateMachineEvent("win");
        }

        public void Item64_Dim()
        {
            _item64.PostStateMachineEvent("dim");
        }

        public void Item65_Default()
        {
            _item65.PostStateMachineEvent("default");
        }

        public void Item65_Win()
        {
            _item65.PostStateMachineEvent("win");
        }

        public void Item65_Dim()
        {
            _item65.PostStateMachineEvent("dim");
        }

        public void Item66_Default()
        {
            _item66.PostStateMachineEvent("default");
        }

        public void Item66_Win()
        {
            _item66.PostStateMachineEvent("win");
        }

        public void Item66_Dim()
        {
            _item66.PostStateMachineEvent("dim");
        }

        public void Item67_Default()
        {
            _item67.PostStateMachineEvent("default");
        }

        public void Item67_Win()
        {
            _item67.PostStateMachineEvent("win");
        }

        public void Item67_Dim()
        {
            _item67.PostStateMachineEvent("dim");
        }

        public void Item68_Default()
        {
            _item68.PostStateMachineEvent("default");
        }

        public void Item68_Win()
        {
            _item68.PostStateMachineEvent("win");
        }

        public void Item68_Dim()
        {
            _item68.PostStateMachineEvent("dim");
        }

        public void Item69_Default()
        {
            _item69.PostStateMachineEvent("default");
        }

        public void Item69_Win()
        {
            _item69.PostStateMachineEvent("win");
        }

        public void Item69_Dim()
        {
            _item69.PostStateMachineEvent("dim");
        }

        public void Item70_Default()
        {
            _item70.PostStateMachineEvent("default");
        }

        public void Item70_Win()
        {
            _item70.PostStateMachineEvent("win");
        }

        public void Item70_Dim()
        {
            _item70.PostStateMachineEvent("dim");
        }

        public void Item71_Default()
        {
            _item71.PostStateMachineEvent("default");
        }

        public void Item71_Win()
        {
            _item71.PostStateMachineEvent("win");
        }

        public void Item71_Dim()
        {
            _item71.PostStateMachineEvent("dim");
        }

        public void Item72_Default()
        {
            _item72.PostStateMachineEvent("default");
        }

        public void Item72_Win()
        {
            _item72.PostStateMachineEvent("win");
        }

        public void Item72_Dim()
        {
            _item72.PostStateMachineEvent("dim");
        }

        public void Item73_Default()
        {
            _item73.PostStateMachineEvent("default");
        }

        public void Item73_Win()
        {
            _item73.PostStateMachineEvent("win");
        }

        public void Item73_Dim()
        {
            _item73.PostStateMachineEvent("dim");
        }

        public void Item74_Default()
        {
            _item74.PostStateMachineEvent("default");
        }

        public void Item74_Win()
        {
            _item74.PostStateMachineEvent("win");
        }

        public void Item74_Dim()
        {
            _item74.PostStateMachineEvent("dim");
        }

        public void Item75_Default()
        {
            _item75.PostStateMachineEvent("default");
        }

        public void Item75_Win()
        {
            _item75.PostStateMachineEvent("win");
        }

        public void Item75_Dim()
        {
            _item75.PostStateMachineEvent("dim");
        }

        public void Item76_Default()
        {
            _item76.PostStateMachineEvent("default");
        }

        public void Item76_Win()
        {
            _item76.PostStateMachineEvent("win");
        }

        public void Item76_Dim()
        {
            _item76.PostStateMachineEvent("dim");
        }

        public void Item77_Default()
        {
            _item77.PostStateMachineEvent("default");
        }

        public void Item77_Win()
        {
            _item77.PostStateMachineEvent("win");
        }

        public void Item77_Dim()
        {
            _item77.PostStateMachineEvent("dim");
        }

        public void Item78_Default()
        {
            _item78.PostStateMachineEvent("default");
        }

        public void Item78_Win()
        {
            _item78.PostStateMachineEvent("win");
        }

        public void Item78_Dim()
        {
            _item78.PostStateMachineEvent("dim");
        }

        public void Item79_Default()
        {
            _item79.PostStateMachineEvent("default");
        }

        public void Item79_Win()
        {
            _item79.PostStateMachineEvent("win");
        }

        public void Item79_Dim()
        {
            _item79.PostStateMachineEvent("dim");
        }

        public void Item80_Default()
        {
            _item80.PostStateMachineEvent("default");
        }

        public void Item80_Win()
        {
            _item80.PostStateMachineEvent("win");
        }

        public void Item80_Dim()
        {
            _item80.PostStateMachineEvent("dim");
        }

        public void Item81_Default()
        {
            _item81.PostStateMachineEvent("default");
        }

        public void Item81_Win()
        {
            _item81.PostStateMachineEvent("win");
        }

        public void Item81_Dim()
        {
            _item81.PostStateMachineEvent("dim");
        }

        public void Item82_Default()
        {
            _item82.PostStateMachineEvent("default");
        }

        public void Item82_Win()
        {
            _item82.PostStateMachineEvent("win");
        }

        public void Item82_Dim()
        {
            _item82.PostStateMachineEvent("dim");
        }

        public void Item83_Default()
        {
            _item83.PostStateMachineEvent("default");
        }

        public void Item83_Win()
        {
            _item83.PostStateMachineEvent("win");
        }

        public void Item83_Dim()
        {
            _item83.PostStateMachineEvent("dim");
        }

        public void Item85_Default()
        {
            _item85.PostStateMachineEvent("default");
        }

        public void Item85_Win()
        {
            _item85.PostStateMachineEvent("win");
        }

        public void Item85_Dim()
        {
            _item85.PostStateMachineEvent("dim");
        }

        public void Item84_Default()
        {
            _item84.PostStateMachineEvent("default");
        }

        public void Item84_Win()
        {
            _item84.PostStateMachineEvent("win");
        }

        public void Item84_Dim()
        {
            _item84.PostStateMachineEvent("dim");
        }

        public void Item86_Default()
        {
            _item86.PostStateMachineEvent("default");
        }

        public void Item86_Win()
        {
            _item86.PostStateMachineEvent("win");
        }

        public void Item86_Dim()
        {
            _item86.PostStateMachineEvent("dim");
        }

        public void Item87_Default()
        {
            _item87.PostStateMachineEvent("default");
        }

        public void Item87_Win()
        {
            _item87.PostStateMachineEvent("win");
        }

        public void Item87_Dim()
        {
            _item87.PostStateMachineEvent("dim");
        }

        public void Item88_Default()
        {
            _item88.PostStateMachineEvent("default");
        }

        public void Item88_Win()
        {
            _item88.PostStateMachineEvent("win");
        }

        public void Item88_Dim()
        {
            _item88.PostStateMachineEvent("dim");
        }

        public void Item89_Default()
        {
            _item89.PostStateMachineEvent("default");
        }

        public void Item89_Win()
        {
            _item89.PostStateMachineEvent("win");
        }

        public void Item89_Dim()
        {
            _item89.PostStateMachineEvent("dim");
        }

        public void Item90_Default()
        {
            _item90.PostStateMachineEvent("default");
        }

        public void Item90_Win()
        {
            _item90.PostStateMachineEvent("win");
        }

        public void Item90_Dim()
        {
            _item90.PostStateMachineEvent("dim");
        }

        public void Item91_Default()
        {
            _item91.PostStateMachineEvent("default");
        }

        public void Item91_Win()
        {
            _item91.PostStateMachineEvent("win");
        }

        public void Item91_Dim()
        {
            _item91.PostStateMachineEvent("dim");
        }

        public void Item92_Default()
        {
            _item92.PostStateMachineEvent("default");
        }

        public void Item92_Win()
        {
            _item92.PostStateMachineEvent("win");
        }

        public void Item92_Dim()
        {
            _item92.PostStateMachineEvent("dim");
        }

        public void Item93_Default()
        {
            _item93.PostStateMachineEvent("default");
        }

        public void Item93_Win()
        {
            _item93.PostStateMachineEvent("win");
        }

        public void Item93_Dim()
        {
            _item93.PostStateMachineEvent("dim");
        }

        public void Item94_Default()
        {
            _item94.PostStateMachineEvent("default");
        }

        public void Item94_Win()
        {
            _item94.PostStateMachineEvent("win");
        }

        public void Item94_Dim()
        {
            _item94.PostStateMachineEvent("dim");
        }

        public void Item95_Default()
        {
            _item95.PostStateMachineEvent("default");
        }

        public void Item95_Win()
        {
            _item95.PostStateMachineEvent("win");
        }

        public void Item95_Dim()
        {
            _item95.PostStateMachineEvent("dim");
        }

        public void Item96_Default()
        {
            _item96.PostStateMachineEvent("default");
        }

        public void Item96_Win()
        {
            _item96.PostStateMachineEvent("win");
        }

        public void Item96_Dim()
        {
            _item96.PostStateMachineEvent("dim");
        }

        public void Item97_Default()
        {
            _item97.PostStateMachineEvent("default");
        }

        public void Item97_Win()
        {
            _item97.PostStateMachineEvent("win");
        }

        public void Item97_Dim()
        {
            _item97.PostStateMachineEvent("dim");
        }

        public void Item98_Default()
        {
            _item98.PostStateMachineEvent("default");
        }

        public void Item98_Win()
        {
            _item98.PostStateMachineEvent("win");
        }

        public void Item98_Dim()
        {
            _item98.PostStateMachineEvent("dim");
        }

        public void Item99_Default()
        {
            _item99.PostStateMachineEvent("default");
        }

        public void Item99_Win()
        {
            _item99.PostStateMachineEvent("win");
        }

        public void Item99_Dim()
        {
            _item99.PostStateMachineEvent("dim");
        }

        public void Item100_Default()
        {
            _item100.PostStateMachineEvent("default");
        }

        public void Item100_Win()
        {
            _item100.PostStateMachineEvent("win");
        }

        public void Item100_Dim()
        {
            _item100.PostStateMachineEvent("dim");
        }

        /// <summary>
        /// Item0 has "default" and "anim" states rather than win and dim; BuildTransitionAnimation
        /// posts "anim" for moves onto index 1.
        /// </summary>
        public void Item0_Default()
        {
            _item0.PostStateMachineEvent("default");
        }

        public void Item0_Anim()
        {
            _item0.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// Return each button or arrow to its "up" state.
        /// </summary>
        public void Btn_info_Up()
        {
            _btn_info.PostStateMachineEvent("up");
        }

        public void Btn_backToGame_Up()
        {
            _btn_backToGame.PostStateMachineEvent("up");
        }

        public void Left_arrow_Up()
        {
            _left_arrow.PostStateMachineEvent("up");
        }

        public void Right_arrow_Up()
        {
            _right_arrow.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Default and show states for the two render target children.
        /// </summary>
        public void Rt_crystals_Default()
        {
            _rt_crystals.PostStateMachineEvent("default");
        }

        public void Rt_crystals_Show()
        {
            _rt_crystals.PostStateMachineEvent("show");
        }

        public void Rt_tables_Default()
        {
            _rt_tables.PostStateMachineEvent("default");
        }

        public void Rt_tables_Show()
        {
            _rt_tables.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Binds every public node field by id. Each lookup searches inside the parent it names, so
        /// parents are resolved before their children, and the base initialization runs only after
        /// all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Every other lookup descends from this node, so it has to come first.
            _map = _sceneObject.FindById<ControlNode>("map");
            _bg_slider_0 = _map.FindById<ContainerNode>("bg_slider_0");
            _bg_slider_1 = _map.FindById<ContainerNode>("bg_slider_1");
            _bg_slider_2 = _map.FindById<ContainerNode>("bg_slider_2");
            _item_slider = _map.FindById<ContainerNode>("item_slider");
            _frame = _map.FindById<ContainerNode>("frame");
            _txt_averageBet = _map.FindById<BitmapTextNode>("txt_averageBet");
            _slider_holder = _map.FindById<ContainerNode>("slider_holder");
            _indent_holder_0 = _map.FindById<ContainerNode>("indent_holder_0");
            _rt_items = _map.FindById<RenderTargetNode>("rt_items");
            _rt_items_tables = _map.FindById<RenderTargetNode>("rt_items_tables");
            _info_holder = _map.FindById<ControlNode>("info_holder");
            // The moose nodes are found inside background layer 2, the one that scrolls with the
            // item row.
            _moose_2 = _bg_slider_2.FindById<ControlNode>("moose_2");
            _moose_1 = _bg_slider_2.FindById<ControlNode>("moose_1");
            _moose = _bg_slider_2.FindById<ControlNode>("moose");
            _moose_3 = _bg_slider_2.FindById<ControlNode>("moose_3");
            // Hero and items are searched inside the item slider, the same container the
            // constructor later collects _mapItems from.
            _hero = _item_slider.FindById<ControlNode>("hero");
            _item1 = _item_slider.FindById<ControlNode>("item1");
            _item2 = _item_slider.FindById<ControlNode>("item2");
            _item3 = _item_slider.FindById<ControlNode>("item3");
            _item5 = _item_slider.FindById<ControlNode>("item5");
            _item4 = _item_slider.FindById<ControlNode>("item4");
            _item6 = _item_slider.FindById<ControlNode>("item6");
            _item7 = _item_slider.FindById<ControlNode>("item7");
            _item8 = _item_slider.FindById<ControlNode>("item8");
            _item10 = _item_slider.FindById<ControlNode>("item10");
            _item9 = _item_slider.FindById<ControlNode>("item9");
            _item11 = _item_slider.FindById<ControlNode>("item11");
            _item12 = _item_slider.FindById<ControlNode>("item12");
            _item13 = _item_slider.FindById<ControlNode>("item13");
            _item14 = _item_slider.FindById<ControlNode>("item14");
            _item15 = _item_slider.FindById<ControlNode>("item15");
            _item16 = _item_slider.FindById<ControlNode>("item16");
            _item17 = _item_slider.FindById<ControlNode>("item17");
            _item18 = _item_slider.FindById<ControlNode>("item18");
            _item19 = _item_slider.FindById<ControlNode>("item19");
            _item20 = _item_slider.FindById<ControlNode>("item20");
            _item21 = _item_slider.FindById<ControlNode>("item21");
            _item23 = _item_slider.FindById<ControlNode>("item23");
            _item22 = _item_slider.FindById<ControlNode>("item22");
            _item24 = _item_slider.FindById<ControlNode>("item24");
            _item25 = _item_slider.FindById<ControlNode>("item25");
            _item26 = _item_slider.FindById<ControlNode>("item26");
            _item27 = _item_slider.FindById<ControlNode>("item27");
            _item28 = _item_slider.FindById<ControlNode>("item28");
            _item29 = _item_slider.FindById<ControlNode>("item29");
            _item30 = _item_slider.FindById<ControlNode>("item30");
            _item31 = _item_slider.FindById<ControlNode>("item31");
            _item32 = _item_slider.FindById<ControlNode>("item32");
            _item33 = _item_slider.FindById<ControlNode>("item33");
            _item34 = _item_slider.FindById<ControlNode>("item34");
            _item35 = _item_slider.FindById<ControlNode>("item35");
            _item36 = _item_slider.FindById<ControlNode>("item36");
            _item37 = _item_slider.FindById<ControlNode>("item37");
            _item38 = _item_slider.FindById<ControlNode>("item38");
            _item39 = _item_slider.FindById<ControlNode>("item39");
            _item41 = _item_slider.FindById<ControlNode>("item41");
            _item40 = _item_slider.FindById<ControlNode>("item40");
            _item42 = _item_slider.FindById<ControlNode>("item42");
            _item43 = _item_slider.FindById<ControlNode>("item43");
            _item44 = _item_slider.FindById<ControlNode>("item44");
            _item45 = _item_slider.FindById<ControlNode>("item45");
            _item46 = _item_slider.FindById<ControlNode>("item46");
            _item47 = _item_slider.FindById<ControlNode>("item47");
            _item48 = _item_slider.FindById<ControlNode>("item48");
            _item49 = _item_slider.FindById<ControlNode>("item49");
            _item50 = _item_slider.FindById<ControlNode>("item50");
            _item51 = _item_slider.FindById<ControlNode>("item51");
            _item52 = _item_slider.FindById<ControlNode>("item52");
            _item54 = _item_slider.FindById<ControlNode>("item54");
            _item53 = _item_slider.FindById<ControlNode>("item53");
            _item55 = _item_slider.FindById<ControlNode>("item55");
            _item56 = _item_slider.FindById<ControlNode>("item56");
            _item57 = _item_slider.FindById<ControlNode>("item57");
            _item58 = _item_slider.FindById<ControlNode>("item58");
            _item59 = _item_slider.FindById<ControlNode>("item59");
            _item60 = _item_slider.FindById<ControlNode>("item60");
            _item61 = _item_slider.FindById<ControlNode>("item61");
            _item62 = _item_slider.FindById<ControlNode>("item62");
            _item63 = _item_slider.FindById<ControlNode>("item63");
            _item64 = _item_slider.FindById<ControlNode>("item64");
            _item65 = _item_slider.FindById<ControlNode>("item65");
            _item66 = _item_slider.FindById<ControlNode>("item66");
            _item67 = _item_slider.FindById<ControlNode>("item67");
            _item68 = _item_slider.FindById<ControlNode>("item68");
            _item69 = _item_slider.FindById<ControlNode>("item69");
            _item70 = _item_slider.FindById<ControlNode>("item70");
            _item71 = _item_slider.FindById<ControlNode>("item71");
            _item72 = _item_slider.FindById<ControlNode>("item72");
            _item73 = _item_slider.FindById<ControlNode>("item73");
            _item74 = _item_slider.FindById<ControlNode>("item74");
            _item75 = _item_slider.FindById<ControlNode>("item75");
            _item76 = _item_slider.FindById<ControlNode>("item76");
            _item77 = _item_slider.FindById<ControlNode>("item77");
            _item78 = _item_slider.FindById<ControlNode>("item78");
            _item79 = _item_slider.FindById<ControlNode>("item79");
            _item80 = _item_slider.FindById<ControlNode>("item80");
            _item81 = _item_slider.FindById<ControlNode>("item81");
            _item82 = _item_slider.FindById<ControlNode>("item82");
            _item83 = _item_slider.FindById<ControlNode>("item83");
            _item85 = _item_slider.FindById<ControlNode>("item85");
            _item84 = _item_slider.FindById<ControlNode>("item84");
            _item86 = _item_slider.FindById<ControlNode>("item86");
            _item87 = _item_slider.FindById<ControlNode>("item87");
            _item88 = _item_slider.FindById<ControlNode>("item88");
            _item89 = _item_slider.FindById<ControlNode>("item89");
            _item90 = _item_slider.FindById<ControlNode>("item90");
            _item91 = _item_slider.FindById<ControlNode>("item91");
            _item92 = _item_slider.FindById<ControlNode>("item92");
            _item93 = _item_slider.FindById<ControlNode>("item93");
            _item94 = _item_slider.FindById<ControlNode>("item94");
            _item95 = _item_slider.FindById<ControlNode>("item95");
            _item96 = _item_slider.FindById<ControlNode>("item96");
            _item97 = _item_slider.FindById<ControlNode>("item97");
            _item98 = _item_slider.FindById<ControlNode>("item98");
            _item99 = _item_slider.FindById<ControlNode>("item99");
            _item100 = _item_slider.FindById<ControlNode>("item100");
            _item0 = _item_slider.FindById<ControlNode>("item0");
            // Buttons live in the frame, outside the scrolled content, so they stay fixed while
            // the row moves.
            _btn_info = _frame.FindById<ButtonNode>("btn_info");
            _btn_backToGame = _frame.FindById<ButtonNode>("btn_backToGame");
            _left_arrow = _frame.FindById<ButtonNode>("left_arrow");
            _right_arrow = _frame.FindById<ButtonNode>("right_arrow");
            _rt_crystals = _rt_items.FindById<ControlNode>("rt_crystals");
            _rt_tables = _rt_items_tables.FindById<ControlNode>("rt_tables");
            // Rig lookups start at each moose's root and bone containers and go one level deeper
            // on each following line.
            _moose_2root = _moose_2.FindById<ContainerNode>("root");
            _moose_1root = _moose_1.FindById<ContainerNode>("root");
            _mooseroot = _moose.FindById<ContainerNode>("root");
            _moose_3root = _moose_3.FindById<ContainerNode>("root");
            _moose_2moose = _moose_2.FindById<TexturedSkinnerNode>("moose");
            _moose_1moose = _moose_1.FindById<TexturedSkinnerNode>("moose");
            _moosemoose = _moose.FindById<TexturedSkinnerNode>("moose");
            _moose_3moose = _moose_3.FindById<TexturedSkinnerNode>("moose");
            // Table texts of particular items, looked up inside each item node.
            _item4txt_table_total = _item4.FindById<BitmapTextNode>("txt_table_total");
            _item9txt_table_total = _item9.FindById<BitmapTextNode>("txt_table_total");
            _item12txt_table_total = _item12.FindById<BitmapTextNode>("txt_table_total");
            _item18txt_table_total = _item18.FindById<BitmapTextNode>("txt_table_total");
            _item22txt_table_total = _item22.FindById<BitmapTextNode>("txt_table_total");
            _item25txt_table_total = _item25.FindById<BitmapTextNode>("txt_table_total");
            _item31txt_table_total = _item31.FindById<BitmapTextNode>("txt_table_total");
            _item35txt_table_total = _item35.FindById<BitmapTextNode>("txt_table_total");
            _item40txt_table_total = _item40.FindById<BitmapTextNode>("txt_table_total");
            _item44txt_table_total = _item44.FindById<BitmapTextNode>("txt_table_total");
            _item48txt_table_total = _item48.FindById<BitmapTextNode>("txt_table_total");
            _item53txt_table_total = _item53.FindById<BitmapTextNode>("txt_table_total");
            _item56txt_table_total = _item56.FindById<BitmapTextNode>("txt_table_total");
            _item62txt_table_total = _item62.FindById<BitmapTextNode>("txt_table_total");
            _item66txt_table_total = _item66.FindById<BitmapTextNode>("txt_table_total");
            _item69txt_table_total = _item69.FindById<BitmapTextNode>("txt_table_total");
            _item75txt_table_total = _item75.FindById<BitmapTextNode>("txt_table_total");
            _item79txt_table_total = _item79.FindById<BitmapTextNode>("txt_table_total");
            _item84txt_table_total = _item84.FindById<BitmapTextNode>("txt_table_total");
            _item88txt_table_total = _item88.FindById<BitmapTextNode>("txt_table_total");
            _item92txt_table_total = _item92.FindById<BitmapTextNode>("txt_table_total");
            _item100txt_table_total = _item100.FindById<BitmapTextNode>("txt_table_total");
            _item4txt_table_extra = _item4.FindById<BitmapTextNode>("txt_table_extra");
            _item9txt_table_extra = _item9.FindById<BitmapTextNode>("txt_table_extra");
            _item12txt_table_extra = _item12.FindById<BitmapTextNode>("txt_table_extra");
            _item18txt_table_extra = _item18.FindById<BitmapTextNode>("txt_table_extra");
            _item22txt_table_extra = _item22.FindById<BitmapTextNode>("txt_table_extra");
            _item25txt_table_extra = _item25.FindById<BitmapTextNode>("txt_table_extra");
            _item31txt_table_extra = _item31.FindById<BitmapTextNode>("txt_table_extra");
            _item35txt_table_extra = _item35.FindById<BitmapTextNode>("txt_table_extra");
            _item40txt_table_extra = _item40.FindById<BitmapTextNode>("txt_table_extra");
            _item44txt_table_extra = _item44.FindById<BitmapTextNode>("txt_table_extra");
            _item48txt_table_extra = _item48.FindById<BitmapTextNode>("txt_table_extra");
            _item53txt_table_extra = _item53.FindById<BitmapTextNode>("txt_table_extra");
            _item56txt_table_extra = _item56.FindById<BitmapTextNode>("txt_table_extra");
            _item62txt_table_extra = _item62.FindById<BitmapTextNode>("txt_table_extra");
            _item66txt_table_extra = _item66.FindById<BitmapTextNode>("txt_table_extra");
            _item69txt_table_extra = _item69.FindById<BitmapTextNode>("txt_table_extra");
            _item75txt_table_extra = _item75.FindById<BitmapTextNode>("txt_table_extra");
            _item79txt_table_extra = _item79.FindById<BitmapTextNode>("txt_table_extra");
            _item84txt_table_extra = _item84.FindById<BitmapTextNode>("txt_table_extra");
            _item88txt_table_extra = _item88.FindById<BitmapTextNode>("txt_table_extra");
            _item92txt_table_extra = _item92.FindById<BitmapTextNode>("txt_table_extra");
            _item100txt_table_extra = _item100.FindById<BitmapTextNode>("txt_table_extra");
            _item4txt_table_start = _item4.FindById<BitmapTextNode>("txt_table_start");
            _item9txt_table_start = _item9.FindById<BitmapTextNode>("txt_table_start");
            _item12txt_table_start = _item12.FindById<BitmapTextNode>("txt_table_start");
            _item18txt_table_start = _item18.FindById<BitmapTextNode>("txt_table_start");
            _item22txt_table_start = _item22.FindById<BitmapTextNode>("txt_table_start");
            _item25txt_table_start = _item25.FindById<BitmapTextNode>("txt_table_start");
            _item31txt_table_start = _item31.FindById<BitmapTextNode>("txt_table_start");
            _item35txt_table_start = _item35.FindById<BitmapTextNode>("txt_table_start");
            _item40txt_table_start = _item40.FindById<BitmapTextNode>("txt_table_start");
            _item44txt_table_start = _item44.FindById<BitmapTextNode>("txt_table_start");
            _item48txt_table_start = _item48.FindById<BitmapTextNode>("txt_table_start");
            _item53txt_table_start = _item53.FindById<BitmapTextNode>("txt_table_start");
            _item56txt_table_start = _item56.FindById<BitmapTextNode>("txt_table_start");
            _item62txt_table_start = _item62.FindById<BitmapTextNode>("txt_table_start");
            _item66txt_table_start = _item66.FindById<BitmapTextNode>("txt_table_start");
            _item69txt_table_start = _item69.FindById<BitmapTextNode>("txt_table_start");
            _item75txt_table_start = _item75.FindById<BitmapTextNode>("txt_table_start");
            _item79txt_table_start = _item79.FindById<BitmapTextNode>("txt_table_start");
            _item84txt_table_start = _item84.FindById<BitmapTextNode>("txt_table_start");
            _item88txt_table_start = _item88.FindById<BitmapTextNode>("txt_table_start");
            _item92txt_table_start = _item92.FindById<BitmapTextNode>("txt_table_start");
            _item100txt_table_start = _item100.FindById<BitmapTextNode>("txt_table_start");
            // Deeper moose rig levels; each line reads a field assigned on an earlier line, so
            // these lines cannot be reordered freely.
            _moose_2rootmoose = _moose_2root.FindById<ContainerNode>("moose");
            _moose_1rootmoose = _moose_1root.FindById<ContainerNode>("moose");
            _mooserootmoose = _mooseroot.FindById<ContainerNode>("moose");
            _moose_3rootmoose = _moose_3root.FindById<ContainerNode>("moose");
            _moose_2rootbone = _moose_2root.FindById<ContainerNode>("bone");
            _moose_1rootbone = _moose_1root.FindById<ContainerNode>("bone");
            _mooserootbone = _mooseroot.FindById<ContainerNode>("bone");
            _moose_3rootbone = _moose_3root.FindById<ContainerNode>("bone");
            _moose_2rootmoosemoose3 = _moose_2rootmoose.FindById<ContainerNode>("moose3");
            _moose_1rootmoosemoose3 = _moose_1rootmoose.FindById<ContainerNode>("moose3");
            _mooserootmoosemoose3 = _mooserootmoose.FindById<ContainerNode>("moose3");
            _moose_3rootmoosemoose3 = _moose_3rootmoose.FindById<ContainerNode>("moose3");
            _moose_2rootmoosemoose10 = _moose_2rootmoose.FindById<ContainerNode>("moose10");
            _moose_1rootmoosemoose10 = _moose_1rootmoose.FindById<ContainerNode>("moose10");
            _mooserootmoosemoose10 = _mooserootmoose.FindById<ContainerNode>("moose10");
            _moose_3rootmoosemoose10 = _moose_3rootmoose.FindById<ContainerNode>("moose10");
            _moose_2rootmoosemoose12 = _moose_2rootmoose.FindById<ContainerNode>("moose12");
            _moose_1rootmoosemoose12 = _moose_1rootmoose.FindById<ContainerNode>("moose12");
            _mooserootmoosemoose12 = _mooserootmoose.FindById<ContainerNode>("moose12");
            _moose_3rootmoosemoose12 = _moose_3rootmoose.FindById<ContainerNode>("moose12");
            _moose_2rootbonebone2 = _moose_2rootbone.FindById<ContainerNode>("bone2");
            _moose_1rootbonebone2 = _moose_1rootbone.FindById<ContainerNode>("bone2");
            _mooserootbonebone2 = _mooserootbone.FindById<ContainerNode>("bone2");
            _moose_3rootbonebone2 = _moose_3rootbone.FindById<ContainerNode>("bone2");
            _moose_2rootmoosemoose3moose4 = _moose_2rootmoosemoose3.FindById<ContainerNode>("moose4");
            _moose_1rootmoosemoose3moose4 = _moose_1rootmoosemoose3.FindById<ContainerNode>("moose4");
            _mooserootmoosemoose3moose4 = _mooserootmoosemoose3.FindById<ContainerNode>("moose4");
            _moose_3rootmoosemoose3moose4 = _moose_3rootmoosemoose3.FindById<ContainerNode>("moose4");
            _moose_2rootmoosemoose3moose8 = _moose_2rootmoosemoose3.FindById<ContainerNode>("moose8");
            _moose_1rootmoosemoose3moose8 = _moose_1rootmoosemoose3.FindById<ContainerNode>("moose8");
            _mooserootmoosemoose3moose8 = _mooserootmoosemoose3.FindById<ContainerNode>("moose8");
            _moose_3rootmoosemoose3moose8 = _moose_3rootmoosemoose3.FindById<ContainerNode>("moose8");
            _moose_2rootmoosemoose3moose2 = _moose_2rootmoosemoose3.FindById<ContainerNode>("moose2");
            _moose_1rootmoosemoose3moose2 = _moose_1rootmoosemoose3.FindById<ContainerNode>("moose2");
            _mooserootmoosemoose3moose2 = _mooserootmoosemoose3.FindById<ContainerNode>("moose2");
            _moose_3rootmoosemoose3moose2 = _moose_3rootmoosemoose3.FindById<ContainerNode>("moose2");
            _moose_2rootmoosemoose10moose11 = _moose_2rootmoosemoose10.FindById<ContainerNode>("moose11");
            _moose_1rootmoosemoose10moose11 = _moose_1rootmoosemoose10.FindById<ContainerNode>("moose11");
            _mooserootmoosemoose10moose11 = _mooserootmoosemoose10.FindById<ContainerNode>("moose11");
            _moose_3rootmoosemoose10moose11 = _moose_3rootmoosemoose10.FindById<ContainerNode>("moose11");
            _moose_2rootmoosemoose12moose13 = _moose_2rootmoosemoose12.FindById<ContainerNode>("moose13");
            _moose_1rootmoosemoose12moose13 = _moose_1rootmoosemoose12.FindById<ContainerNode>("moose13");
            _mooserootmoosemoose12moose13 = _mooserootmoosemoose12.FindById<ContainerNode>("moose13");
            _moose_3rootmoosemoose12moose13 = _moose_3rootmoosemoose12.FindById<ContainerNode>("moose13");
            _moose_2rootmoosemoose3moose4moose5 = _moose_2rootmoosemoose3moose4.FindById<ContainerNode>("moose5");
            _moose_1rootmoosemoose3moose4moose5 = _moose_1rootmoosemoose3moose4.FindById<ContainerNode>("moose5");
            _mooserootmoosemoose3moose4moose5 = _mooserootmoosemoose3moose4.FindById<ContainerNode>("moose5");
            _moose_3rootmoosemoose3moose4moose5 = _moose_3rootmoosemoose3moose4.FindById<ContainerNode>("moose5");
            _moose_2rootmoosemoose3moose8moose9 = _moose_2rootmoosemoose3moose8.FindById<ContainerNode>("moose9");
            _moose_1rootmoosemoose3moose8moose9 = _moose_1rootmoosemoose3moose8.FindById<ContainerNode>("moose9");
            _mooserootmoosemoose3moose8moose9 = _mooserootmoosemoose3moose8.FindById<ContainerNode>("moose9");
            _moose_3rootmoosemoose3moose8moose9 = _moose_3rootmoosemoose3moose8.FindById<ContainerNode>("moose9");
            _moose_2rootmoosemoose3moose4moose5moose6 = _moose_2rootmoosemoose3moose4moose5.FindById<ContainerNode>("moose6");
            _moose_1rootmoosemoose3moose4moose5moose6 = _moose_1rootmoosemoose3moose4moose5.FindById<ContainerNode>("moose6");
            _mooserootmoosemoose3moose4moose5moose6 = _mooserootmoosemoose3moose4moose5.FindById<ContainerNode>("moose6");
            _moose_3rootmoosemoose3moose4moose5moose6 = _moose_3rootmoosemoose3moose4moose5.FindById<ContainerNode>("moose6");
            _moose_2rootmoosemoose3moose4moose5moose7 = _moose_2rootmoosemoose3moose4moose5.FindById<ContainerNode>("moose7");
            _moose_1rootmoosemoose3moose4moose5moose7 = _moose_1rootmoosemoose3moose4moose5.FindById<ContainerNode>("moose7");
            _mooserootmoosemoose3moose4moose5moose7 = _mooserootmoosemoose3moose4moose5.FindById<ContainerNode>("moose7");
            _moose_3rootmoosemoose3moose4moose5moose7 = _moose_3rootmoosemoose3moose4moose5.FindById<ContainerNode>("moose7");
            _moose_2rootmoosemoose3moose4moose5moose6moose14 = _moose_2rootmoosemoose3moose4moose5moose6.FindById<ContainerNode>("moose14");
            _moose_1rootmoosemoose3moose4moose5moose6moose14 = _moose_1rootmoosemoose3moose4moose5moose6.FindById<ContainerNode>("moose14");
            _mooserootmoosemoose3moose4moose5moose6moose14 = _mooserootmoosemoose3moose4moose5moose6.FindById<ContainerNode>("moose14");
            _moose_3rootmoosemoose3moose4moose5moose6moose14 = _moose_3rootmoosemoose3moose4moose5moose6.FindById<ContainerNode>("moose14");
            _moose_2rootmoosemoose3moose4moose5moose6moose16 = _moose_2rootmoosemoose3moose4moose5moose6.FindById<ContainerNode>("moose16");
            _moose_1rootmoosemoose3moose4moose5moose6moose16 = _moose_1rootmoosemoose3moose4moose5moose6.FindById<ContainerNode>("moose16");
            _mooserootmoosemoose3moose4moose5moose6moose16 = _mooserootmoosemoose3moose4moose5moose6.FindById<ContainerNode>("moose16");
            _moose_3rootmoosemoose3moose4moose5moose6moose16 = _moose_3rootmoosemoose3moose4moose5moose6.FindById<ContainerNode>("moose16");
            _moose_2rootmoosemoose3moose4moose5moose6moose14moose15 = _moose_2rootmoosemoose3moose4moose5moose6moose14.FindById<ContainerNode>("moose15");
            _moose_1rootmoosemoose3moose4moose5moose6moose14moose15 = _moose_1rootmoosemoose3moose4moose5moose6moose14.FindById<ContainerNode>("moose15");
            _mooserootmoosemoose3moose4moose5moose6moose14moose15 = _mooserootmoosemoose3moose4moose5moose6moose14.FindById<ContainerNode>("moose15");
            _moose_3rootmoosemoose3moose4moose5moose6moose14moose15 = _moose_3rootmoosemoose3moose4moose5moose6moose14.FindById<ContainerNode>("moose15");
            _moose_2rootmoosemoose3moose4moose5moose6moose16moose17 = _moose_2rootmoosemoose3moose4moose5moose6moose16.FindById<ContainerNode>("moose17");
            _moose_1rootmoosemoose3moose4moose5moose6moose16moose17 = _moose_1rootmoosemoose3moose4moose5moose6moose16.FindById<ContainerNode>("moose17");
            _mooserootmoosemoose3moose4moose5moose6moose16moose17 = _mooserootmoosemoose3moose4moose5moose6moose16.FindById<ContainerNode>("moose17");
            _moose_3rootmoosemoose3moose4moose5moose6moose16moose17 = _moose_3rootmoosemoose3moose4moose5moose6moose16.FindById<ContainerNode>("moose17");
            // Base initialization runs only after every field of this class has been bound.
            base.InitializeComponents();
        }
    }
}
