/*
 * Drives a map-selection popup scene: it holds references to the scene's nodes, builds animation
 * sequences from one action-factory container, and plays each sequence on one animation player.
 * WithData must run first, because it creates the container and the player that every later
 * playback method uses. It also passes the view configuration into the opening animation, so
 * SetViewConfiguration has to be called before it. The playback methods read whichever model was
 * stored last, and UpdateAfterBonus swaps in a new one and rebuilds the selectable buttons. Events
 * mark points inside the sequences, and PlayHideAnim ends by closing the popup with the result
 * true.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Implementations;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.MyDearPuppyMap.UI.Configuration;
using BRITEVEX.MyDearPuppyMap.UI.Models;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.ProgressMap.UI;
using Monosyne.Content;
using XLog;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Logging;
using Monosyne.Ext;
using System.Linq;

namespace BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino
{
    using AnimationPlayer = global::BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer;
    using AnimationBuilder = global::BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    [SceneResource("ProgressMapsModule/progressMap_5/scene@.object", screenConstructor: ScreenConstructor.ThreeDim)]
    public partial class LucyCasinoMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        /// <summary>
        /// Only hands the node and content manager to the base popup; the container, player, model
        /// and button wiring are all set up later in WithData.
        /// </summary>
        public LucyCasinoMapSelectionPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(
            node, contentManager)
        {
        }

        #region Content

        #region Scene nodes

        public ControlNode _map;
        public ControlNode _holder_puppyGame;
        public ButtonNode _btn_info;
        public MultilineBitmapTextNode _txt_averageBet;
        /// <summary>
        /// Way nodes come in reverse pairs over the indices 0 to 5, for example _way_1_2 and
        /// _way_2_1, 24 in all; animations reach them by the string "way_{from}_{to}", which is the
        /// field name without its leading underscore.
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
        /// <summary>
        /// Point nodes are named with a way's two indices plus a step number, and each direction of
        /// a pair has the same count (for example 11 for 0_1 and 1_0, 17 for 0_2 and 2_0, 5 for 1_2
        /// and 2_1).
        /// </summary>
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
        /// <summary>
        /// Six containers numbered 0 to 5, the same index range the way and point names use.
        /// </summary>
        public ContainerNode _point_0;
        public ContainerNode _point_1;
        public ContainerNode _point_2;
        public ContainerNode _point_3;
        public ContainerNode _point_4;
        public ContainerNode _point_5;
        public ButtonNode _btn_backToGame;
        public ControlNode _title;
        /// <summary>
        /// Six item buttons numbered 0 to 5; PlayAnimationAfterSelectLocation addresses one of them
        /// as "item_{n}", where n comes from the configuration's LocationArtNumbers rather than
        /// from the order of the model's locations.
        /// </summary>
        public ButtonNode _item_1;
        public ButtonNode _item_2;
        public ButtonNode _item_3;
        public ButtonNode _item_4;
        public ButtonNode _item_0;
        public ButtonNode _item_5;
        public BitmapTextNode _txt_jackpot;
        public RenderTargetNode _render_target_2;
        public ControlNode _sound_select;
        public ControlNode _sound_item0;
        public ControlNode _sound_item1;
        public ControlNode _sound_item2;
        public ControlNode _sound_item3;
        public ControlNode _sound_item4;
        public ControlNode _sound_item5;
        public ControlNode _shadow;
        public ControlNode _chips_static_1;
        public ControlNode _chips_static_2;
        public ControlNode _chips_static_3;
        public ControlNode _chips_static_4;
        public ControlNode _chips_static_5;
        public ControlNode _chips_fly;
        public ContainerNode _london_pin;
        public ContainerNode _monte_carlo_pin;
        public ContainerNode _joburg_pin;
        public ContainerNode _sydney_pin;
        public ContainerNode _macau_pin;
        public ContainerNode _holder_1;
        public ContainerNode _holder_2;
        public ContainerNode _holder_3;
        public ContainerNode _holder_4;
        public ContainerNode _holder_5;
        public RenderTargetNode _render_target_22;
        public RenderTargetNode _render_target_21;
        /// <summary>
        /// Its scene name "sound_bg" is the sound that MiniGameOpened stops.
        /// </summary>
        public ControlNode _sound_bg;
        public ControlNode _jet_moves_one_position;
        public ControlNode _userItem;
        public ControlNode _tooltips;
        public ControlNode _tooltip_jackPot;
        public ControlNode _confirmation;
        public ControlNode _render_2;
        public ControlNode _render_22;
        public ControlNode _render_21;
        public WidgetNode _btn_touch;
        public WidgetNode _btn_jpTouch;
        public ColorCorrectionNode _a;
        public ControlNode _parts;
        public ControlNode _process_icons;
        public ButtonNode _btn_yes;
        public ButtonNode _btn_no;

        #endregion

        #region Content

        /// <summary>
        /// Created in WithData with the scene's frame pulse and this popup as its logger, so its
        /// messages arrive through Log and LogChannel.
        /// </summary>
        private AnimationPlayer _animationPlayer;
        /// <summary>
        /// Set by InitContainer in WithData; every sequence in this class is created against it, so
        /// no playback method can run before WithData.
        /// </summary>
        private IActionFactoryContainer _container;
        /// <summary>
        /// SetModel, WithData and UpdateAfterBonus all overwrite this; the after-selection, taxi
        /// and hide methods read whatever was stored last.
        /// </summary>
        private MyDearPuppyMapUIModel _uiModel;
        
        /// <summary>
        /// Rebuilt in WithData and UpdateAfterBonus; when it is null or empty, the animation source
        /// is told that no location is selectable.
        /// </summary>
        private Dictionary<ButtonNode, MapItemDto> _selectableItems;
        private MapSelectionPopupResult _popupResult;

        /// <summary>
        /// Each event starts with an empty handler, so raising it from inside a sequence needs no
        /// null check even when nothing has subscribed.
        /// </summary>
        public event Action<MapSelectionPopupResult> PathSelected = x => { };
        public event Action MapOpened = () => { };
        public event Action TaxiAnimationFinished = () => { };

        /// <summary>
        /// Raised partway through PlayAnimationAfterSelectLocation, after the item leaves its "win"
        /// state and before the passed points are recoloured.
        /// </summary>
        public event Action AnimationOfWinLocationFinished = () => { };

        private Dictionary<ButtonNode, Action> _buttonsSubscriptions;

        private MapItemDto _selectedPath;

        private EventFilterByEventName _hideJackpotTooltip;
        private EventFilterByEventName _hideTooltips;

        private bool _tooltipsAreShowing = false;
        private bool _jackpotTooltipAreShowing = false;
        private IMapUIConfiguration _mapViewConfiguration;

        /// <summary>
        /// Stores the model only; WithData replaces it with its own argument, so this value matters
        /// only to code that reads _uiModel before WithData.
        /// </summary>
        public void SetModel(MyDearPuppyMapUIModel model)
        {
            _uiModel = model;
        }

        /// <summary>
        /// Must be set before WithData and the other playback methods, which pass it to the action
        /// source or read LocationArtNumbers from it.
        /// </summary>
        public void SetViewConfiguration(IMapUIConfiguration configuration)
        {
            _mapViewConfiguration = configuration;
        }

        #endregion
        #endregion

        #region Implementation of IMapSelectionPopup

        /// <summary>
        /// Prepares the popup and starts the opening animation. It returns this instance at once,
        /// while the animation keeps playing in a temporary channel.
        /// </summary>
        public PopupV3<bool> WithData(MyDearPuppyMapUIModel model)
        {
            // The container and player made here are reused by every later playback method, so
            // calling any of them before WithData finds both fields unset.
            _container = InitContainer();
            _animationPlayer = new AnimationPlayer(_sceneObject.GetFramePulse(), 1, this);

            // Overrides any model given earlier through SetModel.
            _uiModel = model;

            _selectableItems = BuildSelectableItems();
            
            SubscribeItemButtons();

            InitEvents();

            _btn_info.Clicked += ShowTooltips;

            // A null or empty dictionary both count as no selectable location.
            bool isAnyLocationSelectable = !_selectableItems.IsNullOrEmpty();

            // The series runs its steps in order: the info button is disabled, the back button is
            // set from CloseButtonEnabled, and then the open-map animation plays.
            var sequence =
                AnimationBuilder.CreateSeries(_container);
            sequence.General.Custom(LucyCasinoMapSelectionActionSource.DisableInfoButton(_container))
                    .General.Custom(ActivateBackButton(_uiModel.CloseButtonEnabled))
                    .General.Custom(LucyCasinoMapSelectionActionSource.ShowOpenMapAnimation(
                        _container, _uiModel, isAnyLocationSelectable, _mapViewConfiguration));
            // The jackpot tooltip step is queued only when IsInsignificant(0.01) returns true for
            // the jackpot value; otherwise the opening goes straight on to the next step.
            if (_uiModel.Jackpot.IsInsignificant(0.01))
            {
                sequence.General.Custom(new FuncIntervalAction(() => ShowJackpotTooltip()));
            }

            // The info button is re-enabled only when neither the path nor the location is
            // auto-selected; if either flag is set, it stays disabled after the opening animation.
            if (!_uiModel.AutoSelectModel.AutoSelectPath && !_uiModel.AutoSelectModel.AutoSelectLocation)
            {
                sequence.General.Custom(LucyCasinoMapSelectionActionSource.EnableInfoButton(_container));
            }

            // Raised as the last step, so subscribers hear MapOpened only after the open animation
            // and any tooltip step have run.
            sequence.General.Custom(new FuncIntervalAction(() => MapOpened()));

            var animation = sequence.Build();

            _animationPlayer.PlayInTemporaryChannel(animation);

            return this;
        }

        #endregion

        #region Implementation of IAnimationPlayerLogger

        /// <summary>
        /// Every message from the animation player is logged at Debug level in the Machine
        /// category.
        /// </summary>
        public void Log(string logText)
        {
            Logger.Log(XLog.LogLevel.Debug, LogCategory.Machine, logText, null);
        }

        /// <summary>
        /// The channel id is dropped, so channel messages look the same as plain ones in the log.
        /// </summary>
        public void LogChannel(string logText, string channelId)
        {
            Log(logText);
        }

        #endregion

        #region IMapSelectionPopup

        /// <summary>
        /// The tooltips are hidden at once, with null sender and arguments, before the hide
        /// animation starts. DoClose(true) runs only after that animation finishes.
        /// </summary>
        public void PlayHideAnim()
        {
            HideTooltips(null, null);
            HideJackpotTooltip(null, null);

            IAnimationBuilder sequence =
                AnimationBuilder.CreateSeries(_container);
            sequence.General.Custom(
                        LucyCasinoMapSelectionActionSource.GetHideAnimation(_container, _uiModel, _mapViewConfiguration))
                    .General.Custom(
                        new FuncIntervalAction(() => DoClose(true)));

            var animation = sequence.Build();
            _animationPlayer.PlayInTemporaryChannel(animation);
        }

        /// <summary>
        /// Apart from hiding the tooltips, this only stops the "sound_bg" sound; nothing else on
        /// the map is animated.
        /// </summary>
        public void MiniGameOpened()
        {
            HideTooltips(null, null);
            HideJackpotTooltip(null, null);
            IAnimationBuilder sequence =
                AnimationBuilder.CreateSeries(_container);
            sequence.Sound.StopSound("sound_bg");

            var animation = sequence.Build();
            _animationPlayer.PlayInTemporaryChannel(animation);
        }

        /// <summary>
        /// Plays the win-to-disabled transition for the location the user is at, then resets the
        /// path leading there. It uses the current model's PathToLocationModel for both the way
        /// name and the points.
        /// </summary>
        public void PlayAnimationAfterSelectLocation()
        {
            // Takes the first location with AreUserThere. If there is none, nothing plays and
            // AnimationOfWinLocationFinished is never raised.
            MyDearPuppyMapLocationModel activePath =
                _uiModel.Locations.FirstOrDefault(p => p.AreUserThere);
            
            if (activePath != null)
            {
                // For example, FromArtIndex 1 and ToArtIndex 2 give "way_1_2", the scene name of
                // _way_1_2.
                string pathTitle = string
                    .Format("way_{0}_{1}", _uiModel.PathToLocationModel.FromArtIndex,
                        _uiModel.PathToLocationModel.ToArtIndex);
                // The location's Name picks its art number from the configuration; an art number
                // of 3, for instance, yields "item_3".
                int itemNumberInArt = _mapViewConfiguration.LocationArtNumbers[activePath.Name];
                string itemTitle = string
                    .Format("item_{0}", itemNumberInArt);

                IAnimationBuilder sequence =
                    AnimationBuilder.CreateSeries(_container);
                // The series waits until the item reaches "win" and switches it to "dis_1". It
                // then raises the event and sets the points from FromArtIndex to ToArtIndex up to
                // MaxLevel with the state "default". The way itself returns to "default" last.
                sequence.State.WaitState(itemTitle, "win")
                        .State.ChangeState(itemTitle, "dis_1", false)
                        .General.Custom(new FuncIntervalAction(() => AnimationOfWinLocationFinished()))
                        .General.Custom(
                            LucyCasinoMapSelectionActionSource.SetStateBluePassedPoints(
                                _container,
                                _uiModel.PathToLocationModel.FromArtIndex,
                                _uiModel.PathToLocationModel.ToArtIndex,
                                _uiModel.PathToLocationModel.MaxLevel, false, true, "default"))
                        .State.ChangeState(pathTitle, "default", false);
                var animation = sequence.Build();

                _animationPlayer.PlayInTemporaryChannel(animation);
            }
        }

        /// <summary>
        /// Queues the taxi animation only when there is an active path whose LevelIncreased is
        /// true. TaxiAnimationFinished is raised in every case, at once when there is no taxi step.
        /// </summary>
        public void PlayTaxiAnimationAfterMiniGame()
        {
            IAnimationBuilder sequence =
                AnimationBuilder.CreateSeries(_container);

            if (_uiModel.ActivePath != null && _uiModel.ActivePath.LevelIncreased)
            {
                sequence.General.Custom(
                    LucyCasinoMapSelectionActionSource.GetTaxiAnimation(_container, _uiModel, _mapViewConfiguration));
            }

            sequence.General.Custom(
                new FuncIntervalAction(() => TaxiAnimationFinished()));

            var animation = sequence.Build();

            _animationPlayer.PlayInTemporaryChannel(animation);
        }

        /// <summary>
        /// Replaces the model and rebuilds the selectable buttons before queuing anything, so the
        /// after-bonus animation already sees the new selectable state.
        /// </summary>
        public void UpdateAfterBonus(MyDearPuppyMapUIModel model, string bonusType, bool ticketLevelHasIncreased)
        {
            _uiModel = model;

            _selectableItems = BuildSelectableItems();
            SubscribeItemButtons();

            bool isAnyLocationSelectable = !_selectableItems.IsNullOrEmpty();

            IAnimationBuilder sequence =
                AnimationBuilder.CreateSeries(_container);

            // The comparison is exact and case-sensitive; any other bonus type gets no jackpot
            // tooltip step.
            if (bonusType == "LasVegas" || bonusType == "LasVegasSlotoQuest")
            {
                sequence.General.Custom(new FuncIntervalAction(() => ShowJackpotTooltip()));
            }

            // Unlike WithData, this enables the info button no matter what the auto-select flags
            // say, does so before the after-bonus animation, and activates the back button only
            // after it.
            sequence.General.Custom(LucyCasinoMapSelectionActionSource.EnableInfoButton(_container))
                .General.Custom(LucyCasinoMapSelectionActionSource.AnimationAfterBonus(
                    _container, _uiModel, isAnyLocationSelectable, ticketLevelHasIncreased,
                    _mapViewConfiguration, bonusType))
                .General.Custom(ActivateBackButton(_uiModel.CloseButtonEnabled))
                ;

            var animation = sequence.Build();

            _animationPlayer.PlayInTemporaryChannel(animation);
        }

        #endregion
    }
}
