/*
 * Drives a map popup scene whose nodes are held in public fields. It builds clickable map items
 * from a UI model and plays ordered animation series for opening the map, choosing a location,
 * returning from a mini game, updating after a bonus and closing. WithData is the entry point: it
 * creates the action container and the animation player that the play methods and Dispose use, so
 * it must run first. Each play method appends steps to an AnimationBuilder series and hands the
 * built series to PlayInTemporaryChannel. Progress is reported outward through the four events,
 * each raised by a custom step placed at a fixed position in its series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using ContentSystem.Scenes;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Implementations;
using BRITEVEX.Machines.Utils.Extensions;
using BRITEVEX.MyDearPuppyMap.UI.Configuration;
using BRITEVEX.MyDearPuppyMap.UI.Models;
using XLog;
using Logger = XLog.Logger;

namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy
{
    using AnimationPlayer = global::BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer;
    using AnimationBuilder = global::BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    /// <summary>
    /// Popup for selecting a map location and entering the mini game
    /// </summary>
    [SceneResource("ProgressMapsModule/progressMap_1/scene@.object", ScreenConstructor.Default, SceneVersion.V1)]
    public partial class MyDearPuppyMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        #region Fields

        /// <summary>
        /// Plays the animation series of this popup. It is created in WithData from the scene's
        /// frame pulse and is disposed first in Dispose.
        /// </summary>
        private AnimationPlayer _animationPlayer;
        /// <summary>
        /// Action factory container passed to every AnimationBuilder series and to each
        /// MyDearPuppyMapSelectionActionSource call. The series built on it address nodes by name
        /// strings such as "item_3" and "sound_bg".
        /// </summary>
        private IActionFactoryContainer _container;

        /// <summary>
        /// Current map model. SetModel, WithData and UpdateAfterBonus replace it, and the methods
        /// read it when they build each series.
        /// </summary>
        private MyDearPuppyMapUIModel _uiModel;
        /// <summary>
        /// Clickable map items keyed by their button. BuildSelectableItems rebuilds it from the
        /// model in WithData and UpdateAfterBonus. An empty or null result makes hasLocationPath
        /// and hasIndependentLocation false.
        /// </summary>
        private Dictionary<ButtonNode, ProgressMap.Dto.MapItemDto> _selectableItems;

        private ProgressMap.UI.MapSelectionPopupResult _popupResult;
        private Dictionary<ButtonNode, Action> _buttonsSubscriptions;

        private ProgressMap.Dto.MapItemDto _selectedPath;
        /// <summary>
        /// Filters on the "staticFinished" event that hide the jackpot tooltip and the info
        /// tooltips. InitEvents creates them and Dispose removes them from the tooltip nodes, so
        /// the instances held here must be the ones that were attached.
        /// </summary>
        private EventFilterByEventName _hideJackpotTooltip;
        private EventFilterByEventName _hideTooltips;
        private bool _tooltipsAreShowing;
        private bool _jackpotTooltipAreShowing;

        /// <summary>
        /// Holds the art-number lookup and other view settings. It must be set through
        /// SetViewConfiguration before WithData or PlayAnimationAfterSelectLocation, which read it
        /// while building their series.
        /// </summary>
        private IMapUIConfiguration _mapViewConfiguration;

        #endregion

        #region Properties

        /// <summary>
        /// Scene nodes exposed as public fields. The series below reach several of them by name
        /// string without the leading underscore, for example "item_3", "way_1_2" and "sound_bg",
        /// so those strings and these field names must stay in step.
        /// </summary>
        public ControlNode _map;
        public ControlNode _holder_puppyGame;
        /// <summary>
        /// Location buttons. PlayAnimationAfterSelectLocation picks one as "item_" plus the
        /// location's art number, so only art numbers 0 to 5 match one of these six nodes.
        /// </summary>
        public ButtonNode _item_0;
        public ButtonNode _item_1;
        public ButtonNode _item_2;
        public ButtonNode _item_3;
        public ButtonNode _item_4;
        public ButtonNode _item_5;
        public ButtonNode _btn_info;
        public MultilineBitmapTextNode _txt_averageBet;
        public MultilineBitmapTextNode _txt_jackpot;
        public ControlNode _title;
        public ControlNode _point_0_1_1;
        public ControlNode _point_0_1_2;
        public ControlNode _point_0_1_3;
        public ControlNode _point_0_1_4;
        public ControlNode _point_0_1_5;
        public ControlNode _point_0_1_6;
        public ControlNode _point_0_1_7;
        public ControlNode _point_0_1_8;
        public ControlNode _point_0_1_9;
        public ControlNode _point_0_1_10;
        public ControlNode _point_0_1_11;
        public ControlNode _point_0_5_5;
        public ControlNode _point_0_5_4;
        public ControlNode _point_0_5_3;
        public ControlNode _point_0_5_2;
        public ControlNode _point_0_5_1;
        public ControlNode _point_5_0_1;
        public ControlNode _point_5_0_2;
        public ControlNode _point_5_0_3;
        public ControlNode _point_5_0_4;
        public ControlNode _point_5_0_5;
        public ControlNode _point_1_0_11;
        public ControlNode _point_1_0_10;
        public ControlNode _point_1_0_9;
        public ControlNode _point_1_0_8;
        public ControlNode _point_1_0_7;
        public ControlNode _point_1_0_6;
        public ControlNode _point_1_0_5;
        public ControlNode _point_1_0_4;
        public ControlNode _point_1_0_3;
        public ControlNode _point_1_0_2;
        public ControlNode _point_1_0_1;
        public ControlNode _point_1_5_1;
        public ControlNode _point_1_5_2;
        public ControlNode _point_1_5_3;
        public ControlNode _point_1_5_4;
        public ControlNode _point_1_5_5;
        public ControlNode _point_0_2_1;
        public ControlNode _point_0_2_2;
        public ControlNode _point_0_2_3;
        public ControlNode _point_0_2_4;
        public ControlNode _point_0_2_5;
        public ControlNode _point_0_2_6;
        public ControlNode _point_0_2_7;
        public ControlNode _point_0_2_8;
        public ControlNode _point_0_2_9;
        public ControlNode _point_0_2_10;
        public ControlNode _point_0_2_11;
        public ControlNode _point_0_2_12;
        public ControlNode _point_0_2_13;
        public ControlNode _point_0_2_14;
        public ControlNode _point_0_2_15;
        public ControlNode _point_0_2_16;
        public ControlNode _point_0_2_17;
        public ControlNode _point_2_0_17;
        public ControlNode _point_2_0_16;
        public ControlNode _point_2_0_15;
        public ControlNode _point_2_0_14;
        public ControlNode _point_2_0_13;
        public ControlNode _point_2_0_12;
        public ControlNode _point_2_0_11;
        public ControlNode _point_2_0_10;
        public ControlNode _point_2_0_9;
        public ControlNode _point_2_0_8;
        public ControlNode _point_2_0_7;
        public ControlNode _point_2_0_6;
        public ControlNode _point_2_0_5;
        public ControlNode _point_2_0_4;
        public ControlNode _point_2_0_3;
        public ControlNode _point_2_0_2;
        public ControlNode _point_2_0_1;
        public ControlNode _point_5_1_5;
        public ControlNode _point_5_1_4;
        public ControlNode _point_5_1_3;
        public ControlNode _point_5_1_2;
        public ControlNode _point_5_1_1;
        public ControlNode _point_1_2_1;
        public ControlNode _point_1_2_2;
        public ControlNode _point_1_2_3;
        public ControlNode _point_1_2_4;
        public ControlNode _point_1_2_5;
        public ControlNode _point_2_1_5;
        public ControlNode _point_2_1_4;
        public ControlNode _point_2_1_3;
        public ControlNode _point_2_1_2;
        public ControlNode _point_2_1_1;
        public ControlNode _point_2_5_1;
        public ControlNode _point_2_5_2;
        public ControlNode _point_2_5_3;
        public ControlNode _point_2_5_4;
        public ControlNode _point_2_5_5;
        public ControlNode _point_5_2_5;
        public ControlNode _point_5_2_4;
        public ControlNode _point_5_2_3;
        public ControlNode _point_5_2_2;
        public ControlNode _point_5_2_1;
        public ControlNode _point_2_3_1;
        public ControlNode _point_2_3_2;
        public ControlNode _point_2_3_3;
        public ControlNode _point_2_3_4;
        public ControlNode _point_2_3_5;
        public ControlNode _point_2_3_6;
        public ControlNode _point_2_3_7;
        public ControlNode _point_2_3_8;
        public ControlNode _point_2_3_9;
        public ControlNode _point_2_3_10;
        public ControlNode _point_2_3_11;
        public ControlNode _point_3_2_11;
        public ControlNode _point_3_2_10;
        public ControlNode _point_3_2_9;
        public ControlNode _point_3_2_8;
        public ControlNode _point_3_2_7;
        public ControlNode _point_3_2_6;
        public ControlNode _point_3_2_5;
        public ControlNode _point_3_2_4;
        public ControlNode _point_3_2_3;
        public ControlNode _point_3_2_2;
        public ControlNode _point_3_2_1;
        public ControlNode _point_5_3_1;
        public ControlNode _point_5_3_2;
        public ControlNode _point_5_3_3;
        public ControlNode _point_5_3_4;
        public ControlNode _point_5_3_5;
        public ControlNode _point_3_5_5;
        public ControlNode _point_3_5_4;
        public ControlNode _point_3_5_3;
        public ControlNode _point_3_5_2;
        public ControlNode _point_3_5_1;
        public ControlNode _point_3_4_1;
        public ControlNode _point_3_4_2;
        public ControlNode _point_3_4_3;
        public ControlNode _point_3_4_4;
        public ControlNode _point_3_4_5;
        public ControlNode _point_4_3_5;
        public ControlNode _point_4_3_4;
        public ControlNode _point_4_3_3;
        public ControlNode _point_4_3_2;
        public ControlNode _point_4_3_1;
        public ControlNode _point_3_0_1;
        public ControlNode _point_3_0_2;
        public ControlNode _point_3_0_3;
        public ControlNode _point_3_0_4;
        public ControlNode _point_3_0_5;
        public ControlNode _point_3_0_6;
        public ControlNode _point_3_0_7;
        public ControlNode _point_3_0_8;
        public ControlNode _point_3_0_9;
        public ControlNode _point_3_0_10;
        public ControlNode _point_3_0_11;
        public ControlNode _point_3_0_12;
        public ControlNode _point_3_0_13;
        public ControlNode _point_3_0_14;
        public ControlNode _point_3_0_15;
        public ControlNode _point_3_0_16;
        public ControlNode _point_3_0_17;
        public ControlNode _point_4_0_1;
        public ControlNode _point_4_0_2;
        public ControlNode _point_4_0_3;
        public ControlNode _point_4_0_4;
        public ControlNode _point_4_0_5;
        public ControlNode _point_4_0_6;
        public ControlNode _point_4_0_7;
        public ControlNode _point_4_0_8;
        public ControlNode _point_4_0_9;
        public ControlNode _point_4_0_10;
        public ControlNode _point_4_0_11;
        public ControlNode _point_0_4_11;
        public ControlNode _point_0_4_10;
        public ControlNode _point_0_4_9;
        public ControlNode _point_0_4_8;
        public ControlNode _point_0_4_7;
        public ControlNode _point_0_4_6;
        public ControlNode _point_0_4_5;
        public ControlNode _point_0_4_4;
        public ControlNode _point_0_4_3;
        public ControlNode _point_0_4_2;
        public ControlNode _point_0_4_1;
        public ControlNode _point_0_3_17;
        public ControlNode _point_0_3_16;
        public ControlNode _point_0_3_15;
        public ControlNode _point_0_3_14;
        public ControlNode _point_0_3_13;
        public ControlNode _point_0_3_12;
        public ControlNode _point_0_3_11;
        public ControlNode _point_0_3_10;
        public ControlNode _point_0_3_9;
        public ControlNode _point_0_3_8;
        public ControlNode _point_0_3_7;
        public ControlNode _point_0_3_6;
        public ControlNode _point_0_3_5;
        public ControlNode _point_0_3_4;
        public ControlNode _point_0_3_3;
        public ControlNode _point_0_3_2;
        public ControlNode _point_0_3_1;
        public ControlNode _point_5_4_1;
        public ControlNode _point_5_4_2;
        public ControlNode _point_5_4_3;
        public ControlNode _point_5_4_4;
        public ControlNode _point_5_4_5;
        public ControlNode _point_4_5_5;
        public ControlNode _point_4_5_4;
        public ControlNode _point_4_5_3;
        public ControlNode _point_4_5_2;
        public ControlNode _point_4_5_1;
        public ContainerNode _point_0;
        public ContainerNode _point_1;
        public ContainerNode _point_2;
        public ContainerNode _point_3;
        public ContainerNode _point_4;
        public ContainerNode _point_5;
        public ButtonNode _btn_backToGame;
        public ControlNode _ticket;
        /// <summary>
        /// Path segments, one node per direction. PlayAnimationAfterSelectLocation builds
        /// "way_{From}_{To}" from PathToLocationModel. From 1 and To 2 selects the node held in
        /// _way_1_2, while From 2 and To 1 selects _way_2_1.
        /// </summary>
        public ControlNode _way_1_2;
        public ControlNode _way_2_1;
        public ControlNode _way_4_3;
        public ControlNode _way_3_4;
        public ControlNode _way_1_5;
        public ControlNode _way_5_1;
        public ControlNode _way_5_4;
        public ControlNode _way_4_5;
        public ControlNode _way_0_5;
        public ControlNode _way_5_0;
        public ControlNode _way_2_0;
        public ControlNode _way_0_2;
        public ControlNode _way_3_0;
        public ControlNode _way_0_3;
        public ControlNode _way_2_5;
        public ControlNode _way_5_2;
        public ControlNode _way_3_5;
        public ControlNode _way_5_3;
        public ControlNode _way_2_3;
        public ControlNode _way_3_2;
        public ControlNode _way_0_4;
        public ControlNode _way_4_0;
        public ControlNode _way_0_1;
        public ControlNode _way_1_0;
        public ControlNode _sound_ticket;
        public ControlNode _sound_select;
        public ControlNode _sound_item0;
        public ControlNode _sound_item1;
        public ControlNode _sound_item2;
        public ControlNode _sound_item3;
        public ControlNode _sound_item4;
        public ControlNode _sound_item5;
        /// <summary>
        /// The series in MiniGameOpened stops the sound named "sound_bg", which matches this node's
        /// name.
        /// </summary>
        public ControlNode _sound_bg;
        public ControlNode _userItem;
        public ControlNode _tooltips;
        public ControlNode _tooltip_jackPot;
        public ControlNode _confirmation;
        /// <summary>
        /// Dispose detaches HideTooltips and HideJackpotTooltip from the TouchEvent of these touch
        /// areas.
        /// </summary>
        public WidgetNode _btn_touch;
        public WidgetNode _btn_jpTouch;
        /// <summary>
        /// Confirmation buttons. Dispose detaches CloseAndSelect from the yes button and
        /// CloseAndSubscribe from the no button.
        /// </summary>
        public ButtonNode _btn_yes;
        public ButtonNode _btn_no;
        public ControlNode _process_icons;

        #endregion

        #region Public Events

        /// <summary>
        /// on path selected
        /// </summary>
        public event Action<ProgressMap.UI.MapSelectionPopupResult> PathSelected = a => { };

        /// <summary>
        /// Raised when the map opening animation has finished
        /// </summary>
        public event Action MapOpened = () => { };

        /// <summary>
        /// Event will be called when taxi animation played after mini game
        /// </summary>
        public event Action TaxiAnimationFinished = () => { };

        /// <summary>
        /// Called when animation of win location's item is shown
        /// </summary>
        public event Action AnimationOfWinLocationFinished = () => { };

        #endregion

        #region Methods

        /// <summary>
        /// <see cref="MyDearPuppyMapSelectionPopup"/>
        /// </summary>
        public MyDearPuppyMapSelectionPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        /// <summary>
        /// Set model for map
        /// </summary>
        /// <param name="model">Map model</param>
        public void SetModel(MyDearPuppyMapUIModel model)
        {
            // Only stores the model. WithData overwrites it with its own argument, so this value
            // matters only for calls made before WithData or without it.
            _uiModel = model;
        }

        /// <summary>
        /// Set configuration for map (addition to model)
        /// </summary>
        /// <param name="configuration">map configuration</param>
        public void SetViewConfiguration(IMapUIConfiguration configuration)
        {
            // Stored, not applied. The configuration is read the next time a series is built, so
            // call this before WithData.
            _mapViewConfiguration = configuration;
        }

        /// <inheritdoc />
        public PopupV3<bool> WithData(MyDearPuppyMapUIModel model)
        {
            // The container and player are created only here. The play methods and Dispose use
            // them, so WithData must be the first call on a new popup.
            _container = InitContainer();
            // The scene object's frame pulse drives the player. The popup itself is passed as the
            // logger, so player messages arrive at Log and LogChannel.
            _animationPlayer = new AnimationPlayer(_sceneObject.GetFramePulse(), 1, this);

            // The argument replaces any model given earlier through SetModel.
            _uiModel = model;

            // Items are built before subscription and before hasLocationPath is computed, because
            // both read _selectableItems.
            _selectableItems = BuildSelectableItems();
            SubscribeItemButtons();
            // Creates the two staticFinished filters. InitEvents is called only here, so
            // UpdateAfterBonus keeps the same filter instances.
            InitEvents();
            _btn_info.Clicked += ShowTooltips;


            // True when at least one selectable item was built. With three items it is true; with
            // none or a null dictionary it is false. The value is passed to the opening animation.
            var hasLocationPath = !_selectableItems.IsNullOrEmpty();
            // Steps run one after another in this order: the info button is disabled, the
            // close-button setting is applied, and then the opening animation plays.
            var animBuilder = AnimationBuilder.CreateSeries(_container)
                .General.Custom(MyDearPuppyMapSelectionActionSource.DisableInfoButton(_container))
                .General.Custom(ActivateBackButton(_uiModel.CloseButtonEnabled))
                .General.Custom(MyDearPuppyMapSelectionActionSource.ShowOpenMapAnimation(_container, _uiModel,
                    hasLocationPath, _mapViewConfiguration));
            // The jackpot tooltip step is appended only when IsInsignificant returns true for the
            // jackpot with the argument 0.01. Otherwise no tooltip is shown on opening.
            if (_uiModel.Jackpot.IsInsignificant(0.01))
            {
                animBuilder.General.Custom(new FuncIntervalAction(() => { ShowJackpotTooltip(); }));
            }


            // The info button is re-enabled only when neither auto-select flag is set. With
            // AutoSelectPath or AutoSelectLocation true it stays disabled here, and
            // UpdateAfterBonus is the other place that enables it.
            if (!_uiModel.AutoSelectModel.AutoSelectPath && !_uiModel.AutoSelectModel.AutoSelectLocation)
            {
                animBuilder.General.Custom(MyDearPuppyMapSelectionActionSource.EnableInfoButton(_container));
            }
            // MapOpened is the last step, so listeners are told only after the opening animation
            // and any tooltip step.
            animBuilder.General.Custom(new FuncIntervalAction(() => { MapOpened.Invoke(); }));

            var anim = animBuilder
                .Build();

            // Played in a temporary channel of the shared player, which is the same call every
            // other play method uses.
            _animationPlayer.PlayInTemporaryChannel(anim);
            // Returns the popup itself as PopupV3<bool> so the caller can continue with it.
            return this;
        }


        /// <inheritdoc />
        public void Log(string logText)
        {
            // All player log lines go to XLog at Debug level under the Machine category.
            Logger.Log(LogLevel.Debug, LogCategory.Machine, logText);
        }

        /// <summary>
        /// Channel messages are logged like plain ones, and the channel id is dropped.
        /// </summary>
        public void LogChannel(string logText, string channelId)
        {
            Log(logText);
        }

        /// <inheritdoc />
        public void PlayHideAnim()
        {
            // Tooltips are hidden first with a null sender and null arguments, the same way the
            // staticFinished filters call these handlers.
            HideTooltips(null, null);
            HideJackpotTooltip(null, null);
            // DoClose(true) is the last step of the series, after the hide animation, so closing
            // through this method gives the popup the result true.
            var closeAnim = AnimationBuilder.CreateSeries(_container)
                .General.Custom(MyDearPuppyMapSelectionActionSource.GetHideAnimation(_container))
                .General.Custom(new FuncIntervalAction(() => { DoClose(true); })).Build();

            _animationPlayer.PlayInTemporaryChannel(closeAnim);
        }

        /// <inheritdoc />
        public void MiniGameOpened()
        {
            // Any open tooltip is cleared before the mini game. The series only stops the
            // background sound and does not hide the map.
            HideTooltips(null, null);
            HideJackpotTooltip(null, null);
            var state = AnimationBuilder.CreateSeries(_container)
                .Sound.StopSound("sound_bg")
                .Build();

            _animationPlayer.PlayInTemporaryChannel(state);
        }


        /// <inheritdoc />
        public void PlayAnimationAfterSelectLocation()
        {
            // The first location with AreUserThere set is taken as the won location. If none has
            // it set, nothing plays and AnimationOfWinLocationFinished is not raised.
            var winLocationModel = _uiModel.Locations.FirstOrDefault(p => p.AreUserThere);

            if (winLocationModel != null)
            {
                // Builds the path node name: FromArtIndex 0 and ToArtIndex 5 give "way_0_5".
                var animateWay = string.Format("way_{0}_{1}", _uiModel.PathToLocationModel.FromArtIndex,
                    _uiModel.PathToLocationModel.ToArtIndex);

                // Maps the location name to its art number through the view configuration. An art
                // number of 4 gives "item_4".
                var numberOfWinItem = _mapViewConfiguration.LocationArtNumbers[winLocationModel.Name];
                var winItemToNode = string.Format("item_{0}", numberOfWinItem);

                // Order matters here. The item waits for its "win" state and switches to "dis_1".
                // AnimationOfWinLocationFinished is raised next, while the passed points and the
                // path are still to be set to "default".
                var anim = AnimationBuilder.CreateSeries(_container)
                    .State.WaitState(winItemToNode, "win")
                    .State.ChangeState(winItemToNode, "dis_1", false)
                    .General.Custom(new FuncIntervalAction(() =>
                    {
                        AnimationOfWinLocationFinished.Invoke();
                    }))
                    .General.Custom(
                            MyDearPuppyMapSelectionActionSource.SetStateBluePassedPoints(_container,
                                _uiModel.PathToLocationModel.FromArtIndex,
                                _uiModel.PathToLocationModel.ToArtIndex,
                                _uiModel.PathToLocationModel.MaxLevel,
                                "default"))
                    .State.ChangeState(animateWay, "default", false)
                    .Build();

                _animationPlayer.PlayInTemporaryChannel(anim);
            }
        }
        #endregion

        #region IMapSelectionPopup Implementation
        /// <inheritdoc />
        public void PlayTaxiAnimationAfterMiniGame()
        {
            // Starts an empty series. Without a level increase it holds only the event step.
            var animation = AnimationBuilder.CreateSeries(_container);

            // The taxi animation is added only when there is an active path and its level went up.
            // A null ActivePath is treated the same as no increase.
            if (_uiModel.ActivePath != null && _uiModel.ActivePath.LevelIncreased)
            {
                animation.General.Custom(MyDearPuppyMapSelectionActionSource.GetTaxiAnimation(_container, _uiModel, _mapViewConfiguration));
            }

            // TaxiAnimationFinished is raised in every case, after the taxi animation when one was
            // added.
            animation.General.Custom(new FuncIntervalAction(() => { TaxiAnimationFinished.Invoke(); }));

            _animationPlayer.PlayInTemporaryChannel(animation.Build());
        }

        /// <inheritdoc />
        public void UpdateAfterBonus(MyDearPuppyMapUIModel model, string bonusType, bool ticketLevelHasIncreased)
        {
            // Replaces the model and rebuilds the selectable items from it before any series step
            // uses them.
            _uiModel = model;
            _selectableItems = BuildSelectableItems();
            // Button subscriptions are redone for the new item set. InitEvents and the info-button
            // handler are not repeated here.
            SubscribeItemButtons();
            var hasIndependentLocation = !_selectableItems.IsNullOrEmpty();
            var animation = AnimationBuilder.CreateSeries(_container);
            // This is an exact, case-sensitive string comparison. Only the bonus type "LaMuseum"
            // queues the jackpot tooltip, and it goes first in the series.
            if (bonusType == "LaMuseum")
            {
                animation.General.Custom(new FuncIntervalAction(() => { ShowJackpotTooltip(); }));
            }
            // Unlike WithData, this enables the info button whatever the auto-select flags are,
            // before the after-bonus animation and the close-button step.
            animation.General.Custom(MyDearPuppyMapSelectionActionSource.EnableInfoButton(_container))
                .General.Custom(MyDearPuppyMapSelectionActionSource.AnimationAfterBonus(_container, _uiModel, hasIndependentLocation,
                    ticketLevelHasIncreased, _mapViewConfiguration))
                .General.Custom(ActivateBackButton(_uiModel.CloseButtonEnabled));
            // The built series is played in a temporary channel of the same player.
            _animationPlayer.PlayInTemporaryChannel(animation.Build());
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The player comes from WithData and is released here before any handler is detached.
            _animationPlayer.Dispose();
            _btn_jpTouch.TouchEvent -= HideJackpotTooltip;
            _btn_touch.TouchEvent -= HideTooltips;
            _btn_backToGame.Clicked -= BackButtonClicked;
            _btn_info.Clicked -= ShowTooltips;
            _btn_no.Clicked -= CloseAndSubscribe;
            _btn_yes.Clicked -= CloseAndSelect;
            // Each filter is removed only when its node's filter list contains it, so Remove is
            // called only for an attached filter.
            if (_tooltips.EventFilters.Contains(_hideTooltips))
            {
                _tooltips.EventFilters.Remove(_hideTooltips);
            }
            if (_tooltip_jackPot.EventFilters.Contains(_hideJackpotTooltip))
            {
                _tooltip_jackPot.EventFilters.Remove(_hideJackpotTooltip);
            }
            // Item button handlers are detached last, and the base popup is disposed after them.
            UnsubscribeItemButtons();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Overrides BackButton
        /// </summary>
        protected override void OnBackButton()
        {
            //disable
        }

        /// <summary>
        /// Both filters match the "staticFinished" event name and call the hide handlers with a
        /// null sender and null arguments. They are kept in fields so that Dispose can remove these
        /// exact instances.
        /// </summary>
        private void InitEvents()
        {
            _hideJackpotTooltip = new EventFilterByEventName("staticFinished",
                () => HideJackpotTooltip(null, null));
            _hideTooltips = new EventFilterByEventName("staticFinished",
                () => HideTooltips(null, null));
        }
        #endregion
    }
}
